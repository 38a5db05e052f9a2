/*
 * Shows the player's saved currencies and items each time the panel is enabled. It reads gold,
 * gems, soul stones, three crystal types, five elemental stones, four tickets and the tower ticket
 * straight from the saved game data. Large amounts go through the database's gold-number
 * formatter, while ticket counts are shown as plain numbers.
 */
using UnityEngine;

public class Lobby_Infor_Data_Property : MonoBehaviour {

    public UILabel Label_Gold;
    public UILabel Label_Gem;
    public UILabel Label_SoulStone;

    public UILabel Label_Cristal_Blue;
    public UILabel Label_Cristal_Red;
    public UILabel Label_Cristal_Pupple;

    
    public UILabel[] Label_Ele_Stone;
    public UILabel[] Label_Ticket;
    public UILabel Label_Ticket_tower;


    void OnEnable()
    {
        SetUI_Enable();
    }
    void SetUI_Enable()
    {
        Label_Gold.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Gold);
        Label_Gem.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Gem);
        Label_SoulStone.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.SoulStone);

        // Crystal slots 3, 4 and 5 feed the blue, red and purple labels, the same indices the shop
        // uses for rarity.
        Label_Cristal_Blue.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Cristal[3]);
        Label_Cristal_Red.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Cristal[4]);
        Label_Cristal_Pupple.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Cristal[5]);

        // Elemental stones use indices 1 to 5, so Label_Ele_Stone needs at least six entries with
        // slot 0 unused.
        for (int a = 1; a < 6; a++)
        {
            Label_Ele_Stone[a].text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Stone_Elemental[a]);
        }
        // Exactly four ticket labels are filled, from Ticket[0] to Ticket[3].
        for (int b = 0; b < 4; b++)
        {
            Label_Ticket[b].text = "" + Singleton<DataManager>.Instance.gameData.Ticket[b];
        }
        Label_Ticket_tower.text = "" + Singleton<DataManager>.Instance.gameData.Ticket_Tower;
    }
}
