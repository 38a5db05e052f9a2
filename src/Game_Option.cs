/*
 * Drives the lobby options panel. Every toggle reads and writes an integer in PlayerPrefs, then
 * calls SetUI_Option to repaint all indicators from those stored values, so the switches keep no
 * state of their own. Start paints the panel, caches the outbound links and pushes seven
 * leaderboard scores. Cloud save and load go through Play Game Services only when the player is
 * signed in; otherwise they start sign-in. While either runs, the lobby sits in state 3 of
 * GameScript_Lobby_RENVATEC, and saveend, loadend or loadend_error return it to state 0.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class Game_Option : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other code reaches whichever Game_Option woke last.
    /// </summary>
    public static Game_Option instance;
	/// <summary>
	/// The four link fields are filled by DownURL during Start.
	/// </summary>
	private string URL_RATE = "";
	private string URL_FACEBOOK = "";
	private string URL_NAVER= "";
	private string URL_MOREGAMES = "";
	public UILabel Label_UserName;
	public UILabel Label_UserId;
	public UILabel Label_Version;

    public UISprite Sprite_OnOff_NormalMM_Attack;
    public UISprite Sprite_OnOff_GoldEf;
    /// <summary>
    /// One sprite per frame-rate choice; the stored "fps" value is the index of the one tinted
    /// green, so that value must stay within this array's range.
    /// </summary>
    public UISprite[] Sprite_Fps;
	public UISprite Sprite_OnOff_DamageText; 
    public UISprite Sprite_OnOff_Effect2d; 
	public UILabel Label_Banner; 
	public UISprite Sprite_Banner; 
	public UISprite Sprite_OnOff_Bgm;
	public UISprite Sprite_OnOff_EffectSound;
	/// <summary>
	/// Indexed by the stored "Language" value; after SetUI_Option exactly one entry is active.
	/// </summary>
	public GameObject[] Language_Selected;

    public UISprite Sprite_AutoSkill;
    public UILabel Label_AutoSkill;


	void Awake ()
	{
		// Awake runs before Start, so instance is already set when Start paints the panel;
		// FrameManager.SetFrame is called again from Btn_Fps after a new choice is stored.
		instance = this;
        FrameManager.instance.SetFrame ();
    }
	void Start ()
	{
		// None of these three reads another's results, so their order only decides that the panel
		// is painted before the links are cached and the scores are sent.
		SetUI_Option ();
		DownURL ();
		Ranking_Send ();
    }

    /// <summary>
    /// Pushes seven scores to SocialManager.RankEnd by board number: board 0 gets team power, board
    /// 1 player level, and boards 2 to 6 the best stages in Max_Stage slots 1 to 5. Slot 0 of the
    /// local copy is never filled or sent. Team power is a double truncated toward zero, so 1234.9
    /// is sent as 1234.
    /// </summary>
    void Ranking_Send()
    {
        double teampower = DataBaseScript.instance.Check_Now_Team_Power();
        int PlayerLv = Singleton<DataManager>.Instance.gameData.playerLevel;
        int[] Maxstage = new int[6];
        Maxstage [1]= Singleton<DataManager>.Instance.gameData.Max_Stage [1];
        Maxstage [2]= Singleton<DataManager>.Instance.gameData.Max_Stage [2];
        Maxstage [3]= Singleton<DataManager>.Instance.gameData.Max_Stage [3];
        Maxstage [4]= Singleton<DataManager>.Instance.gameData.Max_Stage [4];
        Maxstage [5]= Singleton<DataManager>.Instance.gameData.Max_Stage [5];

        SocialManager.instance.RankEnd(0, (int)teampower);
        SocialManager.instance.RankEnd(1, PlayerLv);
        SocialManager.instance.RankEnd(2, Maxstage[1]);
        SocialManager.instance.RankEnd(3, Maxstage[2]);
        SocialManager.instance.RankEnd(4, Maxstage[3]);
        SocialManager.instance.RankEnd(5, Maxstage[4]);
        SocialManager.instance.RankEnd(6, Maxstage[5]);
    }
	void DownURL ()
	{
		URL_RATE = Global_GameData.instance.URL_REVIEW;
		URL_FACEBOOK = Global_GameData.instance.URL_FACEBOOK;
		// The community link defaults to the Facebook link; only Language 1 replaces it, and a
		// missing key reads as 0, so a fresh install also gets the Facebook link.
		URL_NAVER = Global_GameData.instance.URL_FACEBOOK;

        if(PlayerPrefs.GetInt("Language") == 1)
        {
            URL_NAVER = Global_GameData.instance.URL_NAVER;
        }

        URL_MOREGAMES = Global_GameData.instance.URL_MOREGAMES;




    }
	/// <summary>
	/// Repaints every option from PlayerPrefs, which returns 0 for a missing key. For the on/off
	/// switches 0 means on, so on a fresh install every switch shows BTN_ON, including those whose
	/// keys end in "off".
	/// </summary>
	void SetUI_Option ()
	{
		Label_UserName.text = "" + Singleton<DataManager>.Instance.gameData.UserName;
		Label_UserId.text = "" + Singleton<DataManager>.Instance.gameData.playerName;
	    Label_Version.text = "" + PlayerPrefs.GetString("VERSION");

        if (PlayerPrefs.GetInt("normalattack") == 0)
           Sprite_OnOff_NormalMM_Attack.spriteName = "BTN_ON";
       else
            Sprite_OnOff_NormalMM_Attack.spriteName = "BTN_OFF";

        if (PlayerPrefs.GetInt("goldef") == 0)
            Sprite_OnOff_GoldEf.spriteName = "BTN_ON";
        else
            Sprite_OnOff_GoldEf.spriteName = "BTN_OFF";

        // All frame choices go back to white first, so only the stored one ends up green; a stored
        // index outside the array throws before the later options are painted.
        for(int i = 0; i < Sprite_Fps.Length; i++)
        {
            Sprite_Fps[i].color = Color.white;
        }
        Sprite_Fps[PlayerPrefs.GetInt("fps")].color = Color.green;
        

		if (PlayerPrefs.GetInt("texton1") == 0)
			Sprite_OnOff_DamageText.spriteName = "BTN_ON";
		else
			Sprite_OnOff_DamageText.spriteName = "BTN_OFF";

        if (PlayerPrefs.GetInt("effect2d_on") == 0)
            Sprite_OnOff_Effect2d.spriteName = "BTN_ON";
        else
            Sprite_OnOff_Effect2d.spriteName = "BTN_OFF";

        if (PlayerPrefs.GetInt("bgmoff") == 0)
		    Sprite_OnOff_Bgm.spriteName = "BTN_ON";
	    else
		    Sprite_OnOff_Bgm.spriteName = "BTN_OFF";

	    if (PlayerPrefs.GetInt("effectoff") == 0)
		    Sprite_OnOff_EffectSound.spriteName = "BTN_ON";
	    else
		    Sprite_OnOff_EffectSound.spriteName = "BTN_OFF";

        for(int i = 0; i < Language_Selected.Length; i++)
        {
            Language_Selected[i].SetActive(false);
        }

        Language_Selected[PlayerPrefs.GetInt("Language")].SetActive(true);

		// A banner value of 0 shows TYPE 1 in white; any other value shows TYPE 2 in green.
		if (PlayerPrefs.GetInt("ADS_BANNER") == 0)
		{
			Label_Banner.text = "TYPE 1";
			Sprite_Banner.color = Color.white;
		}
		else
		{
			Label_Banner.text = "TYPE 2";
			Sprite_Banner.color = Color.green; 
		}

        // Auto-skill is the one switch where 0 means off: gray when 0, green otherwise.
        if(PlayerPrefs.GetInt("AUTOSKILL") == 0)
        {
            Sprite_AutoSkill.color = Color.gray;
            Label_AutoSkill.color = Color.gray;
        }
        else
        {
            Sprite_AutoSkill.color = Color.green;
            Label_AutoSkill.color = Color.green;
        }





    }
    /// <summary>
    /// Stores the chosen index and reloads GamePlay instead of repainting, so the new language
    /// applies in the rebuilt scene. i must be a valid index into Language_Selected.
    /// </summary>
    void BTN_LANGUAGE(int i)
    {
        EffectManager_Click.instance.AudioPlay_Click(0);
        PlayerPrefs.SetInt("Language", i);
        Application.LoadLevel("GamePlay");
    }
    void tofacebook()
	{
		EffectManager_Click.instance.AudioPlay_Click (0);
		Application.OpenURL (URL_FACEBOOK);
	}
	void toreview ()
	{
		EffectManager_Click.instance.AudioPlay_Click (0);
		Application.OpenURL (URL_RATE);
    }
    void tocommunity ()
    {
        EffectManager_Click.instance.AudioPlay_Click (0);
        Application.OpenURL (URL_NAVER);
    }

	void Btn_DT()
	{
		// Each toggle of this kind flips its key between 0 and 1, and any other stored value
		// becomes 0. SetUI_Option then repaints from the new value before the click sound plays.
		if (PlayerPrefs.GetInt("texton1") == 0)
			PlayerPrefs.SetInt("texton1", 1);
		else
			PlayerPrefs.SetInt("texton1", 0);

		SetUI_Option ();
		EffectManager_Click.instance.AudioPlay_Click(0);
    }
    void Btn_BGM()
	{
		if (PlayerPrefs.GetInt("bgmoff") == 0)
			PlayerPrefs.SetInt("bgmoff", 1);
		else
			PlayerPrefs.SetInt("bgmoff", 0);

		SetUI_Option ();
		EffectManager_Click.instance.AudioPlay_Click(0);
		// BGM_MANAGER.SetBgm is called only after the new bgmoff value has been stored.
		BGM_MANAGER.instance.SetBgm (1);
	}
	void Btn_EFFECTSOUND()
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
			PlayerPrefs.SetInt("effectoff", 1);
		else
			PlayerPrefs.SetInt("effectoff", 0);

		SetUI_Option ();
		EffectManager_Click.instance.AudioPlay_Click(0);
    }
	void toadsbanner()
	{
		if (PlayerPrefs.GetInt("ADS_BANNER") == 0)
			PlayerPrefs.SetInt("ADS_BANNER", 1);
		else
			PlayerPrefs.SetInt("ADS_BANNER", 0);

		SetUI_Option ();
		// FullAD_Ingame.BannerMake is called after ADS_BANNER has flipped and the label has been
		// repainted.
		FullAD_Ingame.instance.BannerMake ();
		EffectManager_Click.instance.AudioPlay_Click (0);

    }
    void Btn_Fps(int numb_)
    {
        // numb_ is stored as the fps index, which the repaint highlights; FrameManager.SetFrame
        // then runs again, as it does in Awake.
        PlayerPrefs.SetInt("fps", numb_);
        SetUI_Option();
        FrameManager.instance.SetFrame();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }
    void Btn_Notattack()
	{
		if (PlayerPrefs.GetInt("normalattack") == 0)
			PlayerPrefs.SetInt("normalattack", 1);
		else
			PlayerPrefs.SetInt("normalattack", 0);
        SetUI_Option();
        EffectManager_Click.instance.AudioPlay_Click(0);
	}
    void Btn_Effect2d()
    {
        if (PlayerPrefs.GetInt("effect2d_on") == 0)
            PlayerPrefs.SetInt("effect2d_on", 1);
        else
            PlayerPrefs.SetInt("effect2d_on", 0);
        SetUI_Option();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }

    void Btn_GoldEf()
    {
        if (PlayerPrefs.GetInt("goldef") == 0)
            PlayerPrefs.SetInt("goldef", 1);
        else
            PlayerPrefs.SetInt("goldef", 0);
        SetUI_Option();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }

    void BTN_SK_AUTO()
    {
        if(PlayerPrefs.GetInt("AUTOSKILL") == 0)
        {
            PlayerPrefs.SetInt("AUTOSKILL",1);
        }
        else
        {
            PlayerPrefs.SetInt("AUTOSKILL", 0);
        }
        SetUI_Option();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }
    void toachieve()
	{
		// Achievements open only when the player is already signed in; otherwise this call only
		// starts sign-in.
		if (PlayGameServices.isSignedIn ())
			PlayGameServices.showAchievements ();
		else
			PlayGameServices.authenticate ();
        EffectManager.instance.AudioPlay(0);
    }
    void toleader()
	{
		if (PlayGameServices.isSignedIn ())
			PlayGameServices.showLeaderboards ();
		else
			PlayGameServices.authenticate ();
        EffectManager.instance.AudioPlay(0);
    }
    void tomoregames()
    {
        Application.OpenURL(URL_MOREGAMES);
    }
    void toexit()
	{
        // Lobby player data is saved before the application quits.
        GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
		Application.Quit ();
    }
	void tox_exit()
	{
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI ();
    }
	void toreset()
	{
		Singleton<DataManager>.Instance.DeleteAllData_Debug ();
		Application.Quit ();
    }
	void totest()
	{
		// Gold and gems are saved through DataManager before GamePlay reloads.
		Singleton<DataManager>.Instance.gameData.Gold += 10000;
		Singleton<DataManager>.Instance.gameData.Gem += 10000;
		Singleton<DataManager>.Instance.SaveData ();
		Application.LoadLevel ("GamePlay");


    }
    void to_s_save()
	{
		// Only switches the lobby to state 4 (to_s_load uses 5); the cloud work itself starts in
		// tosave and toload.
		GameScript_Lobby_RENVATEC.instance.State_All = 4;
		GameScript_Lobby_RENVATEC.instance.SetUI ();
        EffectManager.instance.AudioPlay(0);
    }

	void to_s_load()
	{
		GameScript_Lobby_RENVATEC.instance.State_All = 5;
		GameScript_Lobby_RENVATEC.instance.SetUI ();
        EffectManager.instance.AudioPlay(0);
    }

	void tosave()
	{
		// When signed in, starts a cloud save through DataManager and leaves the lobby in state 3
		// until saveend sets it back to 0; otherwise it only starts sign-in.
		if (PlayGameServices.isSignedIn ()) 
		{
			Singleton<DataManager>.Instance.SaveData_Cloud ();
			GameScript_Lobby_RENVATEC.instance.State_All = 3;
			GameScript_Lobby_RENVATEC.instance.SetUI ();
            EffectManager.instance.AudioPlay(0);
        } 
		else
		{
			PlayGameServices.authenticate ();
		}
	}

	void toload()
	{
		if (PlayGameServices.isSignedIn ()) {
		
			// Requests the snapshot named USERDATA_RENVATEC. The game data itself reaches DataManager
			// later, as the string that loadend receives.
			PlayGameServices.loadSnapshot ("USERDATA_RENVATEC");
			GameScript_Lobby_RENVATEC.instance.State_All = 3;
			GameScript_Lobby_RENVATEC.instance.SetUI ();
            EffectManager.instance.AudioPlay(0);
        } else {
		
			PlayGameServices.authenticate ();
		}
	}

	void to_check_data()
	{
		PlayGameServices.showSnapshotList ( 1, "Saved Game", false, false );
	}

	void loadend_error()
	{
		// Shows a system message and returns the lobby to state 0 without changing any game data.
		EffectManager.instance.SystemMessage ("hasDataAvailable", 2);
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI ();
	}

	void tox()
	{
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI ();
        EffectManager.instance.AudioPlay(0);
    }
	void saveend()
	{
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI ();
		EffectManager.instance.SystemMessage ("Data Save(Complete)", 1);
	}
	void loadend(string getdata_)
	{
		// Returns the lobby to state 0 and hands getdata_ to DataManager.LoadData_Cloud before
		// starting the scene reload. StartCoroutine is given a string, so it must match the
		// coroutine method's name exactly.
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI ();
		EffectManager.instance.SystemMessage ("Data Load(Complete)", 1);
		Singleton<DataManager>.Instance.LoadData_Cloud (getdata_);
		StartCoroutine ("LoadWaitScene");
	}

	IEnumerator LoadWaitScene()
	{
		// Waits 0.1 s of scaled time before GamePlay reloads, so the reload happens on a later
		// frame than the data load.
		yield return new WaitForSeconds (0.1f);
		Application.LoadLevel("GamePlay");
    }


}
