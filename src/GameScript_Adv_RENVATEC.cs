/*
 * Runs the adventure-stage screen: it loads the chosen mode and stage, drives which UI panel is
 * visible, ticks trainer-skill cooldowns, and applies end-of-stage rewards. Awake reads the mode,
 * stage, gems and saved cooldowns and sets the start state. Start asks GameScript_Adv_Battle to
 * build the map, and after a four-second coroutine the game state begins, the party panel is
 * filled and the waves are set. Other scripts change State_UI, and Update redraws the panels from
 * it every frame. Entering the clear state once copies the battle's loot, shows it, and writes it
 * into the shared DataManager save, together with gems and cooldowns.
 */
using UnityEngine;
using System.Collections;

public class GameScript_Adv_RENVATEC : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the most recent instance, so other scripts can reach this screen without a
	/// reference.
	/// </summary>
	public static GameScript_Adv_RENVATEC instance;

	//Game_Info
	public UILabel Label_Mode_Stage;
	public UISprite Sprite_Color_Mode_Stage;
	public UILabel Label_Mode_Stage_Clear;
	public UISprite Sprite_Color_Mode_Stage_Clear;
	/// <summary>
	/// Read from PlayerPrefs in Awake; GAME_MODE picks the ticket, record and ranking branch in
	/// PlayerData_Save_Adv, and GAME_NUMB is the stage number recorded there.
	/// </summary>
	public int GAME_MODE;
	public int GAME_NUMB;
	/// <summary>
	/// Set the first time state 8 or 9 is drawn. Because the reward grant in state 9 only runs
	/// while this is false, drawing either state first blocks any later grant.
	/// </summary>
	public bool GameEnd;

	/// <summary>
	/// Selects the visible panel set in SetUI: 0 game, 1 pause, 4 start, 5 over wait, 6 clear wait,
	/// 7 none, 8 over, 9 clear, 10 taming check, 11 taming in progress. Values with no case leave
	/// the panels as they are.
	/// </summary>
	[HideInInspector] public int State_UI;
	public GameObject UI_START;
	public GameObject UI_GAME;
	public GameObject UI_PAUSE;
	public GameObject UI_CLEAR_WAIT;
	public GameObject UI_OVER_WAIT;
	public GameObject UI_CLEAR;
	public GameObject UI_OVER;
	public GameObject UI_TAMING_CHECK;
	public GameObject UI_TAMING_ING;

	public UILabel Label_Lv_Trainer;
	public UISprite Sprite_Bar_Trainer_Exp;
	public UISprite Sprite_Trainer_Skin;
	//Exp
	float Now_Exp;
	/// <summary>
	/// Now_Exp and Need_Exp are read once in SetUI_Once only to fill the trainer experience bar.
	/// </summary>
	float Need_Exp;
	//Get_Items
	int GetGold;
	int GetRuby;
	int GetCristal_3;
	int GetCristal_4;
	int GetCristal_5;
	/// <summary>
	/// Non-zero means a mergemon was caught. It is set by Catch_Mergemon and then shown and stored
	/// when the clear state is entered.
	/// </summary>
	public int GetMergemon_Index; 
	bool get_eggs_bool;
	/// <summary>
	/// Non-zero means a rune was won. It is set by Get_Rune_In, or from the battle script when its
	/// Bool_Get_Rune flag is set.
	/// </summary>
	public int GetRune_Index;

	/// <summary>
	/// Local copy of the saved gem count. Gem spending here changes only this value, which is
	/// written back in PlayerData_Save_Adv.
	/// </summary>
	int Gem_Now;
	//UI_Item
	public UILabel Label_Get_Gold;
	public UILabel Label_Get_Ruby;
	public UILabel Label_Get_Cristal_3;
	public UILabel Label_Get_Cristal_4;
	public UILabel Label_Get_Cristal_5;
	//Monster
	public UISprite Sprite_Get_Mergemon;
	public UISprite[] Sprite_Flame_Get_Mergemon;
	public UI2DSprite Sprite_Glow_Get_Mergemon;
	//Rune
	public UISprite Sprite_Get_Rune;
	public UISprite[] Sprite_Flame_Get_Rune;
	public GameObject OB_Star_Get_Rune;
	public UI2DSprite Sprite_Glow_Get_Rune;
	public UILabel Label_Rare_Rune;
	//Eggs
	public UISprite Sprite_Get_Eggs;
	public UISprite[] Sprite_Flame_Get_Eggs;
	public UI2DSprite Sprite_Glow_Get_Eggs;
	public UILabel Label_Get_Eggs_numb;

	//Obs
	public GameObject OBUI_GET_ITEM_GOLD;
	public GameObject OBUI_GET_ITEM_RUBY;
	public GameObject OBUI_GET_ITEM_RUNE;
	public GameObject OBUI_GET_ITEM_CRISTAL_3;
	public GameObject OBUI_GET_ITEM_CRISTAL_4;
	public GameObject OBUI_GET_ITEM_CRISTAL_5;
	public GameObject OBUI_GET_ITEM_MERGEMON;
	public GameObject OBUI_GET_ITEM_EGGS;
	/// <summary>
	/// Eight reward slots in a fixed order: gold, ruby, the three crystal tiers, mergemon, eggs,
	/// rune. SetPosition_Get_Item indexes them with these positions.
	/// </summary>
	public GameObject[] OBUI_GET_POS_SETTING;
	
	//Ray
	Ray ray;
	RaycastHit2D hit;

	//Top_Ads_Setting
	public GameObject[] TOP_UI_POS;
	public GameObject TOP_ADS_UIOB;

	//UI_Option_Setting
	public UISprite Sprite_AutoSkill;
	public UILabel Label_AutoSkill;
	public GameObject BTN_AUTOSKILL;

	//Taming
	public int Taming_Free_Chance_Now;
	public int Taming_Free_Chance_Max;
	public int Taming_Gem_Price;
	public bool Taming_Bool;
	public int Taming_Index;
	public float Taming_Catch_Persent;
	/// <summary>
	/// Holds the darkened taming target made by Make_Catchble_Mergemon_Black. It stays null until
	/// that method runs.
	/// </summary>
	GameObject OB_TAMING_BLACK;
	/// <summary>
	/// Once true, Check_UI_Taming no longer offers the video button, so the video bonus can be
	/// taken once per scene.
	/// </summary>
	[HideInInspector] public bool Viewed_Video;


	public GameObject BTN_VIDEO_PLUS_TAMING;
	public UILabel Label_Now_Gem;
	public UILabel Label_Taming_Price_Free;
	public UILabel Label_Taming_Price_Gem;
	public UISprite Sprite_Btn_Taming_Free;
	public UISprite Sprite_Btn_Taming_Gem;
	

	//UI_Use Monster Rare
	public UISprite[] Sprite_Monster_Rare = new UISprite[6];
	public UISprite[] Sprite_Monster_Rare_Flame_1 = new UISprite[6];
	public UISprite[] Sprite_Monster_Rare_Flame_2 = new UISprite[6];
	public GameObject[] UI_Monster_Rare_Active = new GameObject[6];
	public GameObject[] UI_Monster_Rare_DeActive = new GameObject[6];
	public GameObject[] UI_Monster_Rare_Star = new GameObject[6];
	public UILabel[] Label_Monster_Rare_Lv = new UILabel[6];
	public UILabel[] Label_Monster_Rare_Plus = new UILabel[6];

	public UISprite[] Sprite_Monster_Rare_Middle = new UISprite[6];
	public UISprite[] Sprite_Monster_Rare_Flame_1_Middle = new UISprite[6];
	public UISprite[] Sprite_Monster_Rare_Flame_2_Middle = new UISprite[6];
	public GameObject[] UI_Monster_Rare_DeActive_Middle = new GameObject[6];

	public UISprite[] Sprite_T_Eggs = new UISprite[6];


	/// <summary>
	/// Copied from the save in Start_Game and handed to the battle script as the party; an entry of
	/// 0 is treated as an empty slot in SetUI_Once.
	/// </summary>
	public int[] Index_Rare = new int[6];
	/// <summary>
	/// Egg counts per element, indexed 0 to 5, copied from the battle script when rewards are
	/// granted.
	/// </summary>
	int[] GetEggs = new int[6];

	//Skill
	public float[] Coldtime_Skill_Stream = new float[6];
	/// <summary>
	/// Coldtime_Skill holds each skill's full cooldown, and Coldtime_Skill_Stream holds the time
	/// charged so far. A skill is ready when its stream has reached the full cooldown. Streams are
	/// loaded from and saved to the game data, so partial charge carries between stages.
	/// </summary>
	float[] Coldtime_Skill = new float[6];
	/// <summary>
	/// Per-skill value passed to the spawned skill object through Set_Skill_Data.
	/// </summary>
	[HideInInspector] public float[] Trainer_Skill_Val = new float[6];

	public GameObject[] BTN_TRAINER_SKILL = new GameObject[6];
	public GameObject[] TRAINER_SKILL_ON = new GameObject[6];
	public UISprite[] Sprite_Bar_Trainer_Skill = new UISprite[6];
	public UISprite[] Sprite_Trainer_Skill_Icon = new UISprite[6];

	/// <summary>
	/// When INAPP[4] is 0, every top UI anchor is moved down 105 units and TOP_ADS_UIOB is shown.
	/// Any other value keeps the anchors at the origin and hides that object.
	/// </summary>
	public void Set_TopUI_Pos(){
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] == 0){
			for(int i = 0; i < TOP_UI_POS.Length; i++){
				TOP_UI_POS[i].transform.localPosition = new Vector3(0, -105, 0);
			}
			
			TOP_ADS_UIOB.SetActive(true);
		}else{
			for(int i = 0; i < TOP_UI_POS.Length; i++){
				TOP_UI_POS[i].transform.localPosition = new Vector3(0, 0, 0);
			}
			
			TOP_ADS_UIOB.SetActive(false);
		}
	}

	/// <summary>
	/// Refreshes the taming panel from the current chances and gems. The video button is hidden
	/// first and reshown only when no free chances remain and the video has not been used. Example:
	/// with 0 of 3 free chances, the free button drops to alpha 0.3 with a red label, and the video
	/// button appears.
	/// </summary>
	public void Check_UI_Taming(){
		Label_Now_Gem.text = ""+DataBaseScript.instance.Get_String_Number_Gold(Gem_Now);
		Label_Taming_Price_Free.text = DataTableManager.Instance.GetLanguageData(57)+" ("+Taming_Free_Chance_Now+" / "+Taming_Free_Chance_Max+")";
		Label_Taming_Price_Gem.text = ""+DataBaseScript.instance.Get_String_Number_Gold(Taming_Gem_Price);
		BTN_VIDEO_PLUS_TAMING.SetActive(false);
		if(Taming_Free_Chance_Now > 0){
			Sprite_Btn_Taming_Free.alpha = 1;
			Label_Taming_Price_Free.color = Color.white;
		}else{
			Sprite_Btn_Taming_Free.alpha = 0.3f;
			Label_Taming_Price_Free.color = Color.red;
			if(!Viewed_Video){
				BTN_VIDEO_PLUS_TAMING.SetActive(true);
			}
		}
		if(Gem_Now >= Taming_Gem_Price){
			Sprite_Btn_Taming_Gem.alpha = 1;
		}else{
			Sprite_Btn_Taming_Gem.alpha = 0.3f;
		}
	}
	/// <summary>
	/// When INAPP[4] is above 0, the extra chance is granted at once. Otherwise the ad script plays
	/// a video and is expected to call End_Video_Taming_Plus when it finishes.
	/// </summary>
	public void ToVideo_Taming_Plus(){
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0){
			End_Video_Taming_Plus();
		}else{
			UnityAds_RENVATEC.instance.ViewViedeo_Taming_Plus ();
		}
	}
	/// <summary>
	/// Adds one free chance and redraws the panel. Viewed_Video is set first so the redraw hides
	/// the video button.
	/// </summary>
	public void End_Video_Taming_Plus(){
		Taming_Free_Chance_Now++;
		Viewed_Video = true;
		Check_UI_Taming();
	}



	/// <summary>
	/// Loads cooldown and value for skills 1 to 5 and shows only the buttons whose Skill_Bool flag
	/// is set. Index 0 of every skill array is not touched here or in Set_Stream.
	/// </summary>
	public void Set_Trainer_Skill_Data(){
		for(int i = 1; i < 6; i++){
			Coldtime_Skill[i] = DataBaseScript.instance.Get_Trainer_Skill_Coldtime(i);
			Trainer_Skill_Val[i] = DataBaseScript.instance.Get_Trainer_Skill_Val(i);
			if(Singleton<DataManager>.Instance.gameData.Skill_Bool[i]){
				BTN_TRAINER_SKILL[i].SetActive(true);
			}else{
				BTN_TRAINER_SKILL[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Fires only when the skill is fully charged. Charge restarts at 0 at once, while the
	/// projectile appears half a second later from Wait_Trainer_Skill, which gives the trainer
	/// attack animation time to play.
	/// </summary>
	public void touse_skill(int skill_index_){
		if(Coldtime_Skill_Stream[skill_index_] >= Coldtime_Skill[skill_index_]){
			Coldtime_Skill_Stream[skill_index_] = 0;

			GameScript_Adv_Battle.instance.Animator_Trainer.SetTrigger("attack");

			StartCoroutine("Wait_Trainer_Skill", skill_index_);

			UIEF_Battle_Script.instance.Make_UI_Effect(0);
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so with Time.timeScale at 0 during pause the shot is held
	/// until the game resumes.
	/// </summary>
	IEnumerator Wait_Trainer_Skill(int sk_index_){
		yield return new WaitForSeconds(0.5f);

		GameObject SKILL_OB_SHOT = Instantiate(ItemManager.instance.OB_TRAINER_SKILL[sk_index_], GameScript_Adv_Battle.instance.Pos_Trainer_Skill.position, transform.rotation) as GameObject;
		// DontRequireReceiver lets the prefab omit Set_Skill_Data without raising an error.
		SKILL_OB_SHOT.SendMessage ("Set_Skill_Data", Trainer_Skill_Val[sk_index_],SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Called every frame from Update. Charge grows by Time.deltaTime, which is 0 while paused, so
	/// cooldowns freeze during pause. Example: with a 10-second cooldown and 4 seconds charged, the
	/// bar shows 0.4 and the icon is gray. Once charge reaches the cooldown, it is clamped to it,
	/// the bar fills and the ready marker turns on.
	/// </summary>
	void Set_Stream(){
		for(int i = 1; i < 6; i++){
			if(Coldtime_Skill_Stream[i] < Coldtime_Skill[i]){
				Coldtime_Skill_Stream[i] += Time.deltaTime;
				Sprite_Bar_Trainer_Skill[i].fillAmount = Coldtime_Skill_Stream[i]/Coldtime_Skill[i];
				Sprite_Trainer_Skill_Icon[i].color = Color.gray;
				TRAINER_SKILL_ON[i].SetActive(false);
			}else{
				Coldtime_Skill_Stream[i] = Coldtime_Skill[i];
				Sprite_Bar_Trainer_Skill[i].fillAmount = 1;
				Sprite_Trainer_Skill_Icon[i].color = Color.white;
				TRAINER_SKILL_ON[i].SetActive(true);
			}
		}
	}


	/// <summary>
	/// Sets state 4 so the start panel shows first. Gems and cooldowns are loaded before
	/// Set_Trainer_Skill_Data so the cooldown bars start from the saved charge.
	/// </summary>
	void Awake(){
		instance = this;

		// PlayerPrefs returns 0 when a key is missing, so a missing selection falls back to mode
		// 0, stage 0.
		GAME_MODE = PlayerPrefs.GetInt ("MODE");
		GAME_NUMB = PlayerPrefs.GetInt ("STAGE_NUMB");

		State_UI = 4;

		PlayerData_Load_Adv ();

		Set_Trainer_Skill_Data ();
		Set_TopUI_Pos ();
		SetUI_Option ();
	}
	/// <summary>
	/// Start runs after every Awake, so GameScript_Adv_Battle.instance and the mode and stage
	/// values read in Awake are already set when the map is built.
	/// </summary>
	void Start(){
		GameScript_Adv_Battle.instance.SetMap (GAME_MODE, GAME_NUMB);

		StartCoroutine ("WaitStart");

		FrameManager.instance.SetFrame ();
	}

	/// <summary>
	/// Holds the start panel for four seconds, then switches to the game state. Stage labels and
	/// the party are drawn before Start_Game hands the party to the battle script.
	/// </summary>
	IEnumerator WaitStart(){
		State_UI = 4;
		yield return new WaitForSeconds (4.0f);

		State_UI = 0;
		SetUI ();
		SetUI_Once ();
		Start_Game ();
	}

	/// <summary>
	/// Copies the saved party indexes into Index_Rare so the battle script receives this script's
	/// array rather than the save's.
	/// </summary>
	void Start_Game(){
		for(int i = 0; i < Index_Rare.Length; i++){
			Index_Rare[i] = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i];
		}

		GameScript_Adv_Battle.instance.SetWave_Setting (GAME_MODE, GAME_NUMB, Index_Rare);
	}

	/// <summary>
	/// Fills labels that do not change during the stage. The trainer bar is current experience over
	/// what the level needs; for example, 30 of 120 fills a quarter of the bar.
	/// </summary>
	void SetUI_Once() {
		Label_Mode_Stage.text = DataBaseScript.instance.Get_String_Mode(GAME_MODE)+"  - "+GAME_NUMB;
		Sprite_Color_Mode_Stage.color = Color.yellow;
		Label_Mode_Stage_Clear.text = DataBaseScript.instance.Get_String_Mode(GAME_MODE)+"  - "+GAME_NUMB;
		Sprite_Color_Mode_Stage_Clear.color = Color.yellow;

		Label_Lv_Trainer.text = ""+Singleton<DataManager>.Instance.gameData.playerLevel;
		Sprite_Trainer_Skin.spriteName = "c_"+Singleton<DataManager>.Instance.gameData.Selected_Trainer;

		Now_Exp = (float)Singleton<DataManager>.Instance.gameData.playerExp;
		Need_Exp = DataBaseScript.instance.Need_Exp(Singleton<DataManager>.Instance.gameData.playerLevel);
		Sprite_Bar_Trainer_Exp.fillAmount = Now_Exp/Need_Exp;

		//Mergemon
		for(int i = 1; i < 6; i++){
			if(Singleton<DataManager>.Instance.gameData.Skill_Bool[i]){
				BTN_TRAINER_SKILL[i].SetActive(true);
			}else{
				BTN_TRAINER_SKILL[i].SetActive(false);
			}
		}

		// Each of the six party slots is drawn in both the main view and the middle view. A slot
		// whose saved index is 0 is grayed out with its labels and egg icon cleared.
		for(int i = 0; i < 6; i++){
			int mm_index = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i];
			if(mm_index != 0){
				int mm_elemental = DataTableManager.Instance.refMergemon[mm_index].MM_ELEMENTAL;
				int mm_grade = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[mm_index];
				int mm_rare = DataTableManager.Instance.refMergemon[mm_index].MM_RARE;
				int mm_plus = DataBaseScript.instance.Get_Plus_All(mm_index);
				string star = DataBaseScript.instance.Get_String_Star_Send(mm_rare);

				Sprite_Monster_Rare[i].enabled = true;
				Sprite_Monster_Rare[i].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(mm_index, mm_grade);
				Sprite_Monster_Rare_Flame_1[i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(mm_index);
				Sprite_Monster_Rare_Flame_2[i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(mm_index);
				UI_Monster_Rare_Active[i].SetActive(true);
				UI_Monster_Rare_DeActive[i].SetActive(false);
				// The star object receives a message whose name comes from the monster's rarity,
				// with the grade as its argument.
				UI_Monster_Rare_Star[i].SendMessage(star, mm_grade, SendMessageOptions.DontRequireReceiver);

				Sprite_Monster_Rare_Middle[i].enabled = true;
				Sprite_Monster_Rare_Middle[i].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(mm_index, mm_grade);
				Sprite_Monster_Rare_Flame_1_Middle[i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(mm_index);
				Sprite_Monster_Rare_Flame_2_Middle[i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(mm_index);
				UI_Monster_Rare_DeActive_Middle[i].SetActive(false);

				Label_Monster_Rare_Lv[i].text = "Lv."+Singleton<DataManager>.Instance.gameData.MergeMon_Lv[mm_index];
				Label_Monster_Rare_Plus[i].text = "+"+mm_plus;
				// A bonus of zero or less shows no "+" label at all.
				if(mm_plus <= 0){
					Label_Monster_Rare_Plus[i].text = "";
				}

				Sprite_T_Eggs[i].enabled = true;
				Sprite_T_Eggs[i].spriteName = "Egg_"+mm_elemental;
			}else{
				Sprite_Monster_Rare[i].enabled = false;
				Sprite_Monster_Rare_Flame_1[i].color = Color.gray;
				Sprite_Monster_Rare_Flame_2[i].color = Color.gray;
				UI_Monster_Rare_Active[i].SetActive(false);
				UI_Monster_Rare_DeActive[i].SetActive(true);
				Label_Monster_Rare_Lv[i].text = "";
				Label_Monster_Rare_Plus[i].text = "";

				Sprite_T_Eggs[i].enabled = false;

				Sprite_Monster_Rare_Middle[i].enabled = false;
				Sprite_Monster_Rare_Flame_1_Middle[i].color = Color.gray;
				Sprite_Monster_Rare_Flame_2_Middle[i].color = Color.gray;
				UI_Monster_Rare_DeActive_Middle[i].SetActive(true);
			}
		}
	}


	//UI_Setting
	void SetUI() {
		// Every case sets all nine panels, so the panel set depends only on State_UI. Update calls
		// this each frame, so a state assigned from other scripts takes effect on the next frame.
		switch(State_UI){
		case 0:
			UI_START.SetActive(false);
			UI_GAME.SetActive(true);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(false);
			break;
		case 1:
			UI_START.SetActive(false);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(true);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(false);
			break;

		case 4:
			UI_START.SetActive(true);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(false);
			break;
		
		case 5:
			UI_START.SetActive(false);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(true);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(false);
			break;
		case 6:
			UI_START.SetActive(false);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(true);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(false);
			break;
			
		// State 7 hides every panel; the taming throw methods use it while the egg is in flight.
		case 7:
			UI_START.SetActive(false);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(false);
			break;
		case 8:
			UI_START.SetActive(false);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(true);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(false);
			if(!GameEnd){
				GameEnd = true;
			}
			break;
		case 9:
			UI_START.SetActive(false);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(true);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(false);
			// The GameEnd guard makes the reward grant and save run once, even though this case is
			// redrawn every frame while the clear panel is up.
			if(!GameEnd){
				GameEnd = true;
				SetData_Down_GetItems ();
			}
			break;
		case 10:
			UI_START.SetActive(false);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(true);
			UI_TAMING_ING.SetActive(false);
			break;
		case 11:
			UI_START.SetActive(false);
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR_WAIT.SetActive(false);
			UI_OVER_WAIT.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_TAMING_CHECK.SetActive(false);
			UI_TAMING_ING.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Order per frame: panels, cooldowns, back key, then touch checks.
	/// </summary>
	void Update(){
		SetUI ();
		Set_Stream ();
		Update_BackBtn ();
		CheckRay ();
	}

	/// <summary>
	/// A left click or tap casts from the camera through the pointer. Only colliders tagged
	/// PLAYERMM are sent Use_Skill.
	/// </summary>
	void CheckRay() {
		//click
		if(Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			hit = Physics2D.Raycast(ray.origin, ray.direction);
			if(hit.collider != null) {
				if(hit.collider.tag == "PLAYERMM"){
					hit.collider.gameObject.SendMessage("Use_Skill", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	/// <summary>
	/// Escape pauses from state 0 and resumes from state 1; in any other state it does nothing.
	/// </summary>
	void Update_BackBtn(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(State_UI == 1){
				toresume();
			}else if(State_UI == 0){
				topause();
			}
		}
	}

	/// <summary>
	/// Gold combines the map gold with its bonus. The copied totals drive both the reward display
	/// and the save, so the display is built before the data is stored.
	/// </summary>
	public void SetData_Down_GetItems(){
		GetGold = GameScript_Adv_Battle.instance.GET_MAP_GOLD + GameScript_Adv_Battle.instance.GET_MAP_GOLD_PLUS;
		GetRuby = GameScript_Adv_Battle.instance.GET_MAP_RUBY;
		GetCristal_3 = GameScript_Adv_Battle.instance.GET_CRISTAL_3;
		GetCristal_4 = GameScript_Adv_Battle.instance.GET_CRISTAL_4;
		GetCristal_5 = GameScript_Adv_Battle.instance.GET_CRISTAL_5;
		for(int i = 0; i < 6; i++){
			GetEggs[i] = GameScript_Adv_Battle.instance.GET_EGGS[i];
		}


		SetUI_Down_GetItems ();
		PlayerData_Save_Adv ();
	}

	/// <summary>
	/// Crystal and ruby panels are hidden when their count is zero or less. The gold panel is left
	/// as it is; it is only left unplaced by SetPosition_Get_Item when gold is not positive.
	/// </summary>
	void SetUI_Down_GetItems(){
		Label_Get_Gold.text = "+"+DataBaseScript.instance.Get_String_Number_Gold(GetGold);
		Label_Get_Ruby.text = "+"+DataBaseScript.instance.Get_String_Number_Gold(GetRuby);
		Label_Get_Cristal_3.text = "+"+DataBaseScript.instance.Get_String_Number_Gold(GetCristal_3);
		Label_Get_Cristal_4.text = "+"+DataBaseScript.instance.Get_String_Number_Gold(GetCristal_4);
		Label_Get_Cristal_5.text = "+"+DataBaseScript.instance.Get_String_Number_Gold(GetCristal_5);

		if(GetRuby <= 0){
			OBUI_GET_ITEM_RUBY.SetActive(false);
		}
		if(GetCristal_3 <= 0){
			OBUI_GET_ITEM_CRISTAL_3.SetActive(false);
		}
		if(GetCristal_4 <= 0){
			OBUI_GET_ITEM_CRISTAL_4.SetActive(false);
		}
		if(GetCristal_5 <= 0){
			OBUI_GET_ITEM_CRISTAL_5.SetActive(false);
		}


		if(GetMergemon_Index != 0){
			OBUI_GET_ITEM_MERGEMON.SetActive(true);

			int mm_rare = DataTableManager.Instance.refMergemon[GetMergemon_Index].MM_RARE;

			Sprite_Get_Mergemon.spriteName = "mm_"+GetMergemon_Index;
			Sprite_Flame_Get_Mergemon[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(GetMergemon_Index);
			Sprite_Flame_Get_Mergemon[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(GetMergemon_Index);
			Sprite_Glow_Get_Mergemon.color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(GetMergemon_Index);
			// Mergemon indexes below 12 get green frames and glow in place of their elemental
			// color, matching the warehouse branch in PlayerData_Save_Adv.
			if(GetMergemon_Index < 12){
				Sprite_Flame_Get_Mergemon[0].color = Color.green;
				Sprite_Flame_Get_Mergemon[1].color = Color.green;
				Sprite_Glow_Get_Mergemon.color = Color.green;
			}
		}else{
			OBUI_GET_ITEM_MERGEMON.SetActive(false);
		}


		//SetRune
		if(GameScript_Adv_Battle.instance.Bool_Get_Rune){
			// A rune reported by the battle script overrides any index set earlier through
			// Get_Rune_In.
			GetRune_Index = GameScript_Adv_Battle.instance.GET_MAP_RUNE_INDEX;
		}

		if(GetRune_Index != 0){
			OBUI_GET_ITEM_RUNE.SetActive(true);

			int rare = DataTableManager.Instance.refRune[GetRune_Index].R_STAR;
			int grade = DataTableManager.Instance.refRune[GetRune_Index].R_GRADE;
			int ab_type = DataTableManager.Instance.refRune[GetRune_Index].R_AB_INDEX;
			int kind = DataTableManager.Instance.refRune[GetRune_Index].R_TYPE;
			Sprite_Get_Rune.spriteName = "r_"+kind+"_"+ab_type;
			Sprite_Flame_Get_Rune[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(kind);
			Sprite_Flame_Get_Rune[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(kind);
			Sprite_Glow_Get_Rune.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(kind);
			OB_Star_Get_Rune.SendMessage("SetStar", rare, SendMessageOptions.DontRequireReceiver);
			Label_Rare_Rune.text = ""+DataBaseScript.instance.Get_Name_Rare(grade);
			Label_Rare_Rune.color = DataBaseScript.instance.Get_Color_By_Star(grade);
		}else{
			OBUI_GET_ITEM_RUNE.SetActive(false);
		}

		// The loop keeps the last element with a positive count. Example: GetEggs {0,2,0,1,0,0}
		// shows Egg_3 with "+1", although all counts are still saved.
		get_eggs_bool = false;
		int eleget = 0;
		int egg_got = 0;
		for(int i = 0 ; i < GetEggs.Length; i++){
			if(GetEggs[i] > 0){
				get_eggs_bool = true;
				eleget = i;
				egg_got = GetEggs[i];
			}
		}
		if(get_eggs_bool){
			OBUI_GET_ITEM_EGGS.SetActive(true);

			int elemental = eleget;
			Sprite_Get_Eggs.spriteName = "Egg_"+eleget;
			Sprite_Flame_Get_Eggs[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(elemental);
			Sprite_Flame_Get_Eggs[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(elemental);
			Sprite_Glow_Get_Eggs.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(elemental);
			Label_Get_Eggs_numb.text = "+"+egg_got;
			Label_Get_Eggs_numb.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(elemental);
		}else{
			OBUI_GET_ITEM_EGGS.SetActive(false);
		}



		SetPosition_Get_Item ();
	}

	/// <summary>
	/// Lays the shown rewards out left to right, 115 units apart from x -230, in one row at y 105.
	/// The mergemon, egg and rune slots wrap to a second row at y -5 once five slots are used.
	/// Example: with gold, ruby and all three crystals, the mergemon goes to column 5, which wraps
	/// to column 0 at x -230, y -5.
	/// </summary>
	void SetPosition_Get_Item(){
		int item_count = 0;
		int column = 0;
		if(GetGold > 0){
			column = item_count;
			OBUI_GET_POS_SETTING[0].transform.localPosition = new Vector3(-230+(115*column), 105, 0);
			item_count++;
		}
		if(GetRuby > 0){
			column = item_count;
			OBUI_GET_POS_SETTING[1].transform.localPosition = new Vector3(-230+(115*column), 105, 0);
			item_count++;
		}
		if(GetCristal_3 > 0){
			column = item_count;
			OBUI_GET_POS_SETTING[2].transform.localPosition = new Vector3(-230+(115*column), 105, 0);
			item_count++;
		}
		if(GetCristal_4 > 0){
			column = item_count;
			OBUI_GET_POS_SETTING[3].transform.localPosition = new Vector3(-230+(115*column), 105, 0);
			item_count++;
		}
		if(GetCristal_5 > 0){
			column = item_count;
			OBUI_GET_POS_SETTING[4].transform.localPosition = new Vector3(-230+(115*column), 105, 0);
			item_count++;
		}



		if(GetMergemon_Index != 0){
			column = item_count;
			if(column > 4){
				column = column - 5;
				OBUI_GET_POS_SETTING[5].transform.localPosition = new Vector3(-230+(115*column), -5, 0);
			}else{
				OBUI_GET_POS_SETTING[5].transform.localPosition = new Vector3(-230+(115*column), 105, 0);
			}
			item_count++;
		}
		if(get_eggs_bool){
			column = item_count;
			if(column > 4){
				column = column - 5;
				OBUI_GET_POS_SETTING[6].transform.localPosition = new Vector3(-230+(115*column), -5, 0);
			}else{
				OBUI_GET_POS_SETTING[6].transform.localPosition = new Vector3(-230+(115*column), 105, 0);
			}
			item_count++;
		}

		if(GetRune_Index != 0){
			column = item_count;
			if(column > 4){
				column = column - 5;
				OBUI_GET_POS_SETTING[7].transform.localPosition = new Vector3(-230+(115*column), -5, 0);
			}else{
				OBUI_GET_POS_SETTING[7].transform.localPosition = new Vector3(-230+(115*column), 105, 0);
			}
			item_count++;

		}
	}

	//Data Work
	public void PlayerData_Save_Adv(){
		// Adds the copied rewards to the save, stores cooldown charge and the local gem count,
		// then applies the mode's ticket and record updates. It finishes with a single SaveData
		// call.
		Singleton<DataManager>.Instance.gameData.Gold += GetGold;
		Singleton<DataManager>.Instance.gameData.Ruby += GetRuby;
		Singleton<DataManager>.Instance.gameData.Cristal[3] += GetCristal_3;
		Singleton<DataManager>.Instance.gameData.Cristal[4] += GetCristal_4;
		Singleton<DataManager>.Instance.gameData.Cristal[5] += GetCristal_5;
		for(int i = 0; i < 6; i++){
			Singleton<DataManager>.Instance.gameData.Skill_Coldtime_Stream[i] = Coldtime_Skill_Stream[i];
		}
		Singleton<DataManager>.Instance.gameData.Gem = Gem_Now;

		// Each mode spends one ticket. A new best stage is recorded, and ranking ids 7, 8 and 9
		// are reported for modes 0 to 2. Mode 3 records the best stage without a ranking call, and
		// mode 4 uses the tower ticket and keeps a record per battle difficulty.
		switch(GAME_MODE){
		case 0:
			Singleton<DataManager>.Instance.gameData.Ticket[0]--;
			if(Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[0] < GAME_NUMB){
				Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[0] = GAME_NUMB;
				SocialManager.instance.RankEnd(7, GAME_NUMB);
			}
			break;
		case 1:
			Singleton<DataManager>.Instance.gameData.Ticket[1]--;
			if(Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[1] < GAME_NUMB){
				Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[1] = GAME_NUMB;
				SocialManager.instance.RankEnd(8, GAME_NUMB);
			}
			break;
		case 2:
			Singleton<DataManager>.Instance.gameData.Ticket[2]--;
			if(Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[2] < GAME_NUMB){
				Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[2] = GAME_NUMB;
				SocialManager.instance.RankEnd(9, GAME_NUMB);
			}
			break;
		case 3:
			Singleton<DataManager>.Instance.gameData.Ticket[3]--;
			if(Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[3] < GAME_NUMB){
				Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[3] = GAME_NUMB;
			}
			break;
		case 4:
			Singleton<DataManager>.Instance.gameData.Ticket_Tower--;
			if(Singleton<DataManager>.Instance.gameData.Max_Tower[GameScript_Adv_Battle.instance.Difficult] < GAME_NUMB){
				Singleton<DataManager>.Instance.gameData.Max_Tower[GameScript_Adv_Battle.instance.Difficult] = GAME_NUMB;
				SocialManager.instance.RankEnd(10, GAME_NUMB);
			}
			break;
		}

		// Indexes below 12 only add to a warehouse count. Higher indexes are unlocked at grade 1
		// on the first catch, and every repeat catch is counted in MergeMon_Have.
		if(GetMergemon_Index != 0){
			if(GetMergemon_Index < 12){
				Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[GetMergemon_Index]++;
			}else{
				if(!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[GetMergemon_Index]){
					Singleton<DataManager>.Instance.gameData.MergeMon_Bool[GetMergemon_Index] = true;
					Singleton<DataManager>.Instance.gameData.MergeMon_Grade[GetMergemon_Index] = 1;
				}else{
					Singleton<DataManager>.Instance.gameData.MergeMon_Have[GetMergemon_Index]++;
				}
			}
		}


		//Set Rune

		if(GetRune_Index != 0){
			// The rune goes into the first free slot of its type's inventory, and a red notice
			// icon is flagged for it. Types outside 1 to 4 are not stored.
			int kind = DataTableManager.Instance.refRune[GetRune_Index].R_TYPE;
			int empty_num = DataBaseScript.instance.Check_Rune_Inven_Empty_Place(kind);
			switch(kind){
			case 1:
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[empty_num] = GetRune_Index;
				DataBaseScript.instance.Set_RedIcon_Rune(1, GetRune_Index);
				break;
			case 2:
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[empty_num] = GetRune_Index;
				DataBaseScript.instance.Set_RedIcon_Rune(2, GetRune_Index);
				break;
			case 3:
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[empty_num] = GetRune_Index;
				DataBaseScript.instance.Set_RedIcon_Rune(3, GetRune_Index);
				break;
			case 4:
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[empty_num] = GetRune_Index;
				DataBaseScript.instance.Set_RedIcon_Rune(4, GetRune_Index);
				break;
			}
		}

		//Set_Eggs
		for(int i = 0; i < GetEggs.Length; i++){
			// Every element's egg count is added, including elements that the reward panel did not
			// show.
			Singleton<DataManager>.Instance.gameData.Rare_Egg[i] += GetEggs[i];
		}


		// Time data is saved before SaveData, so the written save includes it.
		DataStreamManager.instance.Save_Time_Data ();
		Singleton<DataManager>.Instance.SaveData();
	}

	/// <summary>
	/// Called from Awake before any cooldown or gem display uses these values.
	/// </summary>
	public void PlayerData_Load_Adv(){
		Gem_Now = Singleton<DataManager>.Instance.gameData.Gem;
		for(int i = 0; i < 6; i++){
			Coldtime_Skill_Stream[i] = Singleton<DataManager>.Instance.gameData.Skill_Coldtime_Stream[i];
		}
	}






	//UI Work
	void togo_taming(){
		// Opens the taming panel with fresh labels. The state change shows it on the next SetUI.
		EffectManager_Click.instance.AudioPlay_Click (0);
		Check_UI_Taming ();
		instance.State_UI = 11;
	}

	void togo_taming_normal(){
		if(Taming_Free_Chance_Now > 0){
			EffectManager_Click.instance.AudioPlay_Click (0);
			// A free throw is spent before the egg is made. With no chances left, the click does
			// nothing, including its sound.
			Taming_Free_Chance_Now--;
			instance.State_UI = 7;
			GameScript_Adv_Battle.instance.Animator_Trainer.SetTrigger("attack");
			
			Instantiate(GameScript_Adv_Battle.instance.T_Egg_Normal, GameScript_Adv_Battle.instance.Pos_Trainer_Skill.position, transform.rotation);
		}
	}
	void togo_taming_gem(){
		if(Gem_Now >= Taming_Gem_Price){
			EffectManager_Click.instance.AudioPlay_Click (0);
			// Gems are taken from the local count only; the stored gem total changes when
			// PlayerData_Save_Adv runs.
			Gem_Now = Gem_Now - Taming_Gem_Price;
			instance.State_UI = 7;
			GameScript_Adv_Battle.instance.Animator_Trainer.SetTrigger("attack");
			
			Instantiate(GameScript_Adv_Battle.instance.T_Egg_Rare, GameScript_Adv_Battle.instance.Pos_Trainer_Skill.position, transform.rotation);
		}
	}

	void togiveup_taming(){
		EffectManager_Click.instance.AudioPlay_Click (0);
		// Moving to state 9 triggers the reward grant and save on the next SetUI.
		instance.State_UI = 9;
		//Bgm_Off
		BGM_MANAGER.instance.Bgm_Off ();
	}

	/// <summary>
	/// Records the current taming target as the caught mergemon for the reward step.
	/// </summary>
	public void Catch_Mergemon(){
		GetMergemon_Index = Taming_Index;
	}

	public void Get_Rune_In(int Rune_index_){
		GetRune_Index = Rune_index_;
	}

	public void Make_Catchble_Mergemon(){
		// Needs Make_Catchble_Mergemon_Black to have run first, because OB_TAMING_BLACK is null
		// until then.
		OB_TAMING_BLACK.SetActive(false);
		GameObject OB_SHOT1 =  Instantiate(GameScript_Adv_Battle.instance.TAMING_ENENYOB, GameScript_Adv_Battle.instance.TAMING_POS.position, transform.rotation) as GameObject;
		OB_SHOT1.SendMessage ("Set_Ob_Enemy", Taming_Index,SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Keeps the created object so that Make_Catchble_Mergemon can hide it later.
	/// </summary>
	public void Make_Catchble_Mergemon_Black(){
		OB_TAMING_BLACK = Instantiate(GameScript_Adv_Battle.instance.TAMING_ENENYOB_Black, GameScript_Adv_Battle.instance.TAMING_POS.position, transform.rotation) as GameObject;
		OB_TAMING_BLACK.SendMessage ("Set_Ob_Enemy", Taming_Index,SendMessageOptions.DontRequireReceiver);
	}

	void topause(){
		if(State_UI == 0){
			EffectManager_Click.instance.AudioPlay_Click (0);
			
			State_UI = 1;
			SetUI ();
			// Setting the time scale to 0 stops deltaTime-driven cooldowns and scaled waits until
			// toresume sets it back to 1.
			Time.timeScale = 0;
		}
	}
	void toresume(){
		if(State_UI == 1){
			EffectManager_Click.instance.AudioPlay_Click (0);
			
			State_UI = 0;
			SetUI ();
			Time.timeScale = 1;
		}
	}
	void toexit(){
		EffectManager_Click.instance.AudioPlay_Click (0);
		
		// The time scale is reset before leaving, so a scene loaded after a pause does not start
		// frozen.
		Time.timeScale = 1;
		Application.LoadLevel ("5_Loading_tolobby");
	}

	/// <summary>
	/// The auto-skill button is shown only when INAPP[4] is above 0. Its green or gray color comes
	/// from the AUTOSKILL preference, where 0 (or a missing key) means off.
	/// </summary>
	void SetUI_Option(){
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0){
			BTN_AUTOSKILL.SetActive(true);
		}else{
			BTN_AUTOSKILL.SetActive(false);
		}


		if(PlayerPrefs.GetInt ("AUTOSKILL") == 0){
			Sprite_AutoSkill.color = Color.gray;
			Label_AutoSkill.color = Color.gray;
		}else{
			Sprite_AutoSkill.color = Color.green;
			Label_AutoSkill.color = Color.green;
		}
	}

	/// <summary>
	/// Flips the AUTOSKILL preference between 0 and 1, then redraws its colors.
	/// </summary>
	void BTN_SK_AUTO(){
		if(PlayerPrefs.GetInt ("AUTOSKILL") == 0){
			PlayerPrefs.SetInt ("AUTOSKILL", 1);
		}else{
			PlayerPrefs.SetInt ("AUTOSKILL", 0);
		}
		
		SetUI_Option ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	/// <summary>
	/// Grays the sprite and both frames of one party slot in the main and middle views; the index
	/// must be 0 to 5.
	/// </summary>
	public void togray_screen_Monster(int egg_numb_){
		Sprite_Monster_Rare[egg_numb_].color = Color.gray;
		Sprite_Monster_Rare_Flame_1[egg_numb_].color = Color.gray;
		Sprite_Monster_Rare_Flame_2[egg_numb_].color = Color.gray;
		
		Sprite_Monster_Rare_Middle[egg_numb_].color = Color.gray;
		Sprite_Monster_Rare_Flame_1_Middle[egg_numb_].color = Color.gray;
		Sprite_Monster_Rare_Flame_2_Middle[egg_numb_].color = Color.gray;
	}
}
