/*
 * Drives one stage-entry button in a stage list. On enable it reads the table row for `stage`,
 * fills in the map, boss, drop material and level visuals, and then decides the lock and enter
 * state. After that, Update repeats only the button check, about once a second, so changes to
 * clear progress and ticket count appear without reading the table row again.
 */
using UnityEngine;

public class Btn_Adv_0 : MonoBehaviour {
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
    public UISprite Sprite_Material;
    public UISprite[] Sprite_Flame_Mat;
    float Stream_Time = 0f;
    float Time_Repeat = 1.0f;
    int drop_mm_index = 1;
    int drop_turret_index = 1;
    int drop_turret_star = 1;
    int enemy_index = 1;
    int enemy_lv = 1;
    int map_index = 1;
    /// <summary>
    /// Stream_Time adds up frame time. Once it passes Time_Repeat (1 second), the check runs and
    /// the counter resets, so the check runs about once a second instead of every frame.
    /// </summary>
    void Update() {
        if (Time_Repeat < Stream_Time) {
            SetUI_CheckBtn();
            Stream_Time = 0;
        } else { Stream_Time += Time.deltaTime; }
    }
    void SetUI_CheckBtn() {
        // A stage is open when it is at most one past the highest cleared stage. For example, a
        // stored clear of 4 opens stages 1 to 5, and stage 6 and above show the locked object.
        if (Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[0] + 1 >= stage) {
            BTN_ENTER.SetActive(true);
            // Passes the stage number to components on the enter button through GetNumb_.
            // DontRequireReceiver means a missing handler raises no error.
            BTN_ENTER.SendMessage("GetNumb_", stage, SendMessageOptions.DontRequireReceiver);
            BTN_LOCKED.SetActive(false);

            // With no tickets in slot 0, the button stays visible but is dimmed to 0.3 and its
            // collider is turned off, so it cannot be clicked.
            if (Singleton<DataManager>.Instance.gameData.Ticket[0] > 0) {
                Sprite_EnterBtn.alpha = 1f;
                Collider_EnterBtn.enabled = true;
            } else { Sprite_EnterBtn.alpha = 0.3f; Collider_EnterBtn.enabled = false; }

        } else {
            BTN_ENTER.SetActive(false);
            BTN_LOCKED.SetActive(true);
        }
    }
    void OnEnable() {
        SetUI();
    }
    void SetUI() {
        // Every lookup here indexes refAdv_0 by `stage`, so `stage` must be a valid key of that
        // table.
        drop_mm_index = DataTableManager.Instance.refAdv_0[stage].STAGE_TAMING_INDEX;
        enemy_index = DataTableManager.Instance.refAdv_0[stage].STAGE_INDEX_B;// 적 인덱스 B만
        enemy_lv = DataTableManager.Instance.refAdv_0[stage].STAGE_LV_B;
        map_index = DataTableManager.Instance.refAdv_0[stage].STAGE_BG_MAP;
        stage_string = DataBaseScript.instance.Get_String_Mode(0) + " " + stage;
        Label_Lv.text = "LV." + enemy_lv;
        int Boss_Index = DataTableManager.Instance.refAdv_0[stage].STAGE_BOSS_IMG_INDEX;
        int Boss_Star = DataTableManager.Instance.refAdv_0[stage].STAGE_BOSS_IMG_STAR;
        Sprite_Map.spriteName = "MAP_" + map_index;
        Sprite_Boss.spriteName = "" + DataBaseScript.instance.Get_String_Monster_Img_Name(Boss_Index, Boss_Star);
        Sprite_Material.spriteName = "mm_" + drop_mm_index;
        Sprite_Flame_Mat[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(drop_mm_index);
        Sprite_Flame_Mat[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(drop_mm_index);
        Label_Stage.text = stage_string;
        // Ends with the button check so the lock and enter state is correct as soon as the object
        // is enabled, not only after the first one-second tick.
        SetUI_CheckBtn();
    }
}
