/*
 * Shows one lab upgrade row, chosen by Numb, paid in gold when Gold_Bool is set and in rubies
 * otherwise. SetUI reads the saved level from Lab_Upgrade_Lv and takes the effect value, price and
 * level cap from the Get_Data_Lab_Value rows for the current and next level. It shows either the
 * upgrade button or the max marker, then calls CheckBtn, which fades the upgrade sprite when the
 * chosen balance is short. The row refreshes on first Start, on each later enable and roughly once
 * a second.
 */
using UnityEngine;

public class Btn_Upgrade_Lab_1 : MonoBehaviour {
	public bool Gold_Bool;
	public int Numb;
	public bool StartBool;
	public UILabel Label_Name; public UILabel Label_Infor; public UILabel Label_Lv; public UILabel Label_UpgradePrice; 
	public UILabel Label_Value;
	float Stream_Time = 0f;

	public UISprite Sprite_Upgrade;
	public GameObject Btn_Upgrade;
	public GameObject Btn_Max;
	public GameObject Btn_Locked;
	
	int This_Lv = 0;
	
	double Value_Need_Price = 0;
	double Value_Now_Price = 0;
	
	string f_string; string b_string;
	float Now_Data = 0f; float Next_Data = 0f;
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
		This_Lv = Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv [Numb];
		
		Value_Now_Price = GameScript_Lobby_RENVATEC.instance.RUBY;
		// The ruby balance read above is replaced when Gold_Bool is set, so CheckBtn compares
		// against that currency instead.
		if(Gold_Bool)
		{
			Value_Now_Price = GameScript_Lobby_RENVATEC.instance.GOLD;
		}
		
		// Rows are read by position: [0] effect value, [1] price, [2] level cap. The next-level
		// row is used only for its value.
		Value_Need_Price = DataBaseScript.instance.Get_Data_Lab_Value (Numb, This_Lv)[1];
		
		Now_Data = DataBaseScript.instance.Get_Data_Lab_Value (Numb, This_Lv)[0]; Next_Data =  DataBaseScript.instance.Get_Data_Lab_Value (Numb, This_Lv+1)[0];
		
		string[] String_Value = DataBaseScript.instance.Get_String_Lab_FB (Numb);
		f_string = String_Value [0];b_string= String_Value[1];
		
		Label_Lv.text = "Lv."+This_Lv;
		Label_Value.text = f_string+Now_Data+b_string+" -> [99ff00]"+f_string+Next_Data+b_string;

		Label_UpgradePrice.text = ""+DataBaseScript.instance.Get_String_Number_Gold(Value_Need_Price);

		// Upgrading is offered while the cap in the current row exceeds the level. For example, a
		// cap of 10 shows Upgrade at level 9 and Max at level 10.
		if((int)DataBaseScript.instance.Get_Data_Lab_Value (Numb, This_Lv)[2] > This_Lv)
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

		// The locked object is hidden on every refresh, whatever the level.
		Btn_Locked.SetActive(false);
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
		if(Value_Need_Price <= Value_Now_Price)
		{
			Sprite_Upgrade.alpha = 1f;
		}else
		{
			Sprite_Upgrade.alpha = 0.4f;
		}
	}
}
