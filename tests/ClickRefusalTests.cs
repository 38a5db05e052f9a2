/*
 * Drives a fresh lobby through menu commands to reach buttons that are locked or hidden, clicks
 * them, and checks that quest flags, upgrade levels, stones, gems and goal packs stay as they
 * were, that the host reports the locked click, and that no engine error was logged.
 */
using UnityEngine;
using Xunit;

// The clicks the game refuses by its locks and hidden pages, through the host's scene builders and commands.
public class ClickRefusalTests : LobbyTest
{
    public ClickRefusalTests() : base("refusaltest")
    {
    }

    /// <summary>
    /// Runs the commands in the order given, because each later command depends on the menu state
    /// the earlier ones leave.
    /// </summary>
    void Run(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }

    [Fact]
    public void LockedAndHiddenButtonsTakeNoClick()
    {
        // Level 30 is set on both the lobby and the save, so the level-35 quest reward is still
        // out of reach.
        L.LV = gd.playerLevel = 30;
        Run("send Lobby Select_Bot 5", "send Lobby select_quest_1_middle 0", "click Btn_Quest_Level_35/Reward_Yet",
            "send Lobby select_quest_1_middle 1", "click Btn_Quest_Merge_10/Reward_Yet");
        Assert.False(gd.Quest_LV_Quest_End_Level[35]);
        Assert.False(gd.Quest_LV_Quest_End_Build[10]);

        L.Elemental_Stone[1] = 100;
        Run("send Lobby Select_Bot 0", "send Lobby toupgrade_mmr", "click Btn_Upgrade_Mergemon_3/UI_ACTIVE/Btn_Upgrade");
        Assert.Equal(0, gd.MergeMon_Plus_3[12]);
        Assert.Equal(100, L.Elemental_Stone[1]);

        Run("send Lobby CloseUI", "click BTN_BUY_FREE_0[0]");
        Assert.Equal(0, L.GEM);

        Run("send Lobby Select_Bot 3", "send Lobby select_shop_top 2", "click Btn_MM_Shop_13/Btn_Buy");
        Assert.Contains("Btn_MM_Shop_13/Btn_Buy is locked", output.ToString());

        L.LV = gd.playerLevel = 5;
        gd.INAPP[7] = 1;
        Run("send Shop_Script Check_GoalPack_UI", "send Lobby select_shop_top 0", "send Lobby select_shop_gem 1", "click BTN_GOALPACK_GET[1]");
        Assert.False(gd.GOALPACK_END[1]);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }
}
