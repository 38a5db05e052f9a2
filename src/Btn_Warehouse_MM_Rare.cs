/*
 * Shows the stored count of rare eggs for one element index, Index_, with a get button. SetUI
 * builds the title from language entry 512 and the element's name and tints it by element. It then
 * reads the count from Rare_Egg and ends in CheckBtn, which fades the get sprite when no egg is
 * stored. Start, re-enabling and a one-second poll call SetUI.
 */
using UnityEngine;

public class Btn_Warehouse_MM_Rare : MonoBehaviour {
	public bool StartBool;
	public UILabel Label_Name;
	public UILabel Label_Have;
	
	public UISprite Sprite_MM;
	
	float Stream_Time = 0f;
	
	public UISprite Sprite_Get;
	public GameObject Btn_Get;
	public GameObject Btn_Lock;
	bool Bool_Unlocked = false;
	

	int Egg_Have = 0;
	
	public int Index_ = 1;// Numb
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
        Label_Name.text = DataTableManager.Instance.GetLanguageData(512) + "(" + DataBaseScript.instance.Get_Name_Elemental(Index_) + ")";
        // Index 0 drops the parenthesised element name and shows the language text alone.
        if (Index_ == 0)
        {
            Label_Name.text = DataTableManager.Instance.GetLanguageData(512);
        }
        
		Label_Name.color =  DataBaseScript.instance.Get_Color_Elemental_By_Numb(Index_);
			
		Egg_Have =  Singleton<DataManager>.Instance.gameData.Rare_Egg [Index_];
		// This is set true on every refresh, so the get button is shown and receives its index
		// each time.
		Bool_Unlocked = true;
		
		if(Bool_Unlocked)
		{
			Label_Have.text = "x"+Egg_Have;
			Label_Have.color = Color.white;
			// A count of zero or less turns red; for example, "x0" shows in red, with the sprite
			// at 0.3 alpha.
			if(Egg_Have <= 0)
			{
				Label_Have.color = Color.red;
			}
			Btn_Get.SetActive(true);
			Btn_Get.SendMessage ("GetNumb_",Index_, SendMessageOptions.DontRequireReceiver);
			Btn_Lock.SetActive (false);
		}else
		{
			Label_Have.text = "x0";
			Btn_Get.SetActive(false);
			Btn_Lock.SetActive (true);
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
		if(1 <= Egg_Have)
		{
			Sprite_Get.alpha = 1f;
		}else
		{
			Sprite_Get.alpha = 0.3f;
		}
	}
}
