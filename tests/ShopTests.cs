/*
 * Drives the shop through host commands and clicks, then checks currencies, owned skins and
 * monsters, the cooldown flags in DataStreamManager.BuffBool, and the host's output text.
 * Purchases are expected to stop once the price can't be paid, a cooldown is running or the field
 * is full. In-app packs pay only when GoogleIAB.store approves them. Skins and Field count the
 * results, and Run sends several command lines in order.
 */
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// The shop (State_UI 3), through the host's scene builders and commands.
public class ShopTests : LobbyTest
{
    public ShopTests() : base("shoptest")
    {
    }

    // Every skin drawn adds one: a new skin owned or one more of it.
    int Skins()
    {
        // Adds owned flags to extra copies, so a draw adds one whether the skin is new or already
        // owned.
        return gd.Trainer_Bool.Count(b => b) + gd.Trainer_Have.Sum();
    }

    int Field()
    {
        // Counts the merge monsters on the field as host objects that hold an M_Merge.
        return EngineHost.Objects.Count(g => g.GetComponent<M_Merge>() != null);
    }

    void Run(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }

    [Fact]
    public void ShopTabsShowTheTabChosen()
    {
        Run("send Lobby Select_Bot 3", "send Lobby select_shop_top 3", "send Lobby select_shop_gem 1", "send Lobby select_shop_item 2",
            "send Lobby select_shop_mm 1", "send Lobby select_shop_mileage 1");

        Assert.True(L.UI_INVEN[3].activeInHierarchy);
        // For each tab group, the index of its active tab must be the one just selected.
        Assert.Equal(new[] { 3, 1, 2, 1, 1 }, new[] { L.UI_INVEN_SHOP, L.UI_INVEN_SHOP_1_GEMSHOP, L.UI_INVEN_SHOP_2_ITEMSHOP,
            L.UI_INVEN_SHOP_3_MM, L.UI_INVEN_SHOP_4_Mileage }.Select(tabs => Array.FindIndex(tabs, t => t.activeSelf)));
    }

    [Fact]
    public void UnpaidPacksAndGoalPacksGrantNothing()
    {
        // With OfflineMode false, purchases go to the store, which refuses them in this setup.
        Assert.False(Shop_Script.instance.OfflineMode);
        Run("send Lobby Select_Bot 3", "click BTN_ONEBUY[0]", "send Lobby Select_Bot 3", "click BTN_ONEBUY[7]", "send Lobby Select_Bot 3",
            "send Lobby select_shop_gem 1", "click BTN_GOALPACK_GET[0]", "send Shop_Script BuySuccess 4");

        // Neither the pack clicks, the goal pack claim, nor a direct BuySuccess 4 grants anything,
        // and the refusal is written to the output.
        Assert.All(gd.INAPP, n => Assert.Equal(0, n));
        Assert.Equal(0, L.GEM);
        Assert.False(gd.GOALPACK_END[0]);
        Assert.Contains("label System_Message(Clone)#1: purchase of com.cymelix.renvatec.pk4 refused", output.ToString());
    }

    [Fact]
    public void PaidPackIsGrantedAndOpensTheGoalPacks()
    {
        // Swaps in a store that approves every sku, and restores the old one in finally so a
        // failing assert can't leave later tests with a paying store.
        Func<string, bool> unpaid = GoogleIAB.store;
        GoogleIAB.store = sku => true;
        L.LV = gd.playerLevel = 5;
        try
        {
            Run("send Lobby Select_Bot 3", "click BTN_ONEBUY[0]", "send Lobby Select_Bot 3", "click BTN_ONEBUY[7]", "send Lobby Select_Bot 3",
                "send Lobby select_shop_gem 1", "click BTN_GOALPACK_GET[0]");
        }
        finally
        {
            GoogleIAB.store = unpaid;
        }

        // Packs 0 and 7 each count one purchase, and together with the goal pack they bring gems
        // to 420.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 1 }, gd.INAPP.Take(8));
        Assert.Equal(220 + 200, L.GEM);
        Assert.True(gd.GOALPACK_END[0]);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void FreeGemsComeBackAfterTheirCooldown()
    {
        // The second click inside the cooldown pays nothing, so gems stay at 5 and BuffBool[0]
        // marks the cooldown.
        Run("send Lobby Select_Bot 3", "send Lobby select_shop_gem 3", "click BTN_BUY_FREE_0[0]", "click BTN_BUY_FREE_0[0]");
        Assert.Equal(5, L.GEM);
        Assert.True(DataStreamManager.instance.BuffBool[0]);

        // Shortening the remaining cooldown to 1 and waiting 1.5 lets the free gems be taken once
        // more.
        DataStreamManager.instance.TimeBuff[0] = 1;
        Run("wait 1.5", "click BTN_BUY_FREE_0[0]");
        Assert.Equal(10, L.GEM);
    }

    [Fact]
    public void VideoAndFreeDrawsGiveASkinEachThenWait()
    {
        int before = Skins();
        Run("send Lobby Select_Bot 3", "send Lobby select_shop_top 1", "click BTN_BUY_SKIN_VIDEO[0]", "send Skin_Draw_Item DesThis", "send Lobby Select_Bot 3",
            "click BTN_BUY_SKIN_GOLD[0]", "send Skin_Draw_Item DesThis", "send Lobby Select_Bot 3", "click BTN_BUY_SKIN_VIDEO[0]", "click BTN_BUY_SKIN_GOLD[0]");

        // The video draw and the gold draw each give one skin, and repeating them right away gives
        // none, with both cooldown flags set.
        Assert.Equal(before + 2, Skins());
        Assert.True(DataStreamManager.instance.BuffBool[1] && DataStreamManager.instance.BuffBool[2]);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void SkinDrawsForGemsAndGoldNeedTheirPrice()
    {
        L.GEM = 1100;
        L.GOLD = 50000;
        int before = Skins();
        // The gem draw, the 11x gem draw and the 11x gold draw give 1 + 11 + 11 skins and use up
        // all gems and gold, so the last gem draw gets nothing; the draws leave 110 mileage.
        Run("send Shop_Script tobuy_skin_gem", "send Shop_Script tobuy_skin_gem_11x", "send Shop_Script tobuy_skin_gold_11x", "send Shop_Script tobuy_skin_gem");

        Assert.Equal(before + 23, Skins());
        Assert.Equal(new double[] { 0, 0, 110 }, new double[] { L.GEM, L.GOLD, L.MILEAGE });
        Assert.True(DataStreamManager.instance.BuffBool[5]);
    }

    [Fact]
    public void MileageBuysASkinBoxThatOpensOnce()
    {
        L.MILEAGE = 300;
        int before = Skins();
        // The box takes all 300 mileage; the first gift opens it for one skin, and the second
        // finds Gift[0] already at 0.
        Run("send Shop_Script tobuy_m_skinbox", "send Shop_Script tobuy_skin_gift", "send Shop_Script tobuy_skin_gift");

        Assert.Equal(before + 1, Skins());
        Assert.Equal(0, gd.Gift[0]);
        Assert.Equal(0, L.MILEAGE);
    }

    [Fact]
    public void TicketsAreBoughtForGems()
    {
        L.GEM = 130;
        // 130 gems buy ticket 1 and one ticket 5, which brings gems to 0, so the second ticket 5
        // is refused.
        Run("send Lobby Select_Bot 3", "send Lobby select_shop_top 1", "send Lobby select_shop_item 1", "click Btn_Shop_Ticket_1/Btn_Buy", "click Btn_Shop_Ticket_5/Btn_Buy", "click Btn_Shop_Ticket_5/Btn_Buy");

        Assert.Equal(new[] { 1, 1 }, new[] { L.Ticket[0], L.Ticket_Tower });
        Assert.Equal(0, L.GEM);
        Assert.Contains("Btn_Shop_Ticket_1/Label_NowTicket: 1 / 5", output.ToString());
    }

    [Fact]
    public void FieldMonsterForGemsNeedsRoomOnTheField()
    {
        gd.MergeMon_Bool[2] = true;
        L.GEM = 40;
        // With monster 2 owned, its field copy costs 20 of the 40 gems.
        Run("send Lobby Select_Bot 3", "send Lobby select_shop_top 2", "send Lobby select_shop_mm 1", "click Btn_MM_Shop_Mat_2/Btn_Buy", "send UI_Get_Mergemon DesThis");
        Assert.Equal(1, Field());
        Assert.Equal(20, L.GEM);

        // Fourteen more direct tier 1 monsters fill the field to 15, so the next purchase is
        // refused with "No room left" and costs nothing.
        for (int i = 1; i < 15; i++) L.Make_Merge_Mon_Direct_Tier(1);
        Run("send Lobby Select_Bot 3", "click Btn_MM_Shop_Mat_2/Btn_Buy");
        Assert.Equal(15, Field());
        Assert.Equal(20, L.GEM);
        Assert.Contains("Label_Infor_up: Not possible (No room left)", output.ToString());
    }

    [Fact]
    public void RareMonsterForCrystalsNeedsItsCrystals()
    {
        // 50 crystals of kind 3 pay for monster 13; monster 14 is then refused, and the shop stays
        // open.
        L.Cristacl[3] = 50;
        Run("send Lobby Select_Bot 3", "send Lobby select_shop_top 2", "click Btn_MM_Shop_13/Btn_Buy", "send UI_Get_Mergemon DesThis",
            "send Lobby Select_Bot 3", "click Btn_MM_Shop_14/Btn_Buy");

        Assert.True(gd.MergeMon_Bool[13]);
        Assert.Equal(1, gd.MergeMon_Grade[13]);
        Assert.False(gd.MergeMon_Bool[14]);
        Assert.True(L.UI_INVEN[3].activeInHierarchy);
        Assert.Equal(0, L.Cristacl[3]);
    }

    [Fact]
    public void MileageBuysMonstersAndCrystals()
    {
        gd.MergeMon_Bool[1] = true;
        // Mileage is written as the three prices (field monster, monster 12, crystals), so it ends
        // at 0; monster 12 adds one copy to MergeMon_Have.
        L.MILEAGE = 10 + 500 + 100;
        Run("send Lobby Select_Bot 3", "send Lobby select_shop_top 3", "click Btn_MM_Shop_Mat_Mileage_1/Btn_Buy", "send UI_Get_Mergemon DesThis",
            "send Lobby Select_Bot 3", "click Btn_MM_Shop_Mileage_12/Btn_Buy", "send UI_Get_Mergemon DesThis", "send Shop_Script tobuy_m_cristal 3");

        Assert.Equal(1, Field());
        Assert.Equal(1, gd.MergeMon_Have[12]);
        Assert.Equal(10, L.Cristacl[3]);
        Assert.Equal(0, L.MILEAGE);
    }
}
