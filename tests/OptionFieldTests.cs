/*
 * Tests the options menu, the bottom bar, escape handling, pop-ups, ads, cloud save, coupons and
 * offer rewards on a fresh lobby. Console output is redirected for the life of each test, so
 * platform calls that print (opening URLs, showing ads, sign-in, save and load messages) can be
 * checked as text. The host's own log is checked through output. Start restarts the scenes the way
 * a new launch does, and Dispose restores the console and the ad result before asserting that no
 * engine error was logged.
 */
using System;
using System.IO;
using System.Linq;
using IgaworksUnityAOS;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The options and the lobby's bottom bar, pop-ups and outside callers,
// through the host's scene builders and commands.
public class OptionFieldTests : LobbyTest
{
    /// <summary>
    /// Captured when the test object is created so Dispose can put back whatever writer was in
    /// place.
    /// </summary>
    readonly TextWriter oldOut = Console.Out;
    readonly StringWriter console = new StringWriter();

    public OptionFieldTests() : base("optiontest")
    {
        // Runs after the base constructor, so the console lines printed during setup are not
        // captured.
        Console.SetOut(console);
    }

    public override void Dispose()
    {
        Console.SetOut(oldOut);
        // The ad result is static and one test sets it to Skipped, so it is put back to Finished
        // before any other test runs.
        Advertisement.result = ShowResult.Finished;
        Assert.Equal(errors, EngineHost.ErrorCount);
        base.Dispose();
    }

    /// <summary>
    /// Restarts the scenes and closes the tutorial popup that opens with them, repeating the base
    /// class's setup.
    /// </summary>
    void Start()
    {
        Scenes.Restart();
        host.Run("wait 0.1");
        host.Run("send UI_Tuto_Popup DesThis");
    }

    /// <summary>
    /// Returns null when nothing matches, which lets tests assert that an object is gone.
    /// </summary>
    static GameObject Ob(string name) => Host.Matches(name).FirstOrDefault();
    static string Sprite(string name) => Ob(name).GetComponent<UISprite>().spriteName;

    [Fact]
    public void LanguageReloadsTheLobbyInTheChosenLanguageOrEnglish()
    {
        Game_Option before = Game_Option.instance;
        // Choosing a language reloads the lobby, so a new Game_Option replaces the one kept
        // before, and the tutorial popup it reopens has to be closed again.
        host.Run("send Game_Option BTN_LANGUAGE 1");
        host.Run("send UI_Tuto_Popup DesThis");
        host.Run("send Game_Option tocommunity");

        Assert.NotSame(before, Game_Option.instance);
        Assert.True(Ob("Language_Selected[1]").activeSelf);
        Assert.False(Ob("Language_Selected[0]").activeSelf);
        Assert.Contains("OpenURL: https://example.com/community", console.ToString());
        Assert.Equal("불의 계곡 1", Ob("Label_Stage").GetComponent<UILabel>().text);
        host.Run("send Game_Option BTN_LANGUAGE 0");
        host.Run("send UI_Tuto_Popup DesThis");
        Assert.Equal("Fire Valley 1", Ob("Label_Stage").GetComponent<UILabel>().text);
        host.Run("send Game_Option BTN_LANGUAGE 2");
        host.Run("send UI_Tuto_Popup DesThis");
        Assert.Equal("Fire Valley 1", Ob("Label_Stage").GetComponent<UILabel>().text);
    }

    [Fact]
    public void SoundSwitchesAreHeardByMusicAndEffects()
    {
        // Turns music and effects off. After the restart the music must still be muted and no
        // effect playing, and turning effects back on plays the click sound.
        host.Run("send Game_Option Btn_BGM");
        host.Run("send Game_Option Btn_EFFECTSOUND");
        Assert.Contains("music: on -> off", output.ToString());
        Start();
        host.Run("send Lobby CloseUI");

        Assert.True(BGM_MANAGER.instance.thisaudio.mute);
        Assert.False(EffectManager.instance.GetComponent<AudioSource>().isPlaying);
        Assert.False(EffectManager_Click.instance.GetComponent<AudioSource>().isPlaying);
        host.Run("send Game_Option Btn_EFFECTSOUND");
        Assert.True(EffectManager_Click.instance.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("BTN_ON", Sprite("Sprite_OnOff_EffectSound"));
    }

    [Fact]
    public void EachToggleChangesWhatItsKeyGoverns()
    {
        // Hatches a tier-1 monster first; after the toggles and the restart, it must not be on the
        // battle side while monster 12 is.
        host.Run("click Ani_Egg");
        host.Run("send UI_Get_Mergemon DesThis");
        foreach (string t in new[] { "Btn_DT", "Btn_Effect2d", "Btn_GoldEf", "Btn_Notattack", "BTN_SK_AUTO", "toadsbanner" }) host.Run("send Game_Option " + t);
        host.Run("send Game_Option Btn_Fps 1");

        Assert.All(new[] { "Sprite_OnOff_DamageText", "Sprite_OnOff_Effect2d", "Sprite_OnOff_GoldEf", "Sprite_OnOff_NormalMM_Attack" }, s => Assert.Equal("BTN_OFF", Sprite(s)));
        Assert.Equal(Color.green, Ob("Sprite_AutoSkill").GetComponent<UISprite>().color);
        Assert.Equal(1, PlayerPrefs.GetInt("AUTOSKILL"));
        Assert.Equal(1, PlayerPrefs.GetInt("effect2d_on"));
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal("TYPE 2", Label("Label_Banner"));
        Assert.Contains("AdMob: smartBanner banner at TopCenter shown", console.ToString());
        double before = L.GOLD;
        // 1e9 damage in the second slot of the array kills the first enemy. With damage text off
        // no text appears, and within 1.1 seconds its dropped gold is collected for at least the
        // map's gold.
        GameObject.FindGameObjectsWithTag("ENEMYMM")[0].SendMessage("GetDam_Array", new float[] { 0, 1e9f, 0, 0, 0 });
        Assert.Null(Ob("DAMAGETEXT"));
        GameObject gold = EngineHost.Objects.Single(g => g.GetComponent<Item_Gold>() != null);
        host.Run("wait 1.1");
        Assert.True(gold == null && L.GOLD >= before + GameScript_Lobby_Battle.instance.GET_MAP_GOLD);

        Start();
        host.Run("wait 2");
        Assert.True(Ob("Player_Mergemon_12") && !Ob("Player_Mergemon_1"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        foreach (string link in new[] { "tofacebook", "toreview", "tocommunity", "tomoregames" }) host.Run("send Game_Option " + link);

        string opened = console.ToString();
        // Splitting gives one more piece than there are matches, so a count of 2 means two of the
        // four links opened that address.
        Assert.Equal(2, opened.Split("OpenURL: https://example.com/facebook").Length - 1);
        Assert.Contains("OpenURL: https://example.com/review", opened);
        Assert.Contains("OpenURL: https://example.com/moregames", opened);
    }

    [Fact]
    public void SignInAtStartSendsTheScoresTheBoardsShow()
    {
        host.Run("send Game_Option toleader");
        host.Run("send Game_Option toachieve");

        string shown = console.ToString();
        Assert.Contains("  board_0: " + (int)DataBaseScript.instance.Check_Now_Team_Power(), shown);
        Assert.Contains("  board_6: 0", shown);
        Assert.Contains("Play Games: achievements unlocked", shown);
    }

    [Fact]
    public void CloudSaveIsTakenBackByACloudLoadOnAFreshStart()
    {
        host.Run("click Ani_Egg");
        host.Run("send UI_Get_Mergemon DesThis");
        host.Run("send Game_Option to_s_save");
        // State_All 4 is the save prompt; tosave moves it to 3, and one frame later it returns to
        // 0.
        Assert.Equal(4, L.State_All);
        Game_Option.instance.gameObject.SendMessage("tosave");
        Assert.Equal(3, L.State_All);
        host.Frames(1);
        Assert.Equal(0, L.State_All);
        Assert.Contains("Data Save(Complete)", console.ToString());

        // Reset asks the engine to quit. The fresh start then shows monster 1 gone until the cloud
        // load brings it back as the only field monster.
        host.Run("send Game_Option toreset");
        Assert.True(EngineHost.QuitRequested);
        Start();
        Assert.False(gd.MergeMon_Bool[1]);
        host.Run("send Game_Option to_s_load");
        Assert.Equal(5, L.State_All);
        host.Run("send Game_Option tox");
        Assert.Equal(0, L.State_All);
        host.Run("send Game_Option toload");
        host.Run("wait 0.2");

        Assert.True(gd.MergeMon_Bool[1]);
        Assert.Single(EngineHost.Objects, g => g.GetComponent<M_Merge>() != null);
        Assert.Contains("Data Load(Complete)", console.ToString());
    }

    [Fact]
    public void CloudLoadWithoutASaveOnlyTellsSo()
    {
        Game_Option before = Game_Option.instance;
        host.Run("send Game_Option toload");
        host.Run("wait 0.2");

        Assert.Equal(0, L.State_All);
        // With no cloud save, only a system message appears and the lobby is not reloaded, so the
        // same Game_Option instance remains.
        Assert.Contains("label System_Message(Clone): hasDataAvailable", output.ToString());
        Assert.Same(before, Game_Option.instance);
    }

    [Fact]
    public void ExitAsksFirstAndSavesWhenConfirmed()
    {
        host.Run("esc");
        // Declining the exit popup keeps the game running. The second attempt confirms, and the
        // gold set just before is found in the save.
        host.Run("send Game_Option tox_exit");
        Assert.False(host.Done);
        Assert.Equal(0, L.State_All);
        host.Run("esc");
        L.GOLD = 77;
        host.Run("send Game_Option toexit");

        Assert.True(host.Done);
        Assert.Equal(77.0, gd.Gold);
    }

    [Fact]
    public void RefusedCouponGivesNothing()
    {
        host.Run("send Coupon_Cymelix tocou");

        Assert.Contains("label System_Message(Clone): ERROR : ", output.ToString());
        Assert.Equal((0, 0), (L.GEM, gd.Gem));
        // Every purchase flag must stay 0, so a refused coupon grants no pack either.
        Assert.All(gd.INAPP, n => Assert.Equal(0, n));
    }

    [Fact]
    public void BottomBarOpensTheMenusItsLevelUnlocks()
    {
        // The rare egg gives the monster menu's red icon something to flag once the menu unlocks.
        gd.Rare_Egg[0] = 1;
        host.Run("click BTN_BOT_MONSTER");
        Assert.Contains("BTN_BOT_MONSTER is locked", output.ToString());
        Assert.True(Ob("BTN_BOT_LOCKIMG_MONSTER").activeSelf);
        host.Run("click BTN_BOT_OPTION");
        Assert.Equal((1, 4), (L.State_All, L.State_UI));
        Assert.False(Ob("RedIcon_Monster").activeSelf);
        host.Run("send Lobby CloseUI");
        Assert.Equal(0, L.State_All);

        // 1000 experience reaches a level that unlocks the monster menu but not the lab. The
        // level-up and tutorial popups it opens are closed first.
        host.Run("send Lobby GetExp 1000");
        host.Run("send UI_LV_Up DesThis");
        host.Run("send UI_Tuto_Popup DesThis");
        host.Run("send Lobby CloseUI");
        host.Run("click BTN_BOT_MONSTER");
        Assert.Equal((1, 0), (L.State_All, L.State_UI));
        Assert.False(Ob("BTN_BOT_LOCKIMG_MONSTER").activeSelf);
        Assert.True(Ob("BTN_BOT_LOCKIMG_LAB").activeSelf);
        Assert.True(Ob("RedIcon_Monster").activeSelf);
    }

    [Fact]
    public void EscapeOpensTheExitPopupAndClosesWhatIsOpen()
    {
        // Escape with nothing open shows the exit popup (State_All 2), a second escape closes it,
        // and escape on the options menu closes that menu without quitting.
        host.Run("esc");
        Assert.Equal(2, L.State_All);
        host.Run("esc");
        Assert.Equal(0, L.State_All);
        host.Run("click BTN_BOT_OPTION");
        host.Run("esc");
        Assert.Equal(0, L.State_All);
        Assert.False(host.Done);
    }

    [Fact]
    public void ReviewIsAskedOnceAfterTheSecondDragonClear()
    {
        // Saving two clears of mode 2 makes the next start open the review popup (State_All 7);
        // the start after that must not ask again.
        gd.Max_Mode_Clear[2] = 2;
        Singleton<DataManager>.Instance.SaveData();
        Start();
        Assert.Equal(7, L.State_All);
        Assert.True(Ob("UI_ALL[7]").activeSelf);
        Start();
        Assert.Equal(0, L.State_All);
    }

    [Fact]
    public void FirstRunTutorialPointsItsFingerAtTheEggThenTheMerge()
    {
        Assert.True(Ob("OB_LV_0_FINGER[0]").activeSelf);
        host.Run("click Ani_Egg");
        host.Run("send UI_Get_Mergemon DesThis");
        Assert.True(Ob("OB_LV_0_FINGER[1]").activeSelf);
        host.Run("click Ani_Egg");
        host.Run("wait 0.5");
        host.Run("drag Mergemon_1 Mergemon_1#1");

        Assert.False(Ob("OB_LV_0_FINGER[0]").activeSelf || Ob("OB_LV_0_FINGER[1]").activeSelf);
    }

    [Fact]
    public void LevelUpPopupClosesOnEscapeAndOpensWhatTheLevelBrings()
    {
        host.Run("click BTN_BOT_OPTION");
        host.Run("send Lobby GetExp 1000");
        // The level-up popup closes the options menu (State_All 0) and blocks the UI. Escape
        // destroys the popup, tutorial popup type 1 follows, and closing that opens the monster
        // menu.
        Assert.Equal((0, 1, false), (L.State_All, L.LV, L.UI_ACTIVE));
        Assert.Contains("label UI_LV_Up(Clone)/Label_Unlock_Data[0]: Monster", output.ToString());
        host.Run("esc");
        Assert.Null(Ob("UI_LV_Up"));
        Assert.Equal(1, Ob("UI_Tuto_Popup").GetComponent<UI_Tuto_Popup>().Type_This);
        host.Run("send UI_Tuto_Popup DesThis");

        Assert.Equal((1, 0, true), (L.State_All, L.State_UI, L.UI_ACTIVE));
    }

    [Fact]
    public void NewMonsterPopupCloseLeadsToItsFollowUps()
    {
        // Makes two tier-6 monsters and gives them two seconds before merging. The new-monster
        // popup and the tutorial popup that follows lead to quest menu tab 1 once closed.
        L.Make_Merge_Mon_Direct_Tier(6);
        L.Make_Merge_Mon_Direct_Tier(6);
        host.Run("wait 2");
        host.Run("drag Mergemon_6 Mergemon_6#1");
        host.Run("send UI_Get_Mergemon DesThis");
        host.Run("send UI_Tuto_Popup DesThis");
        Assert.Equal((5, 1), (L.State_UI, L.State_UI_QUEST_1_MIDDLE));
    }

    [Fact]
    public void DrawResultsCloseAndGiveTheFieldBack()
    {
        // Gold is set to the 11x draw price; each draw's result blocks the UI until it is closed.
        L.GOLD = DataBaseScript.instance.Get_Price_Skin_11x_gold();
        foreach (string s in new[] { "send Lobby Select_Bot 3", "send Lobby select_shop_top 1", "click BTN_BUY_SKIN_GOLD[0]" }) host.Run(s);
        Assert.False(L.UI_ACTIVE);
        host.Run("send Skin_Draw_Item DesThis");
        Assert.True(L.UI_ACTIVE);
        host.Run("send Lobby Select_Bot 3");
        host.Run("click BTN_BUY_SKIN_GOLD_11X[0]");
        Assert.False(L.UI_ACTIVE);
        Assert.StartsWith("no.", Label("Draw_Skin_10X/Skin_Draw_Item_10/Label_No"));
        host.Run("send Draw_Skin_10X DesThis");

        Assert.True(L.UI_ACTIVE);
        Assert.Null(Ob("Draw_Skin_10X"));
    }

    [Fact]
    public void HatchShowsItsEffectAndAFullFieldFloatsItsText()
    {
        // Puts the mouse at (3, 4, 0) so the test can check that the bought-skin effect appears at
        // the pointer.
        EngineHost.SetMouse(new Vector3(3, 4, 0), false, false, false);
        host.Run("click Ani_Egg");
        Assert.Equal(L.POS_EF_MAKE_EGG.transform.position, Ob("Effect_UI").transform.position);
        Assert.True(L.Ani_Egg.GetBool("break"));
        host.Run("send Shop_Script tobuy_skin_gold");
        Assert.Equal(new Vector3(3, 4, 0), Ob("POS_UP/UI_EFFECT").transform.position);

        // With a field cap of 1 and a monster already on the field, the next hatch is refused with
        // red text that hides again after about four seconds.
        L.MAX_MERGEMON_NORMAL = 1;
        host.Run("click Ani_Egg");
        Assert.Contains("label UIEF_W_Script/Label_Infor_up: Not possible (No room left)", output.ToString());
        Assert.Equal(Color.red, UIEF_W_Script.instance.Label_Infor_up.color);
        host.Run("wait 4.1");
        Assert.False(UIEF_W_Script.instance.OB_InforText_Up.activeSelf);
    }

    [Fact]
    public void RewardedVideoPaysOnlyWhenWatchedToTheEnd()
    {
        // A skipped video pays nothing and is not counted. Watched to the end, the two free
        // buttons give 15 gems and 10 rubies in all and count two views.
        Advertisement.result = ShowResult.Skipped;
        host.Run("send Lobby Select_Bot 3");
        host.Run("send Lobby select_shop_gem 3");
        host.Run("click BTN_BUY_FREE_3[0]");
        Assert.Equal((0, 0), (L.GEM, gd.Infor_ViewVideo));
        Advertisement.result = ShowResult.Finished;
        host.Run("click BTN_BUY_FREE_3[0]");
        host.Run("click BTN_BUY_FREE_4[0]");

        Assert.Equal((15, 10.0, 2), (L.GEM, L.RUBY, gd.Infor_ViewVideo));
    }

    [Fact]
    public void AdsShowAtSceneStartUnlessBought()
    {
        Scenes.Load("5_Loading_tolobby");
        host.Frames(1);
        Assert.Contains("AdMob: interstitial shown", console.ToString());
        Assert.Contains("AdMob: phone320x50 banner at TopCenter shown", console.ToString());

        // Purchase flag 4 must stop every ad; the test-device line printed at load is removed
        // before the check.
        gd.INAPP[4] = 1;
        console.GetStringBuilder().Clear();
        Scenes.Load("5_Loading_tolobby");
        host.Frames(1);
        Assert.DoesNotContain("AdMob:", console.ToString().Replace("AdMob: 2 test devices", ""));
    }

    [Fact]
    public void OfferwallRewardIsPaidOncePerKey()
    {
        host.Run("send Adpopcon_Script ViewFreeShop");
        // The same reward key reported twice pays its 50 gems only once.
        IgaworksUnityPluginAOS.OnGetRewardInfo("c1", "offer", "50", "cv", "key1");
        IgaworksUnityPluginAOS.OnGetRewardInfo("c1", "offer", "50", "cv", "key1");

        Assert.Equal((50, 50), (L.GEM, gd.Gem));
    }
}
