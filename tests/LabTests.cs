/*
 * Tests the lab menu's upgrade lines and skills, and the lobby battle's trainer skills, monster
 * skills and rush, each on a fresh lobby. Purchases set a currency on the lobby, click a named
 * button, and then check the save, the derived maxima and the labels; refusals check that nothing
 * moved. Battle tests first wait for the lobby battle to begin, then push skill timers or gauges
 * straight to their thresholds. The error count is checked once, in Dispose, so that check covers
 * every test here.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The lab menu (State_UI 1) and the lobby battle's skills and rush, through the host's scene builders and commands.
public class LabTests : LobbyTest
{
    /// <summary>
    /// Read again on every use rather than cached, so it follows whichever battle instance is
    /// current.
    /// </summary>
    static GameScript_Lobby_Battle LB => GameScript_Lobby_Battle.instance;

    public LabTests() : base("labtest")
    {
    }

    /// <summary>
    /// Asserting here makes a test fail if it logged an engine error, even when its own asserts
    /// pass. It runs before the base class restores the data folder.
    /// </summary>
    public override void Dispose()
    {
        Assert.Equal(errors, EngineHost.ErrorCount);
        base.Dispose();
    }

    /// <summary>
    /// Counts spawned copies by the "(Clone)" suffix that instantiation adds, so an object named
    /// exactly name is not counted.
    /// </summary>
    static int Count(string name)
    {
        return EngineHost.Objects.Count(g => g.name == name + "(Clone)");
    }

    /// <summary>
    /// Opens bottom-bar menu 1 and then the given top tab; as the tests use them, 0 is the ruby
    /// lab, 1 the training book, 2 the skills and 3 the gem lab.
    /// </summary>
    void Lab(int tab)
    {
        host.Run("send Lobby Select_Bot 1");
        host.Run("send Lobby select_trainer_top " + tab);
    }

    /// <summary>
    /// Polls in half-second steps for at most 20 tries, so about 10 seconds of game time, and fails
    /// if the battle still has not begun.
    /// </summary>
    void Until_Battle()
    {
        for (int i = 0; i < 20 && !LB.InBattle; i++) host.Run("wait 0.5");
        Assert.True(LB.InBattle);
    }

    [Fact]
    public void RubyLabLineRaisesTheEggsHeld()
    {
        Lab(0);
        L.RUBY = 100;
        host.Run("click Btn_Upgrade_Lab_1_0/Btn_Upgrade");

        Assert.Equal(1, gd.Lab_Upgrade_Lv[0]);
        Assert.Equal(0, gd.Ruby);
        Assert.Equal(6, DataStreamManager.instance.MaxEgg);
        Assert.Equal("Lv.1", Label("Btn_Upgrade_Lab_1_0/Label_Lv"));
    }

    [Fact]
    public void TrainingBookTabUpgradesForGold()
    {
        Lab(1);
        Assert.True(Shown("UI_INVEN_TRAINER[1]"));
        Assert.False(Shown("UI_INVEN_TRAINER[0]"));
        L.GOLD = 1000;
        host.Run("click Btn_Upgrade_Lab_1_10/Btn_Upgrade");

        Assert.Equal(1, gd.Lab_Upgrade_Lv[10]);
        Assert.Equal(0, gd.Gold);
        Assert.Equal(1, DataBaseScript.instance.Training_Book_Damage_Per());
    }

    [Fact]
    public void GemLabLineRaisesTheRushTickets()
    {
        Lab(3);
        L.GEM = 50;
        host.Run("click Btn_Upgrade_Lab_2_20/Btn_Upgrade");
        host.Run("send Lobby select_trainer_rush 1");

        Assert.Equal(1, gd.Lab_Upgrade_Lv[20]);
        Assert.Equal(0, gd.Gem);
        Assert.Equal(2, DataStreamManager.instance.Max_FASTMOVE_Ticket);
        Assert.Equal("2", Label("Btn_Frame_Rush_0/Label_Max"));
    }

    [Fact]
    public void LearnedSkillShowsItsButtonAndLevelsUp()
    {
        Lab(2);
        L.RUBY = 600;
        host.Run("click Btn_Skill_Lab_1/Btn_Learn");
        Assert.True(gd.Skill_Bool[1]);
        Assert.True(Shown("BTN_TRAINER_SKILL[1]"));
        Assert.False(Shown("Btn_Skill_Lab_1/Btn_Learn"));

        host.Run("click Btn_Skill_Lab_1/Btn_Upgrade");
        Assert.Equal(1, gd.Skill_Lv[1]);
        Assert.Equal(0, gd.Ruby);
        Assert.Equal(11, L.Trainer_Skill_Val[1]);
    }

    // Short of money, a line at its maximum, a line whose prerequisite is not met: the click changes nothing.
    [Fact]
    public void ShortMaxedOrLockedLinesChangeNothing()
    {
        gd.Lab_Upgrade_Lv[3] = 5;
        Lab(0);
        host.Run("click Btn_Upgrade_Lab_1_0/Btn_Upgrade");
        host.Run("click Btn_Upgrade_Lab_1_3/Btn_Upgrade");
        host.Run("send Lobby select_trainer_top 1");
        host.Run("click Btn_Upgrade_Lab_1_10/Btn_Upgrade");
        host.Run("send Lobby select_trainer_top 3");
        host.Run("click Btn_Upgrade_Lab_2_20/Btn_Upgrade");
        host.Run("send Lobby select_trainer_top 2");
        host.Run("click Btn_Skill_Lab_1/Btn_Learn");
        L.RUBY = 10000;
        host.Run("click Btn_Skill_Lab_2/Btn_Learn");
        Assert.True(Shown("Btn_Skill_Lab_2/Btn_Locked"));
        host.Run("send Lobby select_trainer_top 0");
        host.Run("click Btn_Upgrade_Lab_1_3/Btn_Upgrade");
        Assert.True(Shown("Btn_Upgrade_Lab_1_3/Btn_Max"));
        host.Run("send Lobby select_trainer_lab 2");
        host.Run("click Btn_Upgrade_Lab_3_40/Btn_Upgrade");

        Assert.Equal(new[] { 0, 5, 0, 0, 0 }, new[] { 0, 3, 40, 10, 20 }.Select(i => gd.Lab_Upgrade_Lv[i]));
        Assert.False(gd.Skill_Bool[1] || gd.Skill_Bool[2]);
        Assert.True(Shown("Btn_Upgrade_Lab_3_40/Btn_Locked"));
        Assert.Equal(10000, L.RUBY);
    }

    [Fact]
    public void TrainerSkillHoldsTheEnemiesThenCoolsDown()
    {
        Until_Battle();
        host.Run("wait 2");
        // With the cooldown stream at 40 the first cast goes out. The second cast, sent once the
        // skill has landed, must spawn no new ball.
        L.Coldtime_Skill_Stream[2] = 40;
        host.Run("send Lobby touse_skill 2");
        host.Run("wait 0.5");
        Assert.Equal(1, Count("Trainer_Skill_Ball_2"));
        host.Run("wait 1.2");

        Assert.Equal(1, Count("Trainer_Skill_2"));
        Assert.Contains(GameObject.FindGameObjectsWithTag("ENEMYMM"), e => e.GetComponent<Player_Mergemon>().OB_CONDITION[1].activeSelf);
        host.Run("send Lobby touse_skill 2");
        host.Run("wait 0.6");
        Assert.Equal(0, Count("Trainer_Skill_Ball_2"));
    }

    [Fact]
    public void AutoSkillFiresOnlyWhenPaidForAndSwitchedOn()
    {
        gd.Skill_Bool[1] = true;
        // The skill is owned and charged and AUTOSKILL is on, yet nothing fires. Purchase flag 4
        // with AUTOSKILL at 0 still fires nothing. Only the BTN_AUTOSKILL click that follows makes
        // the skill fire.
        L.Coldtime_Skill_Stream[1] = 60;
        PlayerPrefs.SetInt("AUTOSKILL", 1);
        Until_Battle();
        host.Run("wait 0.6");
        Assert.Equal(0, Count("Trainer_Skill_1"));

        PlayerPrefs.SetInt("AUTOSKILL", 0);
        gd.INAPP[4] = 1;
        Shop_Script.instance.Check_AutoSkill();
        host.Run("wait 0.6");
        Assert.Equal(0, Count("Trainer_Skill_1"));
        host.Run("click BTN_AUTOSKILL");
        host.Run("wait 0.6");
        Assert.Equal(1, Count("Trainer_Skill_1"));
    }

    [Fact]
    public void FullBarLetsTheButtonOrATapUseTheMonsterSkill()
    {
        Until_Battle();
        Player_Mergemon m = LB.INS_OB_IN_PLAYERMM_RARE_Compo[0];
        host.Run("send Lobby_Battle to_mm_skill 0");
        Assert.Equal(0, Count("Bim_Player_Skill"));

        // Filling the stream up to the percent threshold readies the skill. Using it from the
        // button empties the stream to 0, and a tap on the monster does the same.
        m.SKILL_P_STREAM = m.SKILL_P_PERSENT;
        host.Run("wait 0.1");
        host.Run("send Lobby_Battle to_mm_skill 0");
        Assert.Equal(1, Count("Bim_Player_Skill"));
        Assert.Equal(0, m.SKILL_P_STREAM);

        host.Run("wait 0.2");
        m.SKILL_P_STREAM = m.SKILL_P_PERSENT;
        Vector3 p = m.transform.position;
        host.Run(FormattableString.Invariant($"tap {p.x} {p.y}"));
        Assert.Equal(0, m.SKILL_P_STREAM);
    }

    [Fact]
    public void RushMovesAheadAndComesBackToTheLobby()
    {
        Until_Battle();
        L.Ticket_FastMove = 1;
        host.Run("send Lobby_Battle Move_Skill");
        Assert.Equal(DataTableManager.Instance.GetLanguageData(581), Label("Label_Infor_up"));
        Assert.Equal(1, L.Ticket_FastMove);

        gd.Max_Stage[1] = 4;                                                 // a rush stops at the best stage
        // Keeps the current lobby instance so the test can show later that the rush's return
        // brought in a new one.
        GameScript_Lobby_RENVATEC before = L;
        host.Run("send Lobby_Battle Move_Skill");
        int stage = L.NOW_STAGE;
        // State_All 6 is the rush in progress. The 7.1-second wait covers the rush until the lobby
        // comes back in State_All 0 at the same stage.
        Assert.Equal(6, L.State_All);
        Assert.Equal(4, stage);
        Assert.Equal(0, gd.Ticket_FastMove);
        Assert.True(Shown("OB_BIRD"));
        host.Run("wait 7.1");

        Assert.NotSame(before, L);
        Assert.Equal(stage, L.NOW_STAGE);
        Assert.Equal(0, L.State_All);
    }

    [Fact]
    public void RushDisplayKeepsGoingAfterTheBattleMenu()
    {
        host.Run("send Lobby Select_Bot 8");
        host.Run("send Lobby CloseUI");
        // Opens and closes the battle menu first, then requires the rush bar to keep filling over
        // one second.
        float fill = L.Sprite_Bar_FastMove.fillAmount;
        host.Run("wait 1");

        Assert.True(L.Sprite_Bar_FastMove.fillAmount > fill);
    }
}
