/*
 * Drives the trainer skin menu, the books and the information menu through host commands. It
 * checks labels and shown objects by name with Label and Shown, and the saved counts in gd. Skins
 * are counted by Owned as owned flags plus extra copies, so mixes and draws can be checked with
 * simple arithmetic. The engine error count is checked in Dispose, which xUnit runs after every
 * test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The trainer skin menu (State_UI 2), the books (7) and the information menu (6), through the host's scene builders and commands.
public class SkinBookTests : LobbyTest
{
    public SkinBookTests() : base("skinbooktest")
    {
    }

    /// <summary>
    /// Checks that the error count still matches errors before the base cleanup runs, so every test
    /// here is held to it.
    /// </summary>
    public override void Dispose()
    {
        Assert.Equal(errors, EngineHost.ErrorCount);
        base.Dispose();
    }

    /// <summary>
    /// A skin that is owned with n extra copies counts as n + 1.
    /// </summary>
    static int Owned() => gd.Trainer_Have.Sum() + gd.Trainer_Bool.Count(b => b);

    void Run(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }

    [Fact]
    public void ClickedSkinShowsItsStatsAndOnlyAnOwnedOneIsEquipped()
    {
        gd.Trainer_Bool[16] = true;
        // Skin 17 is not owned, so its equip button is hidden, and clicking it leaves
        // Selected_Trainer at 0.
        Run("send Lobby Select_Bot 2", "send Lobby select_skin_star 1", "click BTN_Skin_Inven_17");
        Assert.False(Shown("BTN_OB_SKIN_SELECTED_EQUIP"));
        host.Run("click BTN_OB_SKIN_SELECTED_EQUIP");
        Assert.Equal(0, gd.Selected_Trainer);

        Run("click BTN_Skin_Inven_16", "click BTN_OB_SKIN_SELECTED_EQUIP");

        // Once the owned skin 16 is equipped, the panel shows its name and damage, its slot is
        // marked, and the lobby sprite becomes c_16.
        RefSkin skin = DataTableManager.Instance.refSkin[16];
        Assert.Equal(DataTableManager.Instance.GetData_Name(skin.S_NAME), Label("Label_Selected_Skin_Name"));
        Assert.Equal("+" + skin.S_A_DAMAGE + "%", Label("Label_Selected_Skin_Damage"));
        Assert.True(Shown("BTN_Skin_Inven_16/UI_SELECT"));
        Assert.Equal(16, gd.Selected_Trainer);
        Assert.Equal("c_16", GameScript_Lobby_Battle.instance.Sprite_Trainer_Skin.spriteName);
    }

    [Fact]
    public void FourSkinsOfTheTabsStarMixIntoOne()
    {
        gd.Trainer_Bool[1] = true;
        gd.Trainer_Have[1] = 4;
        // Skin 1, owned with 4 extras, counts 5; the mix takes 4 and gives one skin, leaving 6.
        Run("send Lobby Select_Bot 2", "send Lobby select_skin_top 1", "send Lobby to_into_skinmix", "send Lobby tomix_skin");

        Assert.Equal(5 - 4 + 1, Owned());
        // The draw label reads "No." followed by the skin index; Substring(3) drops that prefix,
        // and the drawn skin's star must be 1 or 2.
        Assert.InRange(DataTableManager.Instance.refSkin[int.Parse(Label("Skin_Draw_Item/Label_No").Substring(3))].S_STAR, 1, 2);
    }

    [Fact]
    public void FortyFourSkinsMixIntoEleven()
    {
        // Four skins, each owned with 11 extras, count 48, which fills all 44 slots.
        for (int i = 1; i <= 4; i++) { gd.Trainer_Bool[i] = true; gd.Trainer_Have[i] = 11; }
        Run("send Lobby Select_Bot 2", "send Lobby select_skin_top 1", "send Lobby select_skin_mix 1", "send Lobby to_into_skinmix_44x");
        Assert.Equal("44 / 44", Label("Label_numb_Mix_44x"));

        host.Run("send Lobby tomix_skin_44x");

        // 44 copies are taken and 11 skins drawn, shown as 11 draw items under Draw_Skin_10X.
        Assert.Equal(48 - 44 + 11, Owned());
        Assert.Equal(11, Host.Matches("Draw_Skin_10X").Single().GetComponentsInChildren<Skin_Draw_Item>().Length);
    }

    [Fact]
    public void MixNeedsEnoughSkinsOfTheStarItWasFilledFor()
    {
        for (int i = 1; i <= 4; i++) { gd.Trainer_Bool[i] = true; gd.Trainer_Have[i] = 11; }
        // One fewer extra leaves 43 of 44, so the 44x mix is refused, and the single mix after
        // choosing star 4 also leaves the count at 47.
        gd.Trainer_Have[4] = 10;
        Run("send Lobby Select_Bot 2", "send Lobby select_skin_top 1", "send Lobby select_skin_mix 1", "send Lobby to_into_skinmix_44x", "send Lobby tomix_skin_44x");
        Assert.Equal("43 / 44", Label("Label_numb_Mix_44x"));
        Run("send Lobby to_into_skinmix", "send Lobby select_skin_mix_star 4", "send Lobby tomix_skin");
        Assert.Equal(47, Owned());
        gd.Trainer_Have[1] = 0;
        // With only 3 extras left, the single mix after choosing star 0 is refused too, keeping
        // the count at 7.
        gd.Trainer_Have[2] = gd.Trainer_Have[3] = gd.Trainer_Have[4] = 1;
        Run("send Lobby select_skin_mix_star 0", "send Lobby to_into_skinmix", "send Lobby tomix_skin");
        Assert.Equal(7, Owned());
    }

    [Fact]
    public void NewSkinLightsTheBadgeOfItsStarUntilThatListIsOpened()
    {
        host.Run("send Shop_Script tobuy_skin_gold");
        // The first owned skin from index 1 is the one just drawn, and its star picks which bottom
        // badge must be lit.
        int star = DataTableManager.Instance.refSkin[Array.IndexOf(gd.Trainer_Bool, true, 1)].S_STAR;
        Assert.True(Shown("RedIcon_Trainer_Bot[" + (star - 1) + "]"));
        Assert.True(Shown("RedIcon_Trainer_Tap[0]"));

        // Closing the draw and opening that star's list clears both badges.
        Run("send Skin_Draw_Item DesThis", "send Lobby Select_Bot 2", "send Lobby select_skin_star " + (star - 1));

        Assert.False(Shown("RedIcon_Trainer_Bot[" + (star - 1) + "]"));
        Assert.False(Shown("RedIcon_Trainer_Tap[0]"));
    }

    [Fact]
    public void MonsterPageShowsItsStarAndBrowsesUpToTheEnds()
    {
        // Sprite_Mergemon[2] picks the third star, whose damage is three times MM_DAMAGE for
        // monster 13.
        Run("send Lobby Select_Bot 7", "send Lobby select_book_mergemon 1", "click Lobby_Mergemon_Book_13/OB_BOOK_INFOR", "click Sprite_Mergemon[2]");
        Assert.Equal("No.13", Label("Lobby_Mergemon_Book_Infor_0/Label_No"));
        Assert.Equal("" + 3 * DataTableManager.Instance.refMergemon[13].MM_DAMAGE, Label("Lobby_Mergemon_Book_Infor_0/Label_Damage"));
        Assert.True(Shown("OB_SELECT[2]") && Shown("OB_LOCK[2]") && !Shown("OB_SELECT[0]"));
        host.Run("click BTN_RIGHT");
        Assert.Equal("No.14", Label("Lobby_Mergemon_Book_Infor_0/Label_No"));

        Run("send Lobby select_book_top 0", "send Lobby select_book_mergemon 0", "click Lobby_Mergemon_Book_1/OB_BOOK_INFOR");
        // On entry 1 the left button and the soul stone parts are hidden.
        Assert.False(Shown("BTN_LEFT"));
        Assert.False(Shown("OB_UI_SOULSTONE") || Shown("Sprite_Mergemon[0]"));
        // Index 40 is shown as No.41, where BTN_RIGHT hides.
        L.Selected_Mergemon_Book_Index = 40;
        host.Run("click BTN_RIGHT");
        Assert.Equal("No.41", Label("Lobby_Mergemon_Book_Infor_0/Label_No"));
        Assert.False(Shown("BTN_RIGHT"));
    }

    [Fact]
    public void BookRewardsPayOncePerOwnedEntry()
    {
        gd.Trainer_Bool[5] = true;
        // Monster 13's claim pays nothing, and so do the second claim for monster 12 and the
        // repeated skin 5 claim, so gems equal two book rewards.
        Run("send Lobby Select_Bot 7", "send Lobby select_book_mergemon 1", "click Lobby_Mergemon_Book_13/OB_BOOK_GETGEM",
            "click Lobby_Mergemon_Book_12/OB_BOOK_GETGEM", "click Lobby_Mergemon_Book_12/OB_BOOK_GETGEM",
            "send Lobby select_book_top 1", "click Lobby_Skin_Book_5/OB_BOOK_GETGEM", "send Lobby toreward_book_skin 5");

        Assert.Equal(2 * DataBaseScript.instance.Get_Gem_Book_Reward(), gd.Gem);
        Assert.True(gd.MergeMon_Book_Reward[12] && gd.Trainer_Book_Reward[5] && !gd.MergeMon_Book_Reward[13]);
        Assert.False(Shown("Lobby_Skin_Book_5/OB_BOOK_GETGEM"));
        Assert.False(Shown("RedIcon_Book"));
    }

    [Fact]
    public void SpareMonstersTurnIntoSoulStonesUnlessLocked()
    {
        gd.MergeMon_Have[12] = 1;
        // The second conversion finds no spare copy, so soul stones equal one rare-3 payment and
        // the label shows 0.
        Run("send Lobby Select_Bot 7", "send Lobby toinfor_book 12", "click Btn_Conversion", "click Btn_Conversion");
        Assert.Equal(DataBaseScript.instance.Get_Soul_By_Rare(3), gd.SoulStone);
        Assert.Equal("0", Label("Label_Have_Soul"));

        gd.MergeMon_Have[12] = 1;
        // A locked monster keeps its spare copy, and the conversion panel stays hidden.
        gd.MergeMon_Lock[12] = true;
        Run("send Lobby toinfor_book 12", "click Btn_Conversion");
        Assert.False(Shown("UI_CONVERSION_ON"));
        Assert.Equal(1, gd.MergeMon_Have[12]);
    }

    [Fact]
    public void InfoPanelsShowThePlayersTotals()
    {
        L.GetGem(25);
        Run("send Lobby Select_Bot 6");
        RefMergemon leader = DataTableManager.Instance.refMergemon[12];
        // The total power equals monster 12's damage, HP and defense added together.
        Assert.Equal("" + (leader.MM_DAMAGE + leader.MM_HP + leader.MM_DEFENSE), Label("Label_Total_Power"));
        host.Run("send Lobby select_infor_top 1");
        Assert.Equal("25", Label("Lobby_Infor_Data_Property_0/Label_Gem"));
    }
}
