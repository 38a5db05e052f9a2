/*
 * Presents one trainer skill row, identified by Numb, in a learn, upgrade, max or locked state.
 * SetUI reads the saved level from Skill_Lv and pulls the stat rows for the current and next
 * level. It writes the name, level, value change, cooldown and both prices, then picks which
 * button to show from Skill_Bool, the level cap and a prerequisite skill level. CheckBtn then
 * fades the learn and upgrade sprites by comparing each price with the ruby balance. Start,
 * re-enabling and a one-second poll in Update trigger the rebuild.
 */
using UnityEngine;

public class Btn_Skill_Lab : MonoBehaviour {
	public int Numb;
	public bool StartBool;
	public UILabel Label_Name; public UILabel Label_Infor; public UILabel Label_Infor_2;
	public UILabel Label_Lv; public UILabel Label_LearnPrice; public UILabel Label_UpgradePrice; 
	public UILabel Label_Value;public UILabel Label_Coldtime;public UILabel Label_LockText;
	float Stream_Time = 0f;
	public UISprite Sprite_Learn; public UISprite Sprite_Upgrade;
	public GameObject Btn_Learn;
	public GameObject Btn_Upgrade;
	public GameObject Btn_Max;
	public GameObject Btn_Locked;
	
	int This_Lv = 0;

	double Value_Need_Price_Learn = 0;
	double Value_Now_Price_Learn = 0;

	double Value_Need_Price = 0;
	double Value_Now_Price = 0;

	string f_string; string b_string;
	float Now_Data = 0f; float Next_Data = 0f;
	float Now_Cooltime = 0f;
	bool Can_Learn= false;

	int Need_Sk_Index;
	int Need_Sk_Value;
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
		This_Lv = Singleton<DataManager>.Instance.gameData.Skill_Lv [Numb];
		
		// Each row is read by position: [0] cooldown, [1] effect value, [2] learn price, [3]
		// upgrade price, [4] prerequisite skill index, [5] prerequisite level. The second row is
		// used only for its next-level value.
		float[] Data_1 = DataBaseScript.instance.Get_Data_Trainer_Skill_Value (Numb, This_Lv);
		float[] Data_2 = DataBaseScript.instance.Get_Data_Trainer_Skill_Value (Numb, This_Lv+1);
		
		Value_Now_Price_Learn = GameScript_Lobby_RENVATEC.instance.RUBY;
		// The cast drops any fraction of the price, so 149.9 becomes 149.
		Value_Need_Price_Learn = (int)Data_1[2];
		
		Value_Now_Price = GameScript_Lobby_RENVATEC.instance.RUBY;
		Value_Need_Price = (int)Data_1[3];
		
		Now_Data = Data_1[1]; Next_Data = Data_2[1];
		Can_Learn=false;
		Need_Sk_Index = (int)Data_1[4];
		Need_Sk_Value = (int)Data_1[5];
		Now_Cooltime = Data_1 [0];
		Label_Name.text = ""+DataBaseScript.instance.Get_String_Trainer_Skill_Name (Numb);
		
		// The prerequisite counts as met once that other skill's saved level reaches
		// Need_Sk_Value; an equal level passes.
		if( Singleton<DataManager>.Instance.gameData.Skill_Lv [Need_Sk_Index] >= Need_Sk_Value)
		{
			Can_Learn = true;
		}else
		{
			Can_Learn = false;
		}
		
		Label_LockText.text =  ""+DataBaseScript.instance.Get_String_Trainer_Skill_Name (Need_Sk_Index)+" Lv."+Need_Sk_Value;
		string[] String_Value = DataBaseScript.instance.Get_String_Trainer_Skill_FB(Numb);
		f_string = String_Value [0];b_string= String_Value[1];
		
		Label_Lv.text = "Lv."+This_Lv;
		// With f_string "+", b_string "%" and values 10 and 12, this gives "+10% -> [99ff00]+12%";
		// the bracket is an NGUI colour tag for the new value.
		Label_Value.text = f_string+Now_Data+b_string+" -> [99ff00]"+f_string+Next_Data+b_string;
		Label_Coldtime.text = ""+Now_Cooltime+""+DataTableManager.Instance.GetLanguageData(250);
		Label_UpgradePrice.text = ""+DataBaseScript.instance.Get_String_Number_Gold(Value_Need_Price);
		Label_LearnPrice.text = ""+DataBaseScript.instance.Get_String_Number_Gold(Value_Need_Price_Learn);

		// Both buttons are activated so the GetNumb_ messages reach them; the branches below then
		// hide whatever the current state does not need.
		Btn_Upgrade.SetActive(true);
		Btn_Learn.SetActive(true);
		Btn_Upgrade.SendMessage ("GetNumb_",Numb, SendMessageOptions.DontRequireReceiver);
		Btn_Learn.SendMessage ("GetNumb_",Numb, SendMessageOptions.DontRequireReceiver);
		
		if(Singleton<DataManager>.Instance.gameData.Skill_Bool [Numb])
		{
			Btn_Locked.SetActive(false);
			Btn_Learn.SetActive(false);
			// A learned skill below MAX_LV_SKILL shows Upgrade. At the cap it shows Max, and the
			// value label drops the arrow to show only the current value.
			if(DataBaseScript.instance.MAX_LV_SKILL (Numb) > This_Lv)
			{
				Btn_Upgrade.SetActive(true);
				Btn_Max.SetActive (false);
			}else
			{
				Btn_Upgrade.SetActive(false);
				Btn_Max.SetActive (true);
				Label_Value.text = "[99ff00]"+f_string+Now_Data+b_string;
			}
		}else
		{
			// An unlearned skill shows only its current value. It offers Learn when the
			// prerequisite is met, and otherwise the locked object, whose text names the required
			// skill and level.
			Btn_Upgrade.SetActive(false);
			Btn_Max.SetActive (false);
			Label_Value.text = "[99ff00]"+f_string+Now_Data+b_string;
			if(Can_Learn)
			{
				Btn_Learn.SetActive (true);
				Btn_Locked.SetActive (false);
			}else
			{
				Btn_Learn.SetActive (false);
				Btn_Locked.SetActive (true);
			}
		}
		
		
		
		CheckBtn ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time_Repeat < Stream_Time)
		{
			SetUI();
			Stream_Time = 0f;
		}else
		{
			Stream_Time += Time.deltaTime;
		}
	}
	
	void CheckBtn()
	{
		// Only the alpha changes here; no collider is switched for either button.
		if(Value_Need_Price <= Value_Now_Price)
		{
			Sprite_Upgrade.alpha = 1f;
		}else
		{
			Sprite_Upgrade.alpha = 0.4f;
		}

		if(Value_Need_Price_Learn <= Value_Now_Price_Learn)
		{
			Sprite_Learn.alpha = 1f;
		}else
		{
			Sprite_Learn.alpha = 0.4f;
		}
	}
}
