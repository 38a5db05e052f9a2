/*
 * One cell in the trainer skin collection grid. On enable it shows the number, star sprite,
 * star-coloured frames and icon for Numb. It then uses the owned flag and the reward-claimed flag
 * to choose which of the locked, info and reward overlays are visible. It follows the same overlay
 * rules as the monster collection cell, but reads skin data and colours the frame by star instead
 * of by element.
 */
using UnityEngine;

public class Lobby_Skin_Book : MonoBehaviour {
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
        int Star = DataTableManager.Instance.refSkin[Numb].S_STAR;
        Sprite_Flame[0].color = DataBaseScript.instance.Get_Color_By_Star(Star);
        Sprite_Flame[1].color = DataBaseScript.instance.Get_Color_By_Star(Star);
        // The sprite name is built straight from the star value; for example, star 3 gives
        // "star_full_3".
        Sprite_STAR.spriteName = "star_full_" + Star;
        Sprite_Icon.spriteName = "c_" + Numb;
        // Both overlays are activated before SendMessage because inactive objects receive no
        // messages. This way each overlay holds Numb whichever one ends up visible.
        OB_BOOK_INFOR.SetActive(true);
        OB_BOOK_GETGEM.SetActive(true);
        OB_BOOK_INFOR.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
        OB_BOOK_GETGEM.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
        if (Singleton<DataManager>.Instance.gameData.Trainer_Bool[Numb]) {
            Sprite_Icon.color = Color.white;
            OB_LOCKED.SetActive(false);
            //보상받기
            if (Singleton<DataManager>.Instance.gameData.Trainer_Book_Reward[Numb]) {
                OB_BOOK_INFOR.SetActive(true);
                OB_BOOK_GETGEM.SetActive(false);
            } else {
                OB_BOOK_INFOR.SetActive(false);
                OB_BOOK_GETGEM.SetActive(true);
            }
            Sprite_Flame[0].alpha = 1f;
        } else {
            Sprite_Icon.color = Color.black;
            OB_LOCKED.SetActive(true);
            OB_BOOK_INFOR.SetActive(true);
            OB_BOOK_GETGEM.SetActive(false);

            // For an unowned skin, this replaces the star colour set earlier on frame 1 with black
            // and fades frame 0 to a quarter.
            Sprite_Flame[1].color = Color.black;
            Sprite_Flame[0].alpha = 0.25f;
        }
    }
}
