/*
 * One cell in the monster collection grid. On enable it shows the number, icon, rarity star and
 * elemental frame colour for Numb. It then uses the owned flag and the reward-claimed flag to
 * choose which of the locked, info and reward overlays are visible.
 */
using UnityEngine;

public class Lobby_Mergemon_Book : MonoBehaviour {
    public int Numb;
    public UISprite Sprite_Icon;
    public UILabel Label_No_Numb;
    public UISprite Sprite_STAR;
    public GameObject OB_LOCKED;
    public GameObject OB_BOOK_INFOR;
    public GameObject OB_BOOK_GETGEM;
    public UISprite[] Sprite_Flame;
    void OnEnable() {
        SetUI_Img();
    }
    void SetUI_Img() {
        Label_No_Numb.text = "No." + Numb;
        int Rare = DataTableManager.Instance.refMergemon[Numb].MM_RARE;
        //엘리먼트
        Sprite_Flame[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Numb);
        Sprite_Flame[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Numb);
        Sprite_STAR.spriteName = "" + DataBaseScript.instance.Get_String_Sprite_Star_Name_By_Rare(Rare);
        Sprite_Icon.spriteName = "mm_" + Numb;
        // Both overlays are activated before SendMessage because Unity does not deliver messages
        // to inactive objects. Without this, the hidden overlay would miss the index.
        OB_BOOK_INFOR.SetActive(true);
        OB_BOOK_GETGEM.SetActive(true);
        OB_BOOK_INFOR.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
        OB_BOOK_GETGEM.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
        if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[Numb]) {
            Sprite_Icon.color = Color.white;
            OB_LOCKED.SetActive(false);
            //보상받기
            if (Singleton<DataManager>.Instance.gameData.MergeMon_Book_Reward[Numb]) {
                OB_BOOK_INFOR.SetActive(true);
                OB_BOOK_GETGEM.SetActive(false);
            } else {
                OB_BOOK_INFOR.SetActive(false);
                OB_BOOK_GETGEM.SetActive(true);
            }
            Sprite_Flame[0].alpha = 1f;
        } else {
            // Unowned shows a black silhouette icon and the lock. Only info stays reachable. The
            // inner frame turns black and the outer frame fades to a quarter.
            Sprite_Icon.color = Color.black;
            OB_LOCKED.SetActive(true);
            OB_BOOK_INFOR.SetActive(true);
            OB_BOOK_GETGEM.SetActive(false);
            Sprite_Flame[1].color = Color.black;
            Sprite_Flame[0].alpha = 0.25f;
        }
    }
}
