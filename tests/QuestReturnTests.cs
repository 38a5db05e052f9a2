/*
 * Drives the quest menu and the return panel by sending commands and clicks to the host, then
 * checks the saved values in gd, the lobby fields on L, and which badges or buttons are shown.
 * Each test starts from the "questtest" setup given to the LobbyTest base and changes only the
 * values it needs. Each test ends by checking that EngineHost.ErrorCount still matches errors.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The quest menu and the return with its area choice, through the host's scene builders and commands.
public class QuestReturnTests : LobbyTest
{
    public QuestReturnTests() : base("questtest")
    {
    }

    /// <summary>
    /// Returns the first component of type T on any object the engine host holds, or null when none
    /// has one.
    /// </summary>
    static T Find<T>() where T : Component
    {
        return EngineHost.Objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    // Level 5 gives the leader (12), owned already: one more of it; level 10 a new monster (18).
    [Fact]
    public void LevelQuestsGiveTheirMonsterAndPutOutTheBadge()
    {
        // Sets both the lobby level and the saved level, so the level 5 and level 10 quests can be
        // claimed and the level badge is lit.
        L.LV = gd.playerLevel = 10;
        host.Run("send Lobby Select_Bot 5");
        host.Run("send Lobby select_quest_1_middle 0");
        Assert.True(Quest_Script.instance.Red_Icon_1_1_Level.activeSelf);

        host.Run("click Btn_Quest_Level_5/Reward_Yet");
        host.Run("send UI_Get_Mergemon DesThis");
        // Select_Bot 5 is sent again after the first popup is closed, before the level 10 claim.
        host.Run("send Lobby Select_Bot 5");
        host.Run("click Btn_Quest_Level_10/Reward_Yet");
        // While the popup from the second claim is open, UI_ACTIVE is false; after DesThis the
        // lobby is back at State_All 1 and State_UI 0 with UI_ACTIVE true.
        Assert.False(L.UI_ACTIVE);
        host.Run("send UI_Get_Mergemon DesThis");

        // Monster 12 was owned before, so its claim adds one copy to MergeMon_Have, while monster
        // 18 becomes owned at grade 1.
        Assert.Equal(1, gd.MergeMon_Have[12]);
        Assert.True(gd.MergeMon_Bool[18]);
        Assert.Equal(1, gd.MergeMon_Grade[18]);
        Assert.True(gd.Quest_LV_Quest_End_Level[5] && gd.Quest_LV_Quest_End_Level[10]);
        Assert.False(Quest_Script.instance.Red_Icon_1_1_Level.activeSelf);
        Assert.Equal((1, 0, true), (L.State_All, L.State_UI, L.UI_ACTIVE));
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void MergeQuestPutsTheTierBelowOnTheField()
    {
        // Owning monster 7 is what makes the merge quest claimable and lights its badge here.
        gd.MergeMon_Bool[7] = true;
        host.Run("send Lobby Select_Bot 5");
        Assert.True(Quest_Script.instance.Red_Icon_1_2_Merge.activeSelf);

        host.Run("click Btn_Quest_Merge_7/Reward_Yet");

        Assert.True(gd.Quest_LV_Quest_End_Build[7]);
        // After the claim exactly one field slot is filled, and it holds tier 6.
        Assert.Equal(6, Assert.Single(L.Index_MM_Normal, n => n != 0));
        Assert.False(Quest_Script.instance.Red_Icon_1_2_Merge.activeSelf);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    // Each claim raises the quest a level, which doubles the next target and adds to the reward.
    [Fact]
    public void NormalQuestPaysSoulStonesOrGemsAndTwiceWithAVideo()
    {
        // A Max_Stage[1] of 40 is what lets the normal quests on both tabs be claimed.
        gd.Max_Stage[1] = 40;
        host.Run("send Lobby Select_Bot 5");
        host.Run("send Lobby select_quest_top 2");
        host.Run("click UI_INVEN_QUEST[2]/Btn_Quest_Normal_1/Btn_Reward");
        host.Run("click UI_INVEN_QUEST[2]/Btn_Quest_Normal_1/Btn_Video");
        // The asserted totals are written as the reward claim plus the video claim.
        Assert.Equal(5 + 20, L.SOULSTONE);
        host.Run("send Lobby select_quest_top 1");
        host.Run("click UI_INVEN_QUEST[1]/Btn_Quest_Normal_1/Btn_Reward");
        host.Run("click UI_INVEN_QUEST[1]/Btn_Quest_Normal_1/Btn_Video");
        Assert.Equal(15 + 40, L.GEM);
        Assert.Equal(4, gd.QuestLv_Normal[1]);
        Assert.False(Quest_Script.instance.Red_Icon_3_Normal.activeSelf);

        // A further reward click on the same quest leaves gems at 55, so it pays nothing.
        host.Run("click UI_INVEN_QUEST[1]/Btn_Quest_Normal_1/Btn_Reward");
        Assert.Equal(55, L.GEM);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void RepeatQuestPaysGemsTwiceWithAVideoAndTakesItsTarget()
    {
        // The two reward claims together take 20 from the clear count (25 down to 5) and, with the
        // video between them, bring gems to 30, while QuestLv_Normal[7] stays 0.
        gd.Infor_Clear_Number = 25;
        host.Run("send Lobby Select_Bot 5");
        host.Run("send Lobby select_quest_top 3");
        host.Run("click Btn_Quest_7/Btn_Reward");
        host.Run("click Btn_Quest_7/Btn_Video");
        host.Run("click Btn_Quest_7/Btn_Reward");

        Assert.Equal(10 + 20, L.GEM);
        Assert.Equal(5, gd.Infor_Clear_Number);
        Assert.Equal(0, gd.QuestLv_Normal[7]);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void ReturnRewardIsShownFromTheMinimumStage()
    {
        Lobby_Return_Data shown = Find<Lobby_Return_Data>();
        // Below the minimum return stage, the panel shows the locked button and an empty gold
        // label.
        host.Run("send Lobby Select_Bot 9");
        Assert.True(shown.BTN_LOCKED.activeSelf);
        Assert.Equal("", shown.Label_Gold.text);

        GameScript_Lobby_Battle.instance.NowStage = DataBaseScript.instance.Get_Minium_Return_Stage();
        // Switching to tab 0 and back to 9 redraws the panel with the new stage.
        host.Run("send Lobby Select_Bot 0");
        host.Run("send Lobby Select_Bot 9");
        Assert.True(shown.BTN_RETURN.activeSelf);
        Assert.Equal("+30K", shown.Label_Gold.text);
        Assert.Equal("+3", shown.Label_Ele_Stone[1].text);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void ReturnPaysKeepsTheBestStageAndLeadsToTheChosenArea()
    {
        GameScript_Lobby_Battle.instance.NowStage = 35;
        // A plain return from stage 35 opens the area choice, since a Select_Map_Script now
        // exists, and has already paid 35000 gold and 3 stones of element 1, with 35 kept as the
        // best stage.
        host.Run("send Lobby togo_Return");
        Assert.NotNull(Find<Select_Map_Script>());
        Assert.Equal(35000, gd.Gold);
        Assert.Equal(3, gd.Stone_Elemental[1]);
        Assert.Equal(35, gd.Max_Stage[1]);

        host.Run("click Btn_Area_2");
        // The short wait lets the area choice finish before the save file and the battle are read.
        host.Run("wait 0.1");

        // The saved game names area 2, and the battle restarts at stage 1 with the level and label
        // of area 2's first stage.
        Assert.Contains("\"NOW_STAGE_ELEMENTAL\":2", File.ReadAllText(Path.Combine(Application.persistentDataPath, "gamedata.json")));
        GameScript_Lobby_Battle battle = GameScript_Lobby_Battle.instance;
        Assert.Equal(1, battle.NowStage);
        Assert.Equal(DataTableManager.Instance.refStage_2[1].STAGE_LV, battle.LV_MM);
        Assert.Equal(DataBaseScript.instance.Get_String_Area_Name(2) + " 1", L.Label_Stage.text);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void DoubleReturnNeedsItsGems()
    {
        GameScript_Lobby_Battle.instance.NowStage = 40;
        L.GEM = 99;
        // With 99 gems the double return does nothing: the same battle script is still found and
        // no gold is paid.
        host.Run("send Lobby togo_Return_2x");
        Assert.Same(GameScript_Lobby_Battle.instance, Find<GameScript_Lobby_Battle>());
        Assert.Equal(0, L.GOLD);

        L.GEM = 150;
        host.Run("send Lobby togo_Return_2x");
        // With 150 gems it costs 100, pays 80000 gold and 8 stones from stage 40, and sets the
        // saved stage back to 1.
        Assert.Equal(50, gd.Gem);
        Assert.Equal(80000, gd.Gold);
        Assert.Equal(8, gd.Stone_Elemental[1]);
        Assert.Equal(1, gd.Now_Stage);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }
}
