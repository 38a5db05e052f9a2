/*
 * Draws one boss-stage button of adventure mode 2, in the same way as the mode-1 button, but it
 * reads table refAdv_2, save slot 2 and ticket slot 2, and it also sets a boss portrait. OnEnable
 * fills the labels and sprites from the stage's table row. Update re-runs the lock and ticket
 * check about once per second, so progress and ticket changes show up while the panel stays open.
 */
using UnityEngine;

public class Btn_Adv_2 : MonoBehaviour {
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
    // Runs the check once Stream_Time passes one second, then starts counting again from zero.
    if (Time_Repeat < Stream_Time) {
      SetUI_CheckBtn ();
      Stream_Time = 0.0f;
    } else {
      Stream_Time += Time.deltaTime;
    }
  }
  void SetUI_CheckBtn () {
    // Unlocked when stage ≤ Max_Mode_Clear[2] + 1; with 0 cleared, only stage 1 (and any stage ≤
    // 1) shows the enter button.
    if (Singleton<DataManager>.Instance.gameData.Max_Mode_Clear [2] + 1 >= stage) {
      BTN_ENTER.SetActive (true);
      BTN_ENTER.SendMessage ("GetNumb_", stage, SendMessageOptions.DontRequireReceiver);
      BTN_LOCKED.SetActive (false);
      // No tickets in slot 2 gives a dimmed enter button (alpha 0.3) with its collider disabled.
      if (Singleton<DataManager>.Instance.gameData.Ticket [2] > 0) {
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
    enemy_index = DataTableManager.Instance.refAdv_2 [stage].STAGE_INDEX_B;
    enemy_elemental = 1;
    enemy_lv = DataTableManager.Instance.refAdv_2 [stage].STAGE_LV_B;
    map_index = DataTableManager.Instance.refAdv_2 [stage].STAGE_BG_MAP;

    stage_string = DataBaseScript.instance.Get_String_Mode(2) + " " + stage + "B";

    Label_Stage.text = stage_string;
    Label_Lv.text = "LV." + enemy_lv;
    // The boss sprite name comes straight from the stage number, so stage 4 shows "naz_4".
    Sprite_Boss.spriteName = "naz_" + stage;
    Sprite_Map.spriteName = "MAP_" + map_index;
    SetUI_CheckBtn ();
  }
}
