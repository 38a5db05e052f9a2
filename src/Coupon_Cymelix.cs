/*
 * Registers the coupon plugin's success and failure callbacks at start and turns a redeemed coupon
 * into a reward. The reported quantity, cast to int, either picks a shop purchase by item number
 * or is added straight to the player's gems. A failure shows the plugin's message as a system
 * message. tocou opens the plugin's coupon dialog and plays a click sound.
 */
using UnityEngine;
using IgaworksUnityAOS;

public class Coupon_Cymelix : MonoBehaviour
{

    void Start()
    {
        // Plain assignment replaces any handlers set before, so only the most recently started
        // instance gets the callbacks.
        IgaworksUnityPluginAOS.OnSendCouponSucceed = new IgaworksUnityPluginAOS.onSendCouponSucceed(mOnSendCouponSucceed);
        IgaworksUnityPluginAOS.OnSendCouponFailed = new IgaworksUnityPluginAOS.onSendCouponFailed(mOnSendCouponFailed);
    }

    private void mOnSendCouponSucceed(string msg, int itemKey, string itemName, long quantity)
    {
        // Amounts from 150 to 1350 in steps of 100 map to shop items 4 to 16; for example, 750
        // gives (750 - 150) / 100 + 4 = 10. Any other amount, such as 100 or 200, falls through to
        // the direct gem grant.
        int getgem = (int)quantity;

        if (getgem == 150)
        {
            Shop_Script.instance.BuySuccess(4);
        }
        else if (getgem == 250)
        {
            Shop_Script.instance.BuySuccess(5);
        }
        else if (getgem == 350)
        {
            Shop_Script.instance.BuySuccess(6);
        }
        else if (getgem == 450)
        {
            Shop_Script.instance.BuySuccess(7);
        }
        else if (getgem == 550)
        {
            Shop_Script.instance.BuySuccess(8);
        }
        else if (getgem == 650)
        {
            Shop_Script.instance.BuySuccess(9);
        }
        else if (getgem == 750)
        {
            Shop_Script.instance.BuySuccess(10);
        }
        else if (getgem == 850)
        {
            Shop_Script.instance.BuySuccess(11);
        }
        else if (getgem == 950)
        {
            Shop_Script.instance.BuySuccess(12);
        }
        else if (getgem == 1050)
        {
            Shop_Script.instance.BuySuccess(13);
        }
        else if (getgem == 1150)
        {
            Shop_Script.instance.BuySuccess(14);
        }
        else if (getgem == 1250)
        {
            Shop_Script.instance.BuySuccess(15);
        }
        else if (getgem == 1350)
        {
            Shop_Script.instance.BuySuccess(16);
        }
        else
        {
            GameScript_Lobby_RENVATEC.instance.GEM += getgem;
            // Saving right after the add keeps the granted gems even if the game exits before
            // another save.
            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();

            EffectManager.instance.SystemMessage_Gem(getgem + "", 1);
            EffectManager.instance.AudioPlay_Success(1);
        }
    }

    private void mOnSendCouponFailed(string msg)
    {
        EffectManager.instance.SystemMessage("ERROR : " + msg, 2);
    }

    void tocou()
    {
        IgaworksUnityPluginAOS.Coupon.showCouponDialog(true);
        EffectManager.instance.AudioPlay(0);
    }
}
