/*
 * Receives GetGold messages carrying gem amounts and credits them to the lobby; in test mode, it
 * draws a button that opens the Adpopcorn offerwall.
 */
using UnityEngine;
using IgaworksUnityAOS;

public class Adpopcon_Script : MonoBehaviour {

    public bool TestMode;

    // Use this for initialization
    void Start()
    {

    }
    void GetGold(int getgoldint)
    {
        // A zero amount is ignored. Otherwise the gem total is saved before the UI closes and the
        // message appears; for example, 50 shows "+50".
        if (getgoldint != 0)
        {
            GameScript_Lobby_RENVATEC.instance.GEM += getgoldint;
            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.CloseUI();

            EffectManager.instance.SystemMessage_Gem("+" + getgoldint, 1);
        }
    }

    void OnGUI()
    {
        if (TestMode)
        {
            if (GUI.Button(new Rect(0, 0, 100, 100), "AD"))
            {
                ViewFreeShop();
            }
        }
    }

    void ViewFreeShop()
    {
        IgaworksUnityPluginAOS.Adpopcorn.openOfferwall();
    }
}
