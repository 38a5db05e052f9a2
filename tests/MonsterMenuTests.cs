/*
 * Tests the monster menu on monster 12, which the tests treat as selected once the menu opens:
 * team equipping, levelling, plus upgrades, evolution, locking, the bag, and runes. Each test sets
 * save fields directly, sends lobby commands or clicks, and then checks the save, the lobby
 * figures and the labels. Prices are taken from DataBaseScript rather than written into the test.
 * The constructor opens the menu and resets the error baseline, and Dispose asserts that no new
 * engine error was logged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

// The monster menu (State_UI 0), through the host's scene builders and commands.
public class MonsterMenuTests : LobbyTest
{
    public MonsterMenuTests() : base("monstertest")
    {
        host.Run("send Lobby Select_Bot 0");
        // Taken again after the menu opens, so the baseline already includes anything that command
        // logged.
        errors = EngineHost.ErrorCount;
    }

    public override void Dispose()
    {
        Assert.Equal(errors, EngineHost.ErrorCount);
        base.Dispose();
    }

    // Monster 12 (the team leader) wears fire rune 7 at level 2; the fire inventory holds rune 1 in slot 1.
    void Runes()
    {
        gd.Mergemon_Rune_Equiped_1[12] = 7;
        gd.Mergemon_Rune_Equiped_Lv_1[12] = 2;
        gd.Inven_Rune_Index_Type_1[1] = 1;
        // Top tab 4 is the rune view and rune tab 0 holds the fire runes, where the preset worn
        // rune and inventory slot appear.
        host.Run("send Lobby select_mergemon_top 4");
        host.Run("send Lobby select_rune_top 0");
    }

    [Fact]
    public void ClickedCellSelectsItsMonster()
    {
        host.Run("send Lobby select_mergemon_inven 1");
        host.Run("click BTN_Mergemon_Inven_18");

        Assert.Equal(18, L.State_Mergemon_T_Select_Numb);
        Assert.Equal(DataBaseScript.instance.Get_Name_Mergemon(18), Label("SELECTED_Label_NAME"));
        Assert.True(Shown("BTN_Mergemon_Inven_18/UI_SELECT"));
    }

    [Fact]
    public void EquipSwapsAndUnequipEmptiesTheSlot()
    {
        gd.MergeMon_Bool[13] = true;
        host.Run("send Lobby Open_Monster_Inven 1");
        host.Run("click BTN_Mergemon_Inven_13");
        host.Run("send Lobby toequip_mmr");
        // Equipping 13 from team slot 1 fills the second team slot. Equipping it from slot 0 swaps
        // the two, and unequipping slot 1 leaves a 0 there.
        Assert.Equal(new[] { 12, 13 }, gd.Index_MM_Rare.Take(2));

        host.Run("send Lobby Open_Monster_Inven 0");
        host.Run("click BTN_Mergemon_Inven_13");
        host.Run("send Lobby toequip_mmr");
        Assert.Equal(new[] { 13, 12 }, gd.Index_MM_Rare.Take(2));

        host.Run("send Lobby Open_Monster_Inven 1");
        host.Run("send Lobby toeunquip_mmr");
        Assert.Equal(new[] { 13, 0 }, gd.Index_MM_Rare.Take(2));
    }

    [Fact]
    public void LevelUpSpendsGold()
    {
        L.GOLD = 1000;
        host.Run("send Lobby tolvup_mm");

        Assert.Equal(1, gd.MergeMon_Lv[12]);
        // The price is read for level 0, the level before the upgrade, so the gold left is 1000
        // minus that price.
        Assert.Equal(1000 - DataBaseScript.instance.Get_Price_Lvup_Mergemon_Rare(0), gd.Gold);
        Assert.Equal("Lv.1", Label("SELECTED_Label_Lv_Rare_MM"));
    }

    [Fact]
    public void PlusUpgradeSpendsElementStonesAndShowsTheCritDamageDefault()
    {
        L.Elemental_Stone[1] = 100;
        host.Run("send Lobby toupgrade_mmr");
        Assert.Equal(DataBaseScript.instance.Default_Cri_Dam() + "% + [FF9933]0%", Label("UPGRADE_Label_CRI_DAM"));
        host.Run("click Btn_Upgrade_Mergemon_1/UI_ACTIVE/Btn_Upgrade");

        Assert.Equal(1, gd.MergeMon_Plus_1[12]);
        Assert.Equal(100 - DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(0), gd.Stone_Elemental[1]);
    }

    [Fact]
    public void EvolveChargesCopiesSoulStonesAndGold()
    {
        gd.MergeMon_Have[12] = 1;
        // Soul stones are set on both the lobby and the save. Evolving to grade 2 takes the single
        // copy, 100 of the 150 soul stones and 10000 of the 20000 gold.
        L.SOULSTONE = gd.SoulStone = 150;
        L.GOLD = 20000;
        host.Run("send Lobby select_mergemon_top 3");
        host.Run("send Lobby toevolve");

        Assert.Equal(2, gd.MergeMon_Grade[12]);
        Assert.Equal(new[] { 0.0, 50, 10000 }, new[] { gd.MergeMon_Have[12], gd.SoulStone, gd.Gold });
        Assert.Contains("UI_Get_Mergemon_With_Evol(Clone)", output.ToString());
    }

    // A star's maximum level hides the level-up, and no evolution goes past the last star.
    [Fact]
    public void MaximumsStopLevelUpAndEvolution()
    {
        // At the grade-1 maximum level the max button replaces the level-up button; grade 2 raises
        // the cap and brings the level-up back.
        gd.MergeMon_Lv[12] = DataBaseScript.instance.MAX_Lv_Mergemon_Rare(1);
        host.Run("send Lobby Select_Bot 0");
        Assert.True(Shown("SELECTED_BTN_MAXLV") && !Shown("SELECTED_BTN_LVUP"));
        gd.MergeMon_Grade[12] = 2;
        host.Run("send Lobby Select_Bot 0");
        Assert.True(Shown("SELECTED_BTN_LVUP"));

        // Grade 5 with plenty of copies and 1e9 of each currency leaves only the star limit to
        // refuse the evolution.
        gd.MergeMon_Grade[12] = 5;
        gd.MergeMon_Have[12] = 99;
        L.SOULSTONE = gd.SoulStone = L.GOLD = 1e9;
        host.Run("send Lobby toevolve");
        Assert.Equal(5, gd.MergeMon_Grade[12]);
    }

    [Fact]
    public void LockAndUnlockTheMonster()
    {
        host.Run("send Lobby tolock_mergemon");
        Assert.True(gd.MergeMon_Lock[12]);
        Assert.True(Shown("SELECTED_BTN_TOUNLOCK"));
        host.Run("send Lobby tounlock_mergemon");
        Assert.False(gd.MergeMon_Lock[12]);
        Assert.True(Shown("SELECTED_BTN_TOLOCK"));
    }

    [Fact]
    public void BagHandsOutAFieldMonsterAndARareEgg()
    {
        gd.MergeMon_Bool[2] = true;
        gd.MergeMon_Warehouse[2] = 1;
        gd.Rare_Egg[1] = 1;
        // Sums the copies plus the owned flags over monsters 12 to 17, so hatching one rare egg
        // raises the total by exactly one.
        Func<int> fire = () => Enumerable.Range(12, 6).Sum(i => gd.MergeMon_Have[i] + (gd.MergeMon_Bool[i] ? 1 : 0));
        int before = fire();
        host.Run("send Lobby select_mergemon_top 5");
        host.Run("click Btn_Warehouse_MM_Normal_2/Btn_Get");
        Assert.Equal(0, gd.MergeMon_Warehouse[2]);
        Assert.Contains(EngineHost.Objects, g => g.GetComponent<M_Merge>()?.Tier == 2);

        host.Run("send Lobby select_mergemon_warehouse 1");
        host.Run("click Btn_Warehouse_MM_Rare_1/Btn_Get");
        Assert.Equal(0, gd.Rare_Egg[1]);
        Assert.Equal(before + 1, fire());
        Assert.Contains("UI_Get_Mergemon_With_Egg(Clone)", output.ToString());
    }

    [Fact]
    public void FullFieldKeepsTheBagMonster()
    {
        gd.MergeMon_Bool[1] = true;
        // The field holds 15, so of 16 takes the last is refused: one copy stays in the bag and
        // the no-room message shows.
        gd.MergeMon_Warehouse[1] = 16;
        for (int i = 0; i < 16; i++) host.Run("send Lobby towarehouse_get 1");

        Assert.Equal(1, gd.MergeMon_Warehouse[1]);
        Assert.Equal(0, L.State_All);
        Assert.Contains(DataTableManager.Instance.GetLanguageData(215), Label("Label_Infor_up"));
    }

    [Fact]
    public void MaterialTierLevelUpSpendsGold()
    {
        gd.MergeMon_Bool[2] = true;
        L.GOLD = 1000;
        host.Run("send Lobby select_mergemon_top 0");
        host.Run("click Btn_Lvup_MM_Normal_2/Btn_Upgrade");

        Assert.Equal(1, gd.MergeMon_Lv[2]);
        Assert.Equal(1000 - DataBaseScript.instance.Get_Price_Lvup_Mergemon_Normal(0), gd.Gold);
    }

    [Fact]
    public void ChosenRuneReplacesTheWornOneAndShowsInItsPopup()
    {
        // Equipping from slot 20 puts that rune on the leader at level 0 and empties slot 20. Slot
        // 1 is left alone, and rune 7 is not returned to the inventory.
        gd.Inven_Rune_Index_Type_1[20] = 1;
        Runes();
        host.Run("click BTN_Rune_Inven_120");
        host.Run("click BTN_Selected_Rune_EQUIP");
        Assert.Equal((1, 0, 1, 0), (gd.Mergemon_Rune_Equiped_1[12], gd.Mergemon_Rune_Equiped_Lv_1[12], gd.Inven_Rune_Index_Type_1[1], gd.Inven_Rune_Index_Type_1[20]));
        Assert.DoesNotContain(7, gd.Inven_Rune_Index_Type_1);

        host.Run("send Lobby select_rune_popup 1");
        Assert.True(Shown("UI_INVEN_RUNE_POPUP[1]"));
        Assert.Equal("95%", Label("Label_Selected_Rune_Upgrade_Persent"));
    }

    // Under a comma-decimal locale the tables read as written: worn rune 7 at level 2 gives 6 + 2 * 1.25.
    [Fact]
    public void WornRuneShowsItsTableValueUnderACommaDecimalLocale()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The scene restart and the table load run under de-DE, which uses a comma as the decimal
        // separator. The finally block restores the culture for the tests that follow.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Scenes.Restart();
            host.Run("wait 0.1");
            host.Run("send UI_Tuto_Popup DesThis");
            host.Run("send Lobby Select_Bot 0");
            Runes();
            Assert.Equal("+8%", Label("Label_Selected_Rune_Value"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void RuneUpgradeSpendsGoldAndSucceedsByItsChance()
    {
        Runes();
        int chance = DataBaseScript.instance.Get_Rune_Upgrade_Persent(2, 2);
        // Reseeds the engine's generator and returns its first draw from 0 to 99, so the test can
        // search for seeds that fail or pass against the chance.
        Func<int, int> draw = s => { UnityEngine.Random.InitState(s); return UnityEngine.Random.Range(0, 100); };
        L.GOLD = 10000;
        // The first seed draws at or above the chance and the second below it. In that order they
        // give one failed and one successful upgrade, so the level goes from 2 to 3 once while
        // gold is paid twice.
        foreach (int seed in new[] { Enumerable.Range(0, 99).First(s => draw(s) >= chance), Enumerable.Range(0, 99).First(s => draw(s) < chance) })
        {
            UnityEngine.Random.InitState(seed);
            host.Run("send Lobby toupgrade_rune");
        }

        Assert.Equal(3, gd.Mergemon_Rune_Equiped_Lv_1[12]);
        Assert.Equal(10000 - 2 * DataBaseScript.instance.Get_Price_Upgrade_Rune(2, 2), gd.Gold);
    }

    [Fact]
    public void RuneLockUnequipForGemsAndSellForGold()
    {
        Runes();
        L.GEM = 100;
        host.Run("send Lobby tolock_rune");
        Assert.True(gd.Mergemon_Rune_Equiped_Locked_1[12]);
        host.Run("send Lobby tounlock_rune");
        host.Run("send Lobby tounequip_rune");
        // After unequipping, slot 1 holds rune 7 at level 2, slot 2 holds rune 1, and the gems
        // drop by the level-2 unequip price.
        Assert.Equal((0, 7, 2, 1), (gd.Mergemon_Rune_Equiped_1[12], gd.Inven_Rune_Index_Type_1[1], gd.Inven_Rune_Lv_Type_1[1], gd.Inven_Rune_Index_Type_1[2]));
        Assert.Equal(100 - DataBaseScript.instance.Get_Price_Unequip_Rune(2), gd.Gem);

        host.Run("click BTN_Rune_Inven_101");
        Assert.True(Shown("BTN_Selected_Rune_SELL"));
        host.Run("send Lobby tosell_rune");
        // Selling rune 7 from slot 1 leaves 0, 1, 0: rune 1 now sits in slot 1 and slot 2 is
        // empty. The gold received is the level-2 sell price.
        Assert.Equal(new[] { 0, 1, 0 }, gd.Inven_Rune_Index_Type_1.Take(3));
        Assert.Equal(DataBaseScript.instance.Get_Price_Sell_Rune(2, 2), gd.Gold);
    }

    [Fact]
    public void FullRuneInventoryKeepsTheWornRune()
    {
        Runes();
        L.GEM = 100;
        // Fills every slot from 1 up, so the unequip has no room and is refused without charging
        // gems.
        for (int i = 1; i < gd.Inven_Rune_Index_Type_1.Length; i++) gd.Inven_Rune_Index_Type_1[i] = 1;
        host.Run("send Lobby tounequip_rune");

        Assert.Equal(7, gd.Mergemon_Rune_Equiped_1[12]);
        Assert.Equal(100, L.GEM);
        Assert.Contains(DataTableManager.Instance.GetLanguageData(215), Label("Label_Infor_up"));
    }

    // With no gold, gems, stones, soul stones or copies, each paid action leaves the save as it was.
    [Theory]
    [InlineData("send Lobby tolvup_mm")]
    [InlineData("send Lobby tolvup_mm_normal 1")]
    [InlineData("send Lobby upgrade_plus 1")]
    [InlineData("send Lobby toevolve")]
    [InlineData("send Lobby toupgrade_rune")]
    [InlineData("send Lobby tounequip_rune")]
    public void ShortOfMoneyNothingChanges(string command)
    {
        gd.MergeMon_Bool[1] = true;
        Runes();
        // IncludeFields makes the serializer capture GameData's public fields, so comparing the
        // two strings compares the whole save.
        var json = new JsonSerializerOptions { IncludeFields = true };
        string before = JsonSerializer.Serialize(gd, json);

        host.Run(command);

        Assert.Equal(before, JsonSerializer.Serialize(gd, json));
        Assert.Equal((0.0, 0, 0.0), (L.GOLD, L.GEM, L.Elemental_Stone[1]));
    }
}
