/*
 * Draws one boss-stage button of adventure mode 1. Each time the button is enabled, SetUI reads
 * that stage's row from the mode-1 table to fill the stage label, the level label and the map
 * sprite, then decides whether the button is locked or enterable. Update repeats that unlock and
 * ticket check about once per second, so the button follows new progress or spent tickets without
 * being re-enabled.
 */
using UnityEngine;

public class Btn_Adv_1 : MonoBehaviour {
  public int stage;
  string stage_string;
  public GameObject BTN_ENTER;
  public UISprite Sprite_EnterBtn;
  public Collider Collider_EnterBtn;
  public GameObject BTN_LOCKED;
  public UILabel Label_Stage;
  public UILabel Label_Lv;
  public UISprite Sprite_Boss;
  public UISprite Sprite_Map;
  float Stream_Time;
  int enemy_index = 1;
  int enemy_elemental = 1;
  int enemy_lv = 1;
  int map_index = 1;
  float Time_Repeat = 1.0f;
  void Update () {
    // Stream_Time adds up frame time, and the check runs on the first frame after it passes
    // Time_Repeat (1 s).
    if (Time_Repeat < Stream_Time) {
      SetUI_CheckBtn ();
      Stream_Time = 0.0f;
    } else {
      Stream_Time += Time.deltaTime;
    }
  }
  void SetUI_CheckBtn () {
    // A stage opens when it is at most one past the highest cleared stage of mode 1; with
    // Max_Mode_Clear[1] = 3, stages 1 to 4 open.
    if (Singleton<DataManager>.Instance.gameData.Max_Mode_Clear [1] + 1 >= stage) {
      BTN_ENTER.SetActive (true);
      // Every check sends the stage number again to whatever on BTN_ENTER handles GetNumb_; if
      // nothing does, no error is raised.
      BTN_ENTER.SendMessage ("GetNumb_", stage, SendMessageOptions.DontRequireReceiver);
      BTN_LOCKED.SetActive (false);
      // Without tickets the enter button stays visible but is dimmed to 0.3 and its collider is
      // turned off, so taps do nothing.
      if (Singleton<DataManager>.Instance.gameData.Ticket [1] > 0) {
        Sprite_EnterBtn.alpha = 1.0f;
        Collider_EnterBtn.enabled = true;
      } else {
        Sprite_EnterBtn.alpha = 0.3f;
        Collider_EnterBtn.enabled = false;
      }
    } else {
      BTN_ENTER.SetActive (false);
      BTN_LOCKED.SetActive (true);
    }
  }
  void OnEnable () {
    SetUI ();
  }
  void SetUI () {
    enemy_index = DataTableManager.Instance.refAdv_1 [stage].STAGE_INDEX_B;
    enemy_elemental = 1;
    enemy_lv = DataTableManager.Instance.refAdv_1 [stage].STAGE_LV_B;
    map_index = DataTableManager.Instance.refAdv_1 [stage].STAGE_BG_MAP;

    stage_string = DataBaseScript.instance.Get_String_Mode(1) + " " + stage + "B";

    Label_Stage.text = stage_string;
    Label_Lv.text = "LV." + enemy_lv;

    Sprite_Map.spriteName = "MAP_" + map_index;
    SetUI_CheckBtn ();
  }
}
