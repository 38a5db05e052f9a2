/*
 * Keeps one level-up button for a normal Mergemon in step with saved data and the player's gold.
 * SetUI reads the level, owned count, unlock flag and damage, HP and defense for this level and
 * the next. It then picks one of three layouts: upgradeable, maxed, or locked. CheckBtn dims the
 * upgrade sprite when the price is above the gold on hand. Start runs the first refresh, OnEnable
 * refreshes on later re-enables, and Update repeats it about once a second so price and
 * affordability follow gold changes.
 */
using UnityEngine;

public class Btn_Lvup_MM_Normal : MonoBehaviour {
    /// <summary>
    /// Set by Start after the first refresh; OnEnable checks it so the first enable, which Unity
    /// runs before Start, does not refresh twice.
    /// </summary>
    public bool StartBool;
    int This_Lv;
    double Value_Need_Price;
    double Value_Now_Have_Price;
    public UILabel Label_Name;
    public UILabel Label_Lv;
    public UILabel Label_UpgradePrice;

    public UILabel[] Label_Data;

    public UILabel Label_Have;

    public UISprite Sprite_MM;
    public UISprite Sprite_Upgrade;
    public GameObject Btn_Upgrade;
    public GameObject Btn_Lock;
    public GameObject Btn_Max;

    bool Bool_Unlocked;
    int Mergemon_Have;
    int Elemental_type;
    public int Index_ = 1;

    /// <summary>
    /// Slot 0 is damage, 1 is HP, 2 is defense, matching the order of Label_Data.
    /// </summary>
    public float[] Now_Data_ = new float[3];
    public float[] Next_Data_ = new float[3];
    /// <summary>
    /// Update refreshes once Stream_Time passes this many seconds.
    /// </summary>
    float Time_Repeat = 1;
    float Stream_Time;
    // Use this for initialization
    void Start () {
        if (!StartBool)
        {
            SetUI();
            StartBool = true;
        }
    }
    void OnEnable()
    {
        if (StartBool)
        {
            SetUI();
        }
    }
    void SetUI()
    {
        // Elemental_type is read from the table but is not used anywhere else in this class.
        Elemental_type = DataTableManager.Instance.refMergemon[Index_].MM_ELEMENTAL;

        Sprite_MM.spriteName = "mm_" + Index_;
        Label_Name.text = "" + DataBaseScript.instance.Get_Name_Mergemon(Index_);

        // Everything is zeroed before the lookups so no value from the previous refresh is left
        // over.
        This_Lv = 0;
        Value_Need_Price = 0;
        Value_Now_Have_Price = 0;

        Now_Data_[0] = 0;
        Next_Data_[0] = 0;
        Now_Data_[1] = 0;
        Next_Data_[1] = 0;
        Now_Data_[2] = 0;
        Next_Data_[2] = 0;

        This_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Lv[Index_];
        Value_Now_Have_Price = GameScript_Lobby_RENVATEC.instance.GOLD;
        Value_Need_Price = DataBaseScript.instance.Get_Price_Lvup_Mergemon_Normal(This_Lv);

        Mergemon_Have = DataBaseScript.instance.Check_Have_Normal_Mergemon(Index_);

        Now_Data_[0] = DataBaseScript.instance.Get_Damage_By_Lv(Index_, This_Lv);
        Now_Data_[1] = (float)DataBaseScript.instance.Get_Hp_By_Lv(Index_, This_Lv);
        Now_Data_[2] = DataBaseScript.instance.Get_Defense_By_Lv(Index_, This_Lv);
        Next_Data_[0] = DataBaseScript.instance.Get_Damage_By_Lv(Index_, This_Lv + 1);
        Next_Data_[1] = (float)DataBaseScript.instance.Get_Hp_By_Lv(Index_, This_Lv + 1);
        Next_Data_[2] = DataBaseScript.instance.Get_Defense_By_Lv(Index_, This_Lv + 1);
        // Unlock state comes from the saved per-Mergemon flag, not from the owned count.
        if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[Index_] == true)
        {
            Bool_Unlocked = true;
        }
        else
        {
            Bool_Unlocked = false;
        }

        Label_Lv.text = "Lv." + This_Lv;

        // Colors are reset to white first because the maxed and locked layouts leave the labels
        // green or grey.
        for (int a = 0; a < 3; a++)
        {
            Label_Data[a].color = Color.white;
        }

        if (Bool_Unlocked)
        {

            Label_Have.text = "x" + Mergemon_Have;

            Label_Have.color = Color.white;
            // Zero or a negative count shows the owned amount in red.
            if (Mergemon_Have <= 0)
            {
                Label_Have.color = Color.red;
            }
            Label_UpgradePrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Value_Need_Price); ;
            // A level below the normal maximum can still be upgraded. Level 9 with a maximum of 10
            // shows the upgrade button; level 10 shows the Max button.
            if (DataBaseScript.instance.MAX_Lv_Mergemon_Normal() > This_Lv)
            {

                Btn_Upgrade.SetActive(true);
                // The upgrade button is told which Mergemon it acts for; if nothing on it handles
                // GetNumb_, the message is ignored.
                Btn_Upgrade.SendMessage("GetNumb_", Index_, SendMessageOptions.DontRequireReceiver);
                Btn_Max.SetActive(false);
                Btn_Lock.SetActive(false);

                // Only damage and HP show a preview, as current then next in the [66FA33] color,
                // for example "120 -> [66FA33]135". Defense shows only its current value.
                for (int a = 0; a < 2; a++)
                {
                    Label_Data[a].text = "" + Now_Data_[a] + " -> [66FA33]" + Next_Data_[a];
                }
                Label_Data[2].text = "" + Now_Data_[2];
            }
            else
            {
                Btn_Upgrade.SetActive(false);
                Btn_Max.SetActive(true);
                Btn_Lock.SetActive(false);
                for (int a = 0; a < 3; a++)
                {
                    Label_Data[a].text = "" + Now_Data_[a];
                    Label_Data[a].color = Color.green;
                }
            }
        }
        else
        {
            // A locked Mergemon hides its level and count, shows the lock button and greys out the
            // current stats.
            Label_Have.text = "";
            Label_Lv.text = "";
            Btn_Upgrade.SetActive(false);
            Btn_Max.SetActive(false);
            Btn_Lock.SetActive(true);
            for (int a = 0; a < 3; a++)
            {
                Label_Data[a].text = "" + Now_Data_[a];
                Label_Data[a].color = Color.gray;
            }
        }
        CheckBtn();
    }
    // Update is called once per frame
    void Update()
    {
        // Stream_Time grows by the frame time until it passes one second. The next frame then
        // refreshes and resets it, so the refresh lands just after each second.
        if (Time_Repeat < Stream_Time)
        {
            SetUI();
            Stream_Time = 0;
        }
        else
        {
            Stream_Time += Time.deltaTime;
        }
    }
    void CheckBtn()
    {

        // A price equal to the gold on hand counts as affordable. With a price of 500 and 499 gold
        // the sprite drops to 40% alpha.
        if (Value_Need_Price <= Value_Now_Have_Price)
        {
            Sprite_Upgrade.alpha = 1;
        }
        else
        {
            Sprite_Upgrade.alpha = 0.4f;
        }
    }
}
