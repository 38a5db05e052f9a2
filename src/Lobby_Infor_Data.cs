/*
 * Fills the lobby info panel each time it is enabled. It shows the selected trainer and the first
 * rare Mergemon, each with a glow color for its star rating. It then shows team power and, for
 * every stat, the total bonus percentage built from skin, training book and skin-collection
 * sources. Per-element damage, HP and defense bonuses are computed for elements 1 to 5 and stored
 * in the Ele_ arrays. Each is shown green when positive and grey otherwise. All values are read
 * fresh from the database and data-manager singletons, so nothing carries over between openings.
 */
using UnityEngine;

public class Lobby_Infor_Data : MonoBehaviour {
    public UISprite Sprite_Trainer;
    public UISprite Sprite_Trainer_Glow;

    public UISprite Sprite_Mon_1;
    public UISprite Sprite_Mon_1_Glow;

    public UILabel Label_Total_Power;
    public UILabel Label_Power;

    /// <summary>
    /// Only element 0 of each of these label arrays is written.
    /// </summary>
    public UILabel[] Label_Added_Damage;
    public UILabel[] Label_Added_Hp;
    public UILabel[] Label_Added_Defense;
    public UILabel[] Label_Added_Atk_Speed;
    public UILabel[] Label_Cri_Per;
    public UILabel[] Label_Cri_Dam;
    public UILabel[] Label_Get_Gold;
    public UILabel[] Label_Get_Item;

    /// <summary>
    /// Indexed by element number 1 to 5; slot 0 is never touched by the loop, so each array needs
    /// at least six entries.
    /// </summary>
    public UILabel[] Label_Elemental_Damage = new UILabel[6];
    public UILabel[] Label_Elemental_Hp = new UILabel[6];
    public UILabel[] Label_Elemental_Defense = new UILabel[6];

    double Total_Power;
    double Power;
    int Plus_Damage_Persent;

    int Damage_Per;
    int Atk_Speed;
    float Cri_Per;
    int Cri_Dam;
    int Get_Gold;
    int Get_Item;


    int[] Ele_Damage = new int[6];
    int[] Ele_Hp = new int[6];
    int[] Ele_Defense = new int[6];
    /// <summary>
    /// Refreshes on every enable, so reopening the panel shows current values.
    /// </summary>
    void OnEnable()
    {
        SetUI_Enable();
    }
    void SetUI_Enable()
    {
        // The trainer sprite name is "c_" followed by the selected trainer number, for example
        // "c_3".
        Sprite_Trainer.spriteName = "c_" + Singleton<DataManager>.Instance.gameData.Selected_Trainer;
        int T_star = DataTableManager.Instance.refSkin[Singleton<DataManager>.Instance.gameData.Selected_Trainer].S_STAR;
        Sprite_Trainer_Glow.color = DataBaseScript.instance.Get_Color_By_Star(T_star);

        // The Mergemon shown is the first entry of Index_MM_Rare. Its saved grade picks the sprite
        // variant and its table rarity picks the glow color.
        int Mergemon_index = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[0];
        int Mergemon_Grade = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[Mergemon_index];
        int MM_ty_star = DataTableManager.Instance.refMergemon[Mergemon_index].MM_RARE;

        Sprite_Mon_1.spriteName = "" + DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(Mergemon_index, Mergemon_Grade);
        Sprite_Mon_1_Glow.color = DataBaseScript.instance.Get_Color_By_Star(MM_ty_star);

        Power = 0;
        Plus_Damage_Persent = 0;
        // Team power comes from the database helper as a double and is formatted in the same way
        // as gold amounts.
        Total_Power = DataBaseScript.instance.Check_Now_Team_Power();


        // The overall damage bonus adds three sources; for example 10 + 5 + 3 is shown as "+18%".
        Label_Added_Damage[0].text = "+" + (DataBaseScript.instance.Skin_Damge_Per() + DataBaseScript.instance.Training_Book_Damage_Per() +
            DataBaseScript.instance.GetData_SkinCL_Added_Damage_All()).ToString() + "%";


        // For each element, the three sources are the base element bonus, the Mergemon bonus and
        // the skin-collection bonus. If they are 0, 0 and 4, the label reads "+4%" in green; a
        // total of 0 reads "+0%" in grey.
        for (int a = 1; a < 6; a++)
        {
            Ele_Damage[a] = DataBaseScript.instance.Elemental_Damage_Per(a) + DataBaseScript.instance.Elemental_Damage_Per_Mergemon_PE(a) +
                                 DataBaseScript.instance.GetData_SkinCL_Added_Damage_Elemental(a);

            Ele_Hp[a] = DataBaseScript.instance.Elemental_Hp_Per(a) + DataBaseScript.instance.Elemental_Hp_Per_Mergemon_PE(a) +
                                 DataBaseScript.instance.GetData_SkinCL_Added_Hp_Elemental(a);

            Ele_Defense[a] = DataBaseScript.instance.Elemental_Defense_Per(a) + DataBaseScript.instance.Elemental_Defense_Per_Mergemon_PE(a) +
                                 DataBaseScript.instance.GetData_SkinCL_Added_Defense_Elemental(a);

            Label_Elemental_Damage[a].text = "+" + Ele_Damage[a] + "%";
            if (Ele_Damage[a] > 0)
            {
                Label_Elemental_Damage[a].color = Color.green;
            }
            else
            {
                Label_Elemental_Damage[a].color = Color.gray;
            }

            Label_Elemental_Hp[a].text = "+" + Ele_Hp[a] + "%";
            if (Ele_Hp[a] > 0)
            {
                Label_Elemental_Hp[a].color = Color.green;
            }
            else
            {
                Label_Elemental_Hp[a].color = Color.gray;
            }

            Label_Elemental_Defense[a].text = "+" + Ele_Defense[a] + "%";
            if (Ele_Defense[a] > 0)
            {
                Label_Elemental_Defense[a].color = Color.green;
            }
            else
            {
                Label_Elemental_Defense[a].color = Color.gray;
            }

        }
        // Each overall stat adds only the sources that apply to it. Attack speed, defense, gold
        // and item use skin plus collection. Critical chance and critical damage use training book
        // plus collection. HP uses all three.
        Label_Added_Atk_Speed[0].text = "+" + (DataBaseScript.instance.Skin_ATK_Speed_Per() + DataBaseScript.instance.GetData_SkinCL_Added_As_All()).ToString() + "%";
        Label_Added_Hp[0].text = "+" + (DataBaseScript.instance.Skin_Hp_Per()
            + DataBaseScript.instance.Training_Book_Hp_Per() + DataBaseScript.instance.GetData_SkinCL_Added_Hp_All()).ToString() + "%";
        Label_Added_Defense[0].text = "+" + (DataBaseScript.instance.Skin_Defense_Per() + DataBaseScript.instance.GetData_SkinCL_Added_Def_All()).ToString() + "%";
        Label_Cri_Per[0].text = "+" + (DataBaseScript.instance.Training_Book_CriPer_Per() + DataBaseScript.instance.GetData_SkinCL_Added_Cri_Per_All()).ToString() + "%";
        Label_Cri_Dam[0].text = "+" + (DataBaseScript.instance.Training_Book_CriDam_Per() + DataBaseScript.instance.GetData_SkinCL_Added_Cri_Dam_All()).ToString() + "%";
        Label_Get_Gold[0].text = "+" + (DataBaseScript.instance.Skin_Gold_Per() + DataBaseScript.instance.GetData_SkinCL_Added_Get_Gold_All()).ToString() + "%";
        Label_Get_Item[0].text = "+" + (DataBaseScript.instance.Skin_Item_Per() + DataBaseScript.instance.GetData_SkinCL_Added_Get_Item_All()).ToString() + "%";


        Label_Total_Power.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Total_Power);
        Label_Power.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Power);


    }

    
}
