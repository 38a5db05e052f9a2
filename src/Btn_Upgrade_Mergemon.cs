/*
 * Shows one of six enhancement tracks, chosen by Numb, for the monster currently selected in the
 * lobby. SetUI reads the track's saved level for that monster and the current and next percentage
 * bonus. It also reads the count of elemental stones matching the monster's element, which serves
 * as the balance. The row is usable only when the monster's saved grade reaches Value_Need_star;
 * otherwise only the locked panel shows. Update does nothing, so the row refreshes only on Start
 * and on each later enable.
 */
using UnityEngine;

public class Btn_Upgrade_Mergemon : MonoBehaviour {
	public int Numb;
	public bool StartBool;
	public UILabel Label_Name; public UILabel Label_Lv; public UILabel Label_UpgradePrice; 
	public UILabel Label_Value;
	float Stream_Time = 0f;

	public UISprite Sprite_Upgrade; public UISprite Sprite_Stone;


	public GameObject UI_ACTIVE;
	public GameObject UI_LOCKED;
	public GameObject Btn_Upgrade;
	public GameObject Btn_Max;
	
	int This_Lv = 0;

	public int Value_Need_star;
	int Value_Now_star;
	
	double Value_Need = 0;
	double Value_Now = 0;

	string f_string; string b_string;
	float Now_Data = 0f; float Next_Data = 0f;

	bool Bool_Unlocked = false;
	string string_sprite_stone;
	int Elemental_type;
	int Index_ = 1;// Numb
	float Time_Repeat = 1f;
	// Use this for initialization
	void Start () {
		if(!StartBool)
		{
			SetUI();
			StartBool = true;
		}
	}

	void OnEnable()
	{
		if(StartBool)
		{
			SetUI ();
		}
	}

	void SetUI()
	{
		// A selection of 0 is mapped to index 12 before the lookups; any other selection is used
		// as it is.
		Index_ = GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb;
		if(Index_ == 0)
		{
			Index_ = 12;
		}
		Elemental_type = DataTableManager.Instance.refMergemon [Index_].MM_ELEMENTAL;
		if(Index_ == 0)
		{
			Index_ = 1;
		}

		// These are cleared before the switch, so a Numb outside 1 to 6 shows level 0 and zero
		// values instead of what the previous refresh left.
		This_Lv = 0;

		Value_Now = 0;
		Now_Data = 0f;
		Next_Data = 0f;

		// Each case reads its own per-monster level array and per-level percentage getter. All six
		// take the balance from the stone count indexed by the monster's element.
		switch(Numb)
		{
		case 1:
			This_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_1[Index_];
			Value_Now = GameScript_Lobby_RENVATEC.instance.Elemental_Stone[Elemental_type];
			Now_Data = DataBaseScript.instance.Get_Plus_Damage_Persent_By_Lv(This_Lv);
			Next_Data =  DataBaseScript.instance.Get_Plus_Damage_Persent_By_Lv(This_Lv+1);
			break;
		case 2:
			This_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_2[Index_];
			Value_Now = GameScript_Lobby_RENVATEC.instance.Elemental_Stone[Elemental_type];

			Now_Data = DataBaseScript.instance.Get_Plus_Hp_Persent_By_Lv(This_Lv);
			Next_Data =  DataBaseScript.instance.Get_Plus_Hp_Persent_By_Lv(This_Lv+1);
			break;
		case 3:
			This_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_3[Index_];
			Value_Now = GameScript_Lobby_RENVATEC.instance.Elemental_Stone[Elemental_type];

			Now_Data = DataBaseScript.instance.Get_Plus_Cri_Per_Persent_By_Lv(This_Lv);
			Next_Data =  DataBaseScript.instance.Get_Plus_Cri_Per_Persent_By_Lv(This_Lv+1);
			break;
		case 4:
			This_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_4[Index_];
			Value_Now = GameScript_Lobby_RENVATEC.instance.Elemental_Stone[Elemental_type];

			Now_Data = DataBaseScript.instance.Get_Plus_Defense_Persent_By_Lv(This_Lv);
			Next_Data =  DataBaseScript.instance.Get_Plus_Defense_Persent_By_Lv(This_Lv+1);


			break;
		case 5:
			This_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_5[Index_];
			Value_Now = GameScript_Lobby_RENVATEC.instance.Elemental_Stone[Elemental_type];

			Now_Data = DataBaseScript.instance.Get_Plus_Cri_Dam_Persent_By_Lv(This_Lv);
			Next_Data =  DataBaseScript.instance.Get_Plus_Cri_Dam_Persent_By_Lv(This_Lv+1);


			break;
		case 6:
			This_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_6[Index_];
			Value_Now = GameScript_Lobby_RENVATEC.instance.Elemental_Stone[Elemental_type];

			Now_Data = DataBaseScript.instance.Get_Plus_TrueDam_Persent_By_Lv(This_Lv);
			Next_Data =  DataBaseScript.instance.Get_Plus_TrueDam_Persent_By_Lv(This_Lv+1);

			break;
		}

		// The stone icon and the price colour both follow the element; element 3, for example,
		// uses sprite "E_Stone_3".
		Sprite_Stone.spriteName = "E_Stone_"+Elemental_type;

		Label_UpgradePrice.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(Elemental_type);

		// Only This_Lv is passed in; neither the track nor the monster index enters the price
		// lookup.
		Value_Need = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(This_Lv);
		
		f_string = "+"; b_string = "%";
		
		Value_Now_star = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[Index_];
		
		// A grade equal to the requirement unlocks. With Value_Need_star 3, grade 3 unlocks and
		// grade 2 shows UI_LOCKED.
		if(Value_Need_star <= Value_Now_star)
		{
			Bool_Unlocked = true;
		}else
		{
			Bool_Unlocked = false;
		}
		
		Label_Lv.text = "+"+This_Lv;
		if(Bool_Unlocked)
		{
			UI_ACTIVE.SetActive (true);
			UI_LOCKED.SetActive (false);
			Label_Value.text = f_string+Now_Data+b_string+" -> [99ff00]"+f_string+Next_Data+b_string;
			
			Label_UpgradePrice.text = ""+DataBaseScript.instance.Get_String_Number_Gold(Value_Need);
			
			// Upgrading stays available below MAX_Upgrade_Elemental_Stone. At the cap the Max
			// marker shows, and the value label keeps only the current bonus.
			if(DataBaseScript.instance.MAX_Upgrade_Elemental_Stone() > This_Lv)
			{
				Btn_Upgrade.SetActive(true);
				Btn_Upgrade.SendMessage ("GetNumb_",Numb, SendMessageOptions.DontRequireReceiver);
				Btn_Max.SetActive (false);
			}else
			{
				Btn_Upgrade.SetActive(false);
				Btn_Max.SetActive (true);
				Label_Value.text = "[99ff00]"+f_string+Now_Data+b_string;
			}
		}else
		{
			// In the locked state the value and price labels keep their earlier text, while
			// CheckBtn still sets the sprite alpha from the new price.
			UI_ACTIVE.SetActive (false);
			UI_LOCKED.SetActive (true);
		}
		
		CheckBtn ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void CheckBtn()
	{
		// Compares the stone count against the price; only the alpha changes here.
		if(Value_Need <= Value_Now)
		{
			Sprite_Upgrade.alpha = 1f;
		}else
		{
			Sprite_Upgrade.alpha = 0.4f;
		}
	}
}
