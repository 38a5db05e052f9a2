/*
 * Decides which quest rewards can be claimed and pays them out. Check_Red_Icon reads quest state
 * from DataManager's gameData and DataBaseScript, then turns on an overall badge and one badge per
 * quest group. Each claim method grants its reward and marks the quest as claimed or advances its
 * count. It then saves, asks the QUEST_ONOFF entries to redraw, and reruns Check_Red_Icon so the
 * badges stay in step. Ad-doubled claims pay double at once when INAPP[4] is above zero; otherwise
 * they pass the quest number to UnityAds_RENVATEC, and the public VideoView methods pay the doubled
 * amount.
 */
using UnityEngine;
using UnityEngine.Advertisements;//광고 있는 부분

public class Quest_Script : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the component that woke last, so other scripts reach it without a reference;
	/// a second Quest_Script would replace the first.
	/// </summary>
	public static Quest_Script instance;

	////////////////////////////Class PopUp Ob Start
	public GameObject Red_Icon;
	/// <summary>
	/// Shared badge for the level and merge groups; either group turns it on.
	/// </summary>
	public GameObject Red_Icon_1_Speacial;
	
	public GameObject Red_Icon_1_1_Level;
	public GameObject Red_Icon_1_2_Merge;

	public GameObject Red_Icon_3_Normal;

	public GameObject Red_Icon_4_Repeat;

	////////////////////////////Class PopUp Ob End
	float Stream_Time;

	/// <summary>
	/// Each entry gets a SetUI message after a claim; entries with no SetUI handler are skipped
	/// silently.
	/// </summary>
	public GameObject[] QUEST_ONOFF;

	bool Check_Bool_Quest;

	bool check_bool_q_1_speacial;

	bool check_bool_q_1_1_level;
	bool check_bool_q_1_2_merge;

	bool check_bool_q_3_normal;

	bool check_bool_q_4_repeat;

	float Time_Repeat=1;

	/// <summary>
	/// Highest normal quest number scanned; Check_Red_Icon checks quests 1 through this value
	/// inclusive, e.g. 10 checks quests 1 to 10.
	/// </summary>
	public int Max_Quest_Inven_Normal =10; //노말 퀘스트중 최대치 ..한계치를 나타냄

	  
	/// <summary>
	/// Highest repeat quest number scanned, inclusive in the same way, so 9 checks quests 1 to 9.
	/// </summary>
	public int Max_Quest_Inven = 9; // 마지막 반복 퀘스트 중 최대 한계치
	

	void Awake()
	{ 
		instance =this;

		
	}

	// Use this for initialization
	void Start () {

		// Sets the badges once at start; after that only the claim methods that call
		// Check_Red_Icon refresh them.
		Check_Red_Icon();

	}	

	// Update is called once per frame
	void Update () {

		if (Time_Repeat < Stream_Time) //함수처리 1초에 한번씩
		{
			Stream_Time = 0;
		}
		else
		{
			Stream_Time += Time.deltaTime;
		}




	}



	/// <summary>
	/// Called after every reward so each quest panel redraws from the updated gameData.
	/// </summary>
	public void SetUI_ONOFF()
	{
		for (int i = 0; i < QUEST_ONOFF.Length; i++)
		{
			QUEST_ONOFF[i].SendMessage("SetUI", SendMessageOptions.DontRequireReceiver);
	
		}
	}



	/// <summary>
	/// Rebuilds every badge from scratch: all flags start false and the loops can only set them
	/// true, so a badge is on exactly when at least one quest in its group qualifies.
	/// </summary>
	public void Check_Red_Icon()
	{
		Check_Bool_Quest = false;

		check_bool_q_1_speacial = false;
		
		check_bool_q_1_1_level = false;
		check_bool_q_1_2_merge = false;

		check_bool_q_3_normal = false;

		check_bool_q_4_repeat = false;



		// Level quests 1 to 50. A quest counts once playerLevel has reached its number, its
		// End_Level flag is still false and entry 1 of Get_Quest_Level_Item is non-zero. At level
		// 3, for example, only quests 1 to 3 are tested. Quest_LV_Quest_End_Level needs at least
		// 51 slots.
		for (int i = 1; i < 51; i++)
		{
			if (Singleton<DataManager>.Instance.gameData.playerLevel >= i)
			{
				if (Singleton<DataManager>.Instance.gameData.Quest_LV_Quest_End_Level[i] == false) //아직 보상을 못받은 퀘스트
				{

					if (DataBaseScript.instance.Get_Quest_Level_Item(i)[1] != 0)//보상이 0 골드 or 다른 아이템지급 다 해당
					{
						
						Check_Bool_Quest = true;

						check_bool_q_1_speacial = true;

						check_bool_q_1_1_level = true;


					}
				}
			}
		}

		// Merge quests sit at indexes 7 to 11: one counts when that monster is unlocked in
		// MergeMon_Bool and its End_Build flag is still false.
		for (int i = 7; i < 12; i++)
		{
			if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[i] == true)
			{
				if (Singleton<DataManager>.Instance.gameData.Quest_LV_Quest_End_Build[i] == false) //아직 보상을 못받은 퀘스트
				{
					check_bool_q_1_speacial = true;
					Check_Bool_Quest = true;

					check_bool_q_1_2_merge = true;
				}
			}
		}


		// Normal quests: DataBaseScript.Quest_Bool_Normal alone decides whether each one can be
		// claimed.
		for (int i = 1; i < Max_Quest_Inven_Normal+1; i++) //언락 되었는가 안되었는가?
		{
			if (DataBaseScript.instance.Quest_Bool_Normal(i) == true)		// 잡은 몬스터가 반복퀘스트 리미트 이상이여서 이제 보상받을수 노말 퀘스트
			{
				Check_Bool_Quest = true;

				check_bool_q_3_normal = true;
			}


		}

	

		// Repeat quests: DataBaseScript.Quest_Bool alone decides whether each one can be claimed.
		for (int i = 1; i < Max_Quest_Inven + 1; i++) //언락 되었는가 안되었는가?
		{
			if (DataBaseScript.instance.Quest_Bool(i) == true)		// 잡은 몬스터가 반복퀘스트 리미트 이상이여서 이제 보상받을수 있음을 검증.
			{
				Check_Bool_Quest = true;
				check_bool_q_4_repeat=true;	

			}


		}

		
		// Each badge follows its flag directly, so it hides again once the last claimable quest in
		// its group is taken.
		if (Check_Bool_Quest == true)
		{
			Red_Icon.SetActive(true);
		}
		else
		{
			Red_Icon.SetActive(false);
		}

		if (check_bool_q_1_speacial == true)
		{
			Red_Icon_1_Speacial.SetActive(true);
		}
		else
		{
			Red_Icon_1_Speacial.SetActive(false);
		}

		if (check_bool_q_1_1_level == true)
		{
			Red_Icon_1_1_Level.SetActive(true);
		}
		else
		{
			Red_Icon_1_1_Level.SetActive(false);
		}
		if (check_bool_q_1_2_merge == true)
		{
			Red_Icon_1_2_Merge.SetActive(true);
		}
		else
		{
			Red_Icon_1_2_Merge.SetActive(false);
		}

		if (check_bool_q_3_normal == true)
		{
			Red_Icon_3_Normal.SetActive(true);
		}
		else
		{
			Red_Icon_3_Normal.SetActive(false);
		}

		 //4Repeat_ION
		if (check_bool_q_4_repeat == true)
		{
			Red_Icon_4_Repeat.SetActive(true);
		}
		else
		{
			Red_Icon_4_Repeat.SetActive(false);
		}

	}

	/// <summary>
	/// Claims level quest q_n. Entry 1 of Get_Quest_Level_Item picks the path. A value of 12 or
	/// more is used directly as a merge monster index: an unlocked monster gets one more owned, and
	/// a new one is unlocked at grade 1. Below 12 it is a field tier, made on the field when
	/// Can_Possible_Make allows; when it fails the red gauge text is shown.
	/// </summary>
	void QuestEnd_Level(int q_n)
	{


		int Item_Quest = DataBaseScript.instance.Get_Quest_Level_Item(q_n)[1];

		if (Item_Quest >= 12 || GameScript_Lobby_RENVATEC.instance.Can_Possible_Make() == true)
		{
			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager_Click.instance.AudioPlay_Click(0);

			bool NewMake_mon= false;

			// Marked claimed here, so later Check_Red_Icon scans skip this quest.
			Singleton<DataManager>.Instance.gameData.Quest_LV_Quest_End_Level[q_n] = true;

			if (Item_Quest < 12)
			{
				GameScript_Lobby_RENVATEC.instance.Make_Merge_Mon_Direct_Tier(Item_Quest);
			}
			else
			{
				// An unlocked monster only gains a count; a first unlock also sets NewMake_mon so
				// the reward effect can be told it is new.
				if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[Item_Quest] == true)
				{
					Singleton<DataManager>.Instance.gameData.MergeMon_Have[Item_Quest]++;
					//몬스터 트리에 저장
				}
				else
				{
					Singleton<DataManager>.Instance.gameData.MergeMon_Bool[Item_Quest] = true;
					//몬스터 트리에 저장
					Singleton<DataManager>.Instance.gameData.MergeMon_Grade[Item_Quest] = 1;
					NewMake_mon = true;

				}
			}

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save();


			GameScript_Lobby_RENVATEC.instance.CloseUI();

			// Spawns the reward pop-up and passes it a two-element array, monster index and count
			// 1; 'set_new' follows only on a first unlock.
			GameObject EF_MergeMonEnd = Instantiate(EffectManager.instance.OB_GET_Mergemon);

			int[] Plus_Mergemon = { Item_Quest, 1 };
			EF_MergeMonEnd.SendMessage("GetMergemonData", Plus_Mergemon, SendMessageOptions.DontRequireReceiver);
		


			if (NewMake_mon == true)
			{
				EF_MergeMonEnd.SendMessage("set_new", SendMessageOptions.DontRequireReceiver);

			}

		}
		else
		{
			GameScript_Lobby_RENVATEC.instance.CloseUI();

			// Joins language strings 214 and 215 as "first (second)" and floats it in red
			// through TextUP.
			string PointStat = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")"; //게이지 부족 게이지 부족함
			UIEF_W_Script.instance.TextUP(PointStat, Color.red);
		}


	}

	/// <summary>
	/// Claims merge quest q_n only when Can_Possible_Make allows a new monster. It then marks the
	/// quest claimed and creates the tier from Get_Quest_Merge_Item, saves, closes the UI and shows
	/// the reward pop-up. Otherwise it only closes the UI and shows the red text.
	/// </summary>
	void QuestEnd_Build(int q_n)
	{




		if (GameScript_Lobby_RENVATEC.instance.Can_Possible_Make() == true)
		{
			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager_Click.instance.AudioPlay_Click(0);

			int Merge_Mon_Get = DataBaseScript.instance.Get_Quest_Merge_Item(q_n);

			Singleton<DataManager>.Instance.gameData.Quest_LV_Quest_End_Build[q_n] = true;

			GameScript_Lobby_RENVATEC.instance.Make_Merge_Mon_Direct_Tier(Merge_Mon_Get);

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save();


			GameScript_Lobby_RENVATEC.instance.CloseUI();
			GameObject EF_MergeMonEnd = Instantiate(EffectManager.instance.OB_GET_Mergemon);

			int[] Plus_Mergemon = { Merge_Mon_Get, 1 };
			EF_MergeMonEnd.SendMessage("GetMergemonData", Plus_Mergemon, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			GameScript_Lobby_RENVATEC.instance.CloseUI();
			string PointStat = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")"; //게이지 부족 게이지 부족함
			UIEF_W_Script.instance.TextUP(PointStat, Color.red);

		}
	}
	/// <summary>
	/// Pays the normal quest amount as SOULSTONE and raises QuestLv_Normal[q_n] by one; nothing
	/// happens unless Quest_Bool_Normal reports it claimable.
	/// </summary>
	void QuestEnd_Normal(int q_n)
	{
		
		if (DataBaseScript.instance.Quest_Bool_Normal(q_n) == true)
		{
			//몬스터
			int GEM_Qu = DataBaseScript.instance.Quest_Get_Gem_Normal(q_n);

			GameScript_Lobby_RENVATEC.instance.SOULSTONE += GEM_Qu;

			Singleton<DataManager>.Instance.gameData.QuestLv_Normal[q_n] +=1;

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save();


			SetUI_ONOFF();

			EffectManager.instance.SystemMessage_Soulstone("+"+ GEM_Qu, 0);

			Check_Red_Icon();

			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager_Click.instance.AudioPlay_Click(0);


		}

		
	}

	/// <summary>
	/// With INAPP[4] above zero, the doubled reward is paid immediately with no ad; otherwise the
	/// quest number goes to UnityAds_RENVATEC. The click effect plays on both paths.
	/// </summary>
	void QuestEnd_Normal_Video(int q_n)
	{

		if (DataBaseScript.instance.Quest_Bool_Normal(q_n) == true)
		{
			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager_Click.instance.AudioPlay_Click(0);

			if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
				Quest_End_Normal_VideoView(q_n);
			else
				UnityAds_RENVATEC.instance.ViewViedeo_Quest_Normal(q_n);

		}


	}

	/// <summary>
	/// Pays twice the normal amount as SOULSTONE, e.g. 15 becomes 30, then does the same
	/// bookkeeping as QuestEnd_Normal. It does not check Quest_Bool_Normal itself, so callers must
	/// have done so.
	/// </summary>
	public void Quest_End_Normal_VideoView(int q_numb)
	{
		//몬스터
		int GEM_Qu = DataBaseScript.instance.Quest_Get_Gem_Normal(q_numb)*2;

		GameScript_Lobby_RENVATEC.instance.SOULSTONE += GEM_Qu;

		Singleton<DataManager>.Instance.gameData.QuestLv_Normal[q_numb] += 1;


		GameScript_Lobby_RENVATEC.instance.PlayerData_Save();


		SetUI_ONOFF();

		EffectManager.instance.SystemMessage_Soulstone("+" + GEM_Qu, 0);

		Check_Red_Icon();
	}



	/////////////////////////////////////// 젬 퀘스트


	void QuestEnd_Normal_Gem(int q_n)
	{

		// Same as QuestEnd_Normal, but the amount goes to GEM and is shown with the gem message.
		if (DataBaseScript.instance.Quest_Bool_Normal(q_n) == true)
		{
			//몬스터
			int GEM_Qu = DataBaseScript.instance.Quest_Get_Gem_Normal(q_n);

			GameScript_Lobby_RENVATEC.instance.GEM += GEM_Qu;

			Singleton<DataManager>.Instance.gameData.QuestLv_Normal[q_n] += 1;
 
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save();


			SetUI_ONOFF();

			EffectManager.instance.SystemMessage_Gem("+" + GEM_Qu, 0);

			Check_Red_Icon();

			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager_Click.instance.AudioPlay_Click(0);

		}
		
	}

	/// <summary>
	/// Gem form of QuestEnd_Normal_Video, sending the gem ad request when INAPP[4] is zero or less.
	/// </summary>
	void QuestEnd_Normal_Video_Gem(int q_n)
	{

		if (DataBaseScript.instance.Quest_Bool_Normal(q_n) == true)
		{
			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager_Click.instance.AudioPlay_Click(0);

			if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
				Quest_End_Normal_VideoView_Gem(q_n);
			else
				UnityAds_RENVATEC.instance.ViewViedeo_Quest_Normal_Gem(q_n);

		}


	}

	/// <summary>
	/// Doubled gem payout, e.g. 10 becomes 20, with no claimability check of its own.
	/// </summary>
	public void Quest_End_Normal_VideoView_Gem(int q_numb)
	{
		//몬스터
		int GEM_Qu = DataBaseScript.instance.Quest_Get_Gem_Normal(q_numb) * 2;

		GameScript_Lobby_RENVATEC.instance.GEM += GEM_Qu;

		Singleton<DataManager>.Instance.gameData.QuestLv_Normal[q_numb] += 1;


		GameScript_Lobby_RENVATEC.instance.PlayerData_Save();


		SetUI_ONOFF();

		EffectManager.instance.SystemMessage_Gem("+" + GEM_Qu, 0);

		Check_Red_Icon();
	}




	//////////////////////////// Repeat 젬 퀘스트


	void QuestEnd(int q_n)
	{

		// Repeat quest claim: pays Quest_Get_Gem as GEM and calls Quest_Minus on DataBaseScript
		// instead of raising QuestLv_Normal.
		if (DataBaseScript.instance.Quest_Bool(q_n) == true)
		{
			int GEM_Qu = DataBaseScript.instance.Quest_Get_Gem(q_n);

			GameScript_Lobby_RENVATEC.instance.GEM += GEM_Qu;

			DataBaseScript.instance.Quest_Minus(q_n);

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save();


			SetUI_ONOFF();

			EffectManager.instance.SystemMessage_Gem("+" + GEM_Qu, 0);

			Check_Red_Icon();

			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager_Click.instance.AudioPlay_Click(0);

		}

		
	}

	/// <summary>
	/// Ad-doubled repeat claim; INAPP[4] above zero pays immediately instead of requesting the ad.
	/// </summary>
	void QuestEnd_Video(int q_n)
	{

		if (DataBaseScript.instance.Quest_Bool(q_n) == true)
		{
			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager_Click.instance.AudioPlay_Click(0);

			if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
				Quest_End_VideoView(q_n);
			else UnityAds_RENVATEC.instance.ViewViedeo_Quest (q_n);

		}


	}

	/// <summary>
	/// Pays twice Quest_Get_Gem as GEM and calls Quest_Minus, as QuestEnd does once; it checks
	/// nothing itself.
	/// </summary>
	public void Quest_End_VideoView(int q_numb)
	{
		int GEM_Qu = DataBaseScript.instance.Quest_Get_Gem(q_numb)*2;

		GameScript_Lobby_RENVATEC.instance.GEM += GEM_Qu;

		DataBaseScript.instance.Quest_Minus(q_numb);

		GameScript_Lobby_RENVATEC.instance.PlayerData_Save();


		SetUI_ONOFF();

		EffectManager.instance.SystemMessage_Gem("+" + GEM_Qu, 0);

		Check_Red_Icon();
	}
}
