/*
 * These tests drive the running game through text commands to the host ("wait", "send", "click",
 * "tap", "esc", "restart"), poll with Until until a state is reached, and then check saved data,
 * UI labels, log output and the files the game writes. Start prepares and saves a game before
 * restarting the scenes, so every test begins from that save. Each test ends by checking that the
 * engine error count has not grown since the baseline Start records.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The lobby's stage battle, the battle menu and the adventure scene, through the host's scene builders.
public class BattleTests : LobbyTest
{
    /// <summary>
    /// Read again on every use, so after a restart or an exit it gives the current adventure
    /// instance, or null when none was entered, as the refusal test expects.
    /// </summary>
    static GameScript_Adv_RENVATEC adv => GameScript_Adv_RENVATEC.instance;

    public BattleTests() : base("battletest")
    {
    }

    // A saved game of level 8 with full tickets and its team monster (12) at level lv, started anew.
    void Start(int lv, Action<GameData> more = null)
    {
        gd.playerLevel = 8;
        gd.Ticket = new[] { 5, 5, 5, 5 };
        gd.Ticket_Tower = 3;
        gd.MergeMon_Lv[12] = lv;
        more?.Invoke(gd);
        // The save must come before Scenes.Restart, because the restarted scenes load from the
        // saved data; changes made after it would be lost.
        Singleton<DataManager>.Instance.SaveData();
        Scenes.Restart();
        host.Run("wait 0.1");
        // The baseline is taken after the first 0.1 s wait, so errors logged while the scenes
        // start up are not counted against the test.
        errors = EngineHost.ErrorCount;
    }

    /// <summary>
    /// Gives the raw file text, so a test can compare a save file before and after a fight.
    /// </summary>
    static string Data(string file) => File.ReadAllText(Path.Combine(Application.persistentDataPath, file));

    void Until(Func<bool> done, float seconds = 30)
    {
        // With the default of 30 this runs at most 60 "wait 0.5" commands. A condition that never
        // comes true fails the final assert instead of looping forever.
        for (float t = 0; t < seconds && !done(); t += 0.5f) host.Run("wait 0.5");
        Assert.True(done());
    }

    // Into the adventure by a button of a battle menu tab, until the wave is out.
    void Enter(int tab, string button)
    {
        host.Run("send Lobby Select_Bot 8");
        host.Run("send Lobby select_battle_top " + tab);
        host.Run("click " + button);
        // State_UI 0 together with InBattle marks a fight under way with no menu or result screen
        // open.
        Until(() => adv != null && adv.State_UI == 0 && GameScript_Adv_Battle.instance.InBattle);
    }

    [Fact]
    public void LobbyWaveWithStrongTeamClearsPaysExperienceAndMovesOn()
    {
        // A level 150 team monster with player level 0, so a single clear must raise the level to
        // 1 and show the level-up popup.
        Start(150, g => g.playerLevel = 0);
        double gold = L.GOLD;

        Until(() => L.NOW_STAGE == 2);

        Assert.Equal(1, L.LV);
        Assert.Contains("+ UI_LV_Up(Clone)", output.ToString());
        Assert.Contains("STAGE CLEAR", output.ToString());
        Assert.True(L.GOLD > gold);
        Assert.Equal(2, gd.Max_Stage[1]);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void LobbyWaveAgainstOverwhelmingEnemyFailsAndGoesBack()
    {
        // With the team monster at level 0 and stage 215, the failure is expected to move the
        // stage back to 211.
        Start(0, g => g.Now_Stage = 215);

        Until(() => L.NOW_STAGE == 211);

        Assert.Contains("STAGE FAIL", output.ToString());
        Assert.Equal(0, L.EXP);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void StagesAreRefusedWithoutTicketOrWithAFullRuneInventory()
    {
        // Tab 0 has no ticket, the tower has no ticket, and rune slots 1 to 20 of type 1 are
        // filled, so every tab and the tower should refuse entry.
        Start(0, g => { g.Ticket[0] = 0; g.Ticket_Tower = 0; for (int i = 1; i <= 20; i++) g.Inven_Rune_Index_Type_1[i] = 1; });
        host.Run("send Lobby Select_Bot 8");
        host.Run("click Btn_Adv_0_1/BTN_ENTER");
        host.Run("send Lobby togo_tower");
        for (int tab = 1; tab <= 2; tab++)
        {
            // The label is cleared first, so Contains cannot pass on text left over from the tab
            // before.
            UIEF_W_Script.instance.Label_Infor_up.text = "";
            host.Run("send Lobby Select_Bot 8");
            host.Run("send Lobby select_battle_top " + tab);
            host.Run("click Btn_Adv_" + tab + "_1/BTN_ENTER");
            Assert.Contains(DataTableManager.Instance.GetLanguageData(215), UIEF_W_Script.instance.Label_Infor_up.text);
        }

        Assert.Null(adv);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void ExploreClearPaysSavesAndSpendsItsTicket()
    {
        Start(150);
        Enter(0, "Btn_Adv_0_1/BTN_ENTER");
        GameScript_Adv_Battle battle = GameScript_Adv_Battle.instance;
        adv.Taming_Bool = true;
        adv.Taming_Index = 13;
        // The expected totals are taken before the clear: saved gold plus both map gold rewards,
        // and saved ruby plus the map ruby.
        double gold = gd.Gold + battle.GET_MAP_GOLD + battle.GET_MAP_GOLD_PLUS, ruby = gd.Ruby + battle.GET_MAP_RUBY;
        Until(() => adv.State_UI == 10);
        host.Run("send Adventure togo_taming");
        // Giving up the offered taming is why monster 13 must stay untamed below.
        host.Run("send Adventure togiveup_taming");
        host.Run("send Adventure toexit");
        // The restart rebuilds the lobby, so the ticket label is read fresh from the saved state;
        // one ticket was spent, 5 → 4.
        Scenes.Restart();
        host.Run("send Lobby Select_Bot 8");
        string label = L.Label_Ticket[0].text;
        host.Run("wait 1");

        Assert.Equal(new double[] { gold, ruby, 1, 4 }, new double[] { gd.Gold, gd.Ruby, gd.Max_Mode_Clear[0], gd.Ticket[0] });
        Assert.False(gd.MergeMon_Bool[13]);
        Assert.Contains("board_7\t1", Data("playgames_scores.txt"));
        // "4 / 5 (29:" is a running countdown, and after one more second the label is expected to
        // differ.
        Assert.StartsWith("4 / 5 (29:", label);
        Assert.NotEqual(label, L.Label_Ticket[0].text);
        // With 0.5 s left on the countdown, one second of waiting should refill the ticket to 5 /
        // 5.
        DataStreamManager.instance.Time_TICKET_T[0] = 0.5f;
        host.Run("wait 1");
        Assert.StartsWith("5 / 5", L.Label_Ticket[0].text);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    // The fight starts while the wave is still coming out; felling the first ones clears nothing.
    [Fact]
    public void ExploreStageClearsOnlyOnceItsWholeWaveAndBossAreDown()
    {
        Start(150);
        Enter(0, "Btn_Adv_0_1/BTN_ENTER");
        GameScript_Adv_Battle battle = GameScript_Adv_Battle.instance;
        // Fewer than 5 enemies are out when the fight starts, so the wave is still spawning.
        Assert.True(battle.MAX_OUT_ENEMY < 5);
        // ToArray fixes the list before any message is sent, since the damage may destroy the
        // enemies while they are being enumerated.
        foreach (Player_Mergemon m in EngineHost.Objects.Select(g => g.GetComponent<Player_Mergemon>()).Where(m => m != null && m.Enemy).ToArray())
            m.gameObject.SendMessage("GetDam_Array_Magic", new float[] { 0, 1e6f, 0, 0, 0 });
        host.Run("wait 0.1");
        // Still 0: felling the first enemies did not end the stage.
        Assert.Equal(0, adv.State_UI);

        Until(() => adv.State_UI >= 9);
        // At the end all 5 enemies have come out and all 5 have died.
        Assert.Equal((5, 5), (battle.MAX_OUT_ENEMY, battle.NOW_DEATH_ENEMY));
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void GolemAndDragonStagesFightTheirBossesAndKeepTheRune()
    {
        Start(150);
        Enter(1, "Btn_Adv_1_1/BTN_ENTER");
        Until(() => GameObject.Find("Golem_1(Clone)") != null);
        // Forces a rune drop of index 31, which should land in type 2 inventory slot 1, while the
        // stage's ticket drops from 5 to 4.
        GameScript_Adv_Battle.instance.Bool_Get_Rune = true;
        GameScript_Adv_Battle.instance.GET_MAP_RUNE_INDEX = 31;
        Until(() => adv.State_UI == 9);
        Assert.Equal(new[] { 31, 4 }, new[] { gd.Inven_Rune_Index_Type_2[1], gd.Ticket[1] });

        host.Run("send Adventure toexit");
        Enter(2, "Btn_Adv_2_1/BTN_ENTER");
        Until(() => GameObject.Find("Ancient_1(Clone)") != null);
        Assert.Equal(2, adv.GAME_MODE);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void TowerFloorOfTheChosenDifficultyClearsOnce()
    {
        Start(150);
        host.Run("send Lobby Select_Bot 8");
        host.Run("send Lobby select_battle_top 4");
        host.Run("send Lobby select_battle_5_middle 1");
        // Moving right shows tower 2, which is locked; moving left goes back to the first floor
        // before entering.
        host.Run("send Lobby toright_tower");
        Assert.Equal("Tower 2", L.Label_Tower_Label.text);
        Assert.Equal(DataBaseScript.instance.Get_String_Difficult(1), L.Label_Tower_Difficult.text);
        Assert.True(L.OB_TOWER_BTN_LOCK.activeSelf);
        host.Run("send Lobby toleft_tower");
        host.Run("send Lobby togo_tower");
        Until(() => adv != null && adv.State_UI == 9);

        // Difficulty 1 records floor 1 in Max_Tower[1] and leaves Max_Tower[0] at 0. One crystal
        // of type 3 is gained and a tower ticket is spent, 3 → 2.
        Assert.Equal(new double[] { 4, 1, 0, 1, 2 }, new double[] { adv.GAME_MODE, gd.Max_Tower[1], gd.Max_Tower[0], gd.Cristal[3], gd.Ticket_Tower });
        Assert.Contains("board_10\t1", Data("playgames_scores.txt"));
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void TeamAndTrainerSkillsAreUsedByHandOnly()
    {
        Start(150, g => g.Skill_Bool[1] = true);
        Enter(0, "Btn_Adv_0_1/BTN_ENTER");
        Player_Mergemon mon = GameScript_Adv_Battle.instance.INS_OB_IN_PLAYERMM_RARE_Compo[0];
        // Refills the skill gauge, waits 0.1 s, runs the command and returns what is left. A
        // result of 0 means the command used the skill, and a full gauge means it did not.
        Func<string, int> used = s => { mon.SKILL_P_STREAM = mon.SKILL_P_PERSENT; host.Run("wait 0.1"); host.Run(s); return (int)mon.SKILL_P_STREAM; };
        Vector3 p = mon.transform.position;

        Assert.Equal(0, used("send Adventure_Battle to_mm_skill 0"));
        Assert.Equal(0, used(FormattableString.Invariant($"tap {p.x} {p.y}")));
        Assert.Contains("+ Bim_Player_Skill(Clone)", output.ToString());
        Assert.False(adv.BTN_AUTOSKILL.activeSelf);
        // The auto-skill button leaves the gauge full, so auto skill does not fire here.
        Assert.Equal((int)mon.SKILL_P_PERSENT, used("send Adventure BTN_SK_AUTO"));
        // A cooldown of 999 is expected to fall below 1 once trainer skill 1 has been used.
        adv.Coldtime_Skill_Stream[1] = 999;
        host.Run("wait 0.1");
        host.Run("send Adventure touse_skill 1");
        // The trainer skill's effect appears at the team monster's x and y with z set to 0.
        Assert.Contains(Host.Matches("POS_UP/UI_EFFECT"), g => g.transform.position == new Vector3(p.x, p.y, 0));
        host.Run("wait 0.6");
        Assert.Contains("+ Trainer_Skill_1(Clone)", output.ToString());
        Assert.True(adv.Coldtime_Skill_Stream[1] < 1);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void PauseStopsTheFightAndLeavingSpendsNothing()
    {
        Start(150);
        Enter(0, "Btn_Adv_0_1/BTN_ENTER");
        host.Run("esc");
        Vector3 p = GameScript_Adv_Battle.instance.INS_OB_IN_PLAYERMM_RARE[0].transform.position;
        host.Run("wait 1");
        // While paused, State_UI is 1, the time scale is 0 and the monster has not moved after a
        // second.
        Assert.Equal(new object[] { 1, 0f, p }, new object[] { adv.State_UI, Time.timeScale, GameScript_Adv_Battle.instance.INS_OB_IN_PLAYERMM_RARE[0].transform.position });
        host.Run("esc");
        Assert.Equal(new object[] { 0, 1f }, new object[] { adv.State_UI, Time.timeScale });
        host.Run("send Adventure topause");
        host.Run("send Adventure toexit");
        host.Run("wait 0.1");

        // Exiting from the pause restores the time scale to 1 and leaves ticket 0 at 5.
        Assert.Equal(new object[] { 1f, 5 }, new object[] { Time.timeScale, L.Ticket[0] });
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void LossSavesNothing()
    {
        Start(0);
        Enter(0, "Btn_Adv_0_1/BTN_ENTER");
        // This snapshot is taken after entering, so any save made on the loss would change the
        // file.
        string saved = Data("gamedata.json");
        Until(() => adv.State_UI == 8);

        Assert.True(adv.UI_OVER.activeSelf);
        Assert.Equal(saved, Data("gamedata.json"));
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    // A clear that finds monster 13 to tame, until the throw is asked.
    void Taming(Action<GameData> more)
    {
        Start(150, more);
        Enter(0, "Btn_Adv_0_1/BTN_ENTER");
        adv.Taming_Bool = true;
        adv.Taming_Index = 13;
        adv.Taming_Gem_Price = 10;
        // A catch chance of 100 and a gem price of 10 let the tests count on a catch and a known
        // gem cost.
        adv.Taming_Catch_Persent = 100;
        Until(() => adv.State_UI == 10);
        host.Run("send Adventure togo_taming");
    }

    [Fact]
    public void FreeThrowFromTheVideoTamesARareOfGradeOne()
    {
        Taming(null);
        // With no free throws left, the normal throw stops at State_UI 11, where the video button
        // should be offered.
        adv.Taming_Free_Chance_Now = 0;
        host.Run("send Adventure togo_taming_normal");
        Assert.Equal(11, adv.State_UI);
        adv.Check_UI_Taming();
        Assert.True(adv.BTN_VIDEO_PLUS_TAMING.activeSelf);
        host.Run("send Adventure ToVideo_Taming_Plus");
        host.Run("send Adventure togo_taming_normal");
        Until(() => adv.State_UI == 9);

        // The free throw granted by the video is used up again, 0 remaining, and the tamed monster
        // is of grade 1.
        Assert.Equal(new[] { 0, 1 }, new[] { adv.Taming_Free_Chance_Now, gd.MergeMon_Grade[13] });
        Assert.True(gd.MergeMon_Bool[13]);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void GemThrowSpendsTheGemsItChecks()
    {
        Taming(g => g.Gem = 15);
        host.Run("send Adventure togo_taming_gem");
        host.Run("send Adventure togo_taming_gem");
        Until(() => adv.State_UI == 9);

        // Two gem sends take only one price of 10, so 15 → 5.
        Assert.Equal(5, gd.Gem);
        Assert.True(gd.MergeMon_Bool[13]);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }
}

// Our team monster in the lobby fight takes the bonuses that the lab, the skins and the runes sell.
public class TeamBonusTests : LobbyTest
{
    /// <summary>
    /// Looked up anew on each use, so it follows the battle that each restart spawns.
    /// </summary>
    static GameScript_Lobby_Battle LB => GameScript_Lobby_Battle.instance;

    public TeamBonusTests() : base("bonustest")
    {
    }

    // The team monster's max HP once a new start has spawned it.
    float Hp()
    {
        // Restarts, waits, closes the tutorial popup, then waits for the battle for at most 20
        // half-second steps.
        foreach (string s in new[] { "restart", "wait 0.1", "send UI_Tuto_Popup DesThis" }) host.Run(s);
        for (int i = 0; i < 20 && !LB.InBattle; i++) host.Run("wait 0.5");
        return LB.INS_OB_IN_PLAYERMM_RARE_Compo[0].Hp_Max;
    }

    [Fact]
    public void TeamMonsterHpRisesByTheLabSkinAndRuneBonuses()
    {
        float hp = Hp();
        L.GOLD = 1000;
        foreach (string s in new[] { "Select_Bot 1", "select_trainer_top 1" }) host.Run("send Lobby " + s);
        host.Run("click Btn_Upgrade_Lab_1_11/Btn_Upgrade");
        host.Run("send Lobby Select_Bot 6");
        Assert.Equal("+1%", Label("Label_Added_Hp[0]"));
        // Compared to three decimal places against the first reading.
        Assert.Equal(hp * 1.01f, Hp(), 3);

        gd.Trainer_Bool[7] = true;
        foreach (string s in new[] { "send Lobby Select_Bot 2", "click BTN_Skin_Inven_7", "click BTN_OB_SKIN_SELECTED_EQUIP", "send Lobby Select_Bot 6" }) host.Run(s);
        Assert.Equal("+5%", Label("Label_Added_Hp[0]"));
        Assert.Equal(hp * 1.05f, Hp(), 3);

        gd.Inven_Rune_Index_Type_2[1] = 31;
        foreach (string s in new[] { "Select_Bot 0", "select_mergemon_top 4", "select_rune_top 1" }) host.Run("send Lobby " + s);
        host.Run("click BTN_Rune_Inven_201");
        host.Run("send Lobby toequip_rune");
        Assert.Equal("+3%", Label("Label_Selected_Rune_Value"));
        // Bonuses add up rather than multiply: 5% + 3% gives 1.08, while 1.05 × 1.03 = 1.0815
        // would fail.
        Assert.Equal(hp * 1.08f, Hp(), 3);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }
}
