/*
 * Shows one lab upgrade row paid in gems: its level, the current and next effect values, and the
 * cost, all read for row Numb at the stored level. The Start/OnEnable flag pattern builds it once
 * on first activation and on every later enable. Update rebuilds it about once a second so level
 * and gem changes appear.
 */
using UnityEngine;

public class Btn_Upgrade_Lab_2 : MonoBehaviour {
    public int Numb;
    public bool StartBool;
    public UILabel Label_Name;
    public UILabel Label_Infor;
    public UILabel Label_Lv;
    public UILabel Label_UpgradePrice;
    public UILabel Label_Value;
    float Stream_Time = 0f;
    float Time_Repeat = 1.0f;
    public UISprite Sprite_Upgrade;
    public GameObject Btn_Upgrade;
    public GameObject Btn_Max;
    public GameObject Btn_Locked;
    int This_Lv;
    double Value_Need_Price;
    double Value_Now_Price;
    string f_string;
    string b_string;
    float Now_Data;
    float Next_Data;
    void Start() {
        if (StartBool == false) {
            SetUI();
            StartBool = true;
        }
    }
    void OnEnable() {
        if (StartBool) {
            SetUI();
        }
    }
    void SetUI() {
        This_Lv = Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[Numb];
        Value_Now_Price = GameScript_Lobby_RENVATEC.instance.GEM;
        // The array from Get_Data_Lab_Value is used as [0] effect value, [1] cost and [2] max
        // level. The next value comes from the same call at This_Lv + 1.
        Value_Need_Price = DataBaseScript.instance.Get_Data_Lab_Value(Numb, This_Lv)[1];
        Now_Data = DataBaseScript.instance.Get_Data_Lab_Value(Numb, This_Lv)[0];
        Next_Data = DataBaseScript.instance.Get_Data_Lab_Value(Numb, This_Lv + 1)[0];
        string[] string_lab = DataBaseScript.instance.Get_String_Lab_FB(Numb);
        f_string = string_lab[0];
        b_string = string_lab[1];
        Label_Lv.text = "Lv." + This_Lv;
        // f_string and b_string wrap each number as prefix and suffix. The [99ff00] tag is an NGUI
        // colour code that draws the next value in green.
        Label_Value.text = f_string + Now_Data + b_string + " -> [99ff00]" + f_string + Next_Data + b_string;
        Label_UpgradePrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Value_Need_Price);
        // The max level comes from the current level's entry. Once This_Lv reaches it, the upgrade
        // button is swapped for the max object and the label drops the arrow and next value.
        int Max_Lv = (int)DataBaseScript.instance.Get_Data_Lab_Value(Numb, This_Lv)[2];
        if (Max_Lv > This_Lv) {
            Btn_Upgrade.SetActive(true);
            Btn_Upgrade.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
            Btn_Max.SetActive(false);
        } else {
            Btn_Upgrade.SetActive(false);
            Btn_Max.SetActive(true);
            Label_Value.text = "[99ff00]" + f_string + Now_Data + b_string;
        }
        Btn_Locked.SetActive(false);
        // Runs even at max level, when it only sets the alpha of the hidden upgrade sprite.
        CheckBtn();
    }
    void Update() {
        if (Time_Repeat < Stream_Time) {
            SetUI();
            Stream_Time = 0;
        } else { Stream_Time += Time.deltaTime; }
    }
    void CheckBtn() {
        if (Value_Need_Price <= Value_Now_Price) { Sprite_Upgrade.alpha = 1f; } else { Sprite_Upgrade.alpha = 0.4f; }
    }
}
