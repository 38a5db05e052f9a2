/*
 * Builds the return panel for the current battle stage. It shows the area name, stage number and
 * best record, colored by the area's element. It lists the gold and elemental-stone rewards and
 * the gem cost of the 2x return. The 2x button is dimmed when the player has too few gems. Below
 * the minimum return stage the return button is swapped for a locked one and the reward labels are
 * cleared. Start does the first fill and OnEnable refills on later re-enables.
 */
using UnityEngine;

public class Lobby_Return_Data : MonoBehaviour {
    bool StartBool;
    public UILabel Label_Now_Stage;
    public UILabel Label_Best_Stage;
    public UISprite Flame_Stage;

    public UILabel Label_Gold;

    public UILabel[] Label_Ele_Stone = new UILabel[6];
    public UILabel Label_Price_Return;

    public GameObject BTN_LOCKED;
    public GameObject BTN_RETURN;
    public UISprite Sprite_Btn_2x_Return;

    int Now_Area;
    int Now_Area_Elemental;
    double Get_Gold;
    int Need_Gem;
    /// <summary>
    /// Slot 0 is not used; elements map to indices 1 to 5.
    /// </summary>
    double[] Get_Stone_ELEMENTAL = new double[6];
    // Use this for initialization
    void Start () {
        if (!StartBool)
        {
            SetUI_Enable();
            StartBool = true;
        }
    }
    void OnEnable()
    {
        if (StartBool)
        {
            SetUI_Enable();
        }
    }
    void SetUI_Enable()
    {
        Now_Area = GameScript_Lobby_Battle.instance.NowStage;
        Now_Area_Elemental = GameScript_Lobby_Battle.instance.NowStage_Elemental;

        // Reward_Val layout: index 0 is gold, 1 to 5 are the elemental stones and 6 is the gem
        // price. The array must therefore have at least seven entries.
        double[] Reward_Val = DataBaseScript.instance.Get_Return_Reward(Now_Area_Elemental, Now_Area);

        Label_Now_Stage.text = DataBaseScript.instance.Get_String_Area_Name(Now_Area_Elemental) + " " + Now_Area;
        // The best record is looked up by the area's element, so each element keeps its own
        // maximum.
        Label_Best_Stage.text = "Best Record : " + Singleton<DataManager>.Instance.gameData.Max_Stage[Now_Area_Elemental];
        Label_Now_Stage.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(Now_Area_Elemental);
        Flame_Stage.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(Now_Area_Elemental);
        Get_Gold = Reward_Val[0];

        // The gem price is truncated to an int when cast.
        Need_Gem = (int)Reward_Val[6];

        Get_Stone_ELEMENTAL[1] = Reward_Val[1];
        Get_Stone_ELEMENTAL[2] = Reward_Val[2];
        Get_Stone_ELEMENTAL[3] = Reward_Val[3];
        Get_Stone_ELEMENTAL[4] = Reward_Val[4];
        Get_Stone_ELEMENTAL[5] = Reward_Val[5];



        Label_Gold.text = "+" + DataBaseScript.instance.Get_String_Number_Gold(Get_Gold);

        for (int a = 1; a < 6; a++)
        {
            Label_Ele_Stone[a].text = "+" + DataBaseScript.instance.Get_String_Number_Gold(Get_Stone_ELEMENTAL[a]);
        }

        Label_Price_Return.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Need_Gem);
        // Having exactly Need_Gem gems counts as enough. Fewer only lowers the button alpha to 0.3
        // here and does not disable it.
        if (Singleton<DataManager>.Instance.gameData.Gem >= Need_Gem)
        {
            Sprite_Btn_2x_Return.alpha = 1;
        }
        else
        {
            Sprite_Btn_2x_Return.alpha = 0.3f;
        }


        // When the current stage is below the minimum, for example 7 with a minimum of 10, the
        // rewards written above are blanked and the locked button replaces the return button. From
        // stage 10 on, the return button shows.
        if (DataBaseScript.instance.Get_Minium_Return_Stage() > Now_Area)
        {
            BTN_RETURN.SetActive(false);
            BTN_LOCKED.SetActive(true);
            for (int a = 1; a < 6; a++)
            {
                Label_Ele_Stone[a].text = "";
            }
            Label_Gold.text = "";
        }
        else
        {
            BTN_RETURN.SetActive(true);
            BTN_LOCKED.SetActive(false);
        }
    }
}
