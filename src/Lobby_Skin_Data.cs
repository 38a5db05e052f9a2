/*
 * Shows the bonuses granted by the skin collection alone, refreshed on each enable. Eight overall
 * stats are shown as "+N%". Then, for elements 1 to 5, the damage, HP and defense bonuses are
 * stored in the Ele_ arrays and shown, green when positive and grey when zero or below. It uses
 * the same collection getters as the full info panel, without the skin and training-book sources
 * that panel adds.
 */
using UnityEngine;

public class Lobby_Skin_Data : MonoBehaviour {

    public UILabel Label_Added_Damage;
    public UILabel Label_Added_Hp;
    public UILabel Label_Added_Defense;
    public UILabel Label_Added_Atk_Speed;
    public UILabel Label_Cri_Per;
    public UILabel Label_Cri_Dam;
    public UILabel Label_Get_Gold;
    public UILabel Label_Get_Item;
    /// <summary>
    /// Filled at indices 1 to 5 only, so each array needs six slots.
    /// </summary>
    public UILabel[] Label_Elemental_Damage = new UILabel[6];
    public UILabel[] Label_Elemental_Hp = new UILabel[6];
    public UILabel[] Label_Elemental_Defense = new UILabel[6];

    int Damage_Per;
    int Atk_Speed;
    float Cri_Per;
    int Cri_Dam;
    int Get_Gold;
    int Get_Item;

    int[] Ele_Damage = new int[6];
    int[] Ele_Hp = new int[6];
    int[] Ele_Defense = new int[6];
    void OnEnable()
    {
        SetUI_Enable();
    }
    void SetUI_Enable()
    {
        Label_Added_Damage.text = "+" + (DataBaseScript.instance.GetData_SkinCL_Added_Damage_All()).ToString() + "%";
        Label_Added_Hp.text = "+" + (DataBaseScript.instance.GetData_SkinCL_Added_Hp_All()).ToString() + "%";
        Label_Added_Defense.text = "+" + (DataBaseScript.instance.GetData_SkinCL_Added_Def_All()).ToString() + "%";
        Label_Added_Atk_Speed.text = "+" + (DataBaseScript.instance.GetData_SkinCL_Added_As_All()).ToString() + "%";
        Label_Cri_Per.text = "+" + (DataBaseScript.instance.GetData_SkinCL_Added_Cri_Per_All()).ToString() + "%";
        Label_Cri_Dam.text = "+" + (DataBaseScript.instance.GetData_SkinCL_Added_Cri_Dam_All()).ToString() + "%";
        Label_Get_Gold.text = "+" + (DataBaseScript.instance.GetData_SkinCL_Added_Get_Gold_All()).ToString() + "%";
        Label_Get_Item.text = "+" + (DataBaseScript.instance.GetData_SkinCL_Added_Get_Item_All()).ToString() + "%";

        // Element 0 is skipped; only elements 1 to 5 have bonuses.
        for (int a = 1; a < 6; a++)
        {
            Ele_Damage[a] = DataBaseScript.instance.GetData_SkinCL_Added_Damage_Elemental(a);
            Ele_Hp[a] = DataBaseScript.instance.GetData_SkinCL_Added_Hp_Elemental(a);
            Ele_Defense[a] = DataBaseScript.instance.GetData_SkinCL_Added_Defense_Elemental(a);

            Label_Elemental_Damage[a].text = "+" + Ele_Damage[a] + "%";
            // A bonus of 0 shows "+0%" in grey; any positive value, for example 5, shows "+5%" in
            // green.
            if(Ele_Damage[a] > 0)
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
    }   
    
}
