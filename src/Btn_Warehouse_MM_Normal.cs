/*
 * Shows how many copies of one monster, set by Index_, are stored in the warehouse. A get button
 * shows for monsters marked in MergeMon_Bool, and a lock object otherwise. SetUI titles the entry
 * with language entry 511 plus the monster name in parentheses and writes the stored count.
 * CheckBtn then fades the get sprite when none are stored. The entry refreshes on first Start, on
 * each later enable and about once a second.
 */
using UnityEngine;

public class Btn_Warehouse_MM_Normal : MonoBehaviour {
	public bool StartBool;
	public UILabel Label_Name;
	public UILabel Label_Have;
	
	public UISprite Sprite_MM;
	
	float Stream_Time = 0f;
	
	public UISprite Sprite_Get;
	public GameObject Btn_Get;
	public GameObject Btn_Lock;
	bool Bool_Unlocked = false;
	
	int Mergemon_Have = 0;

	int Elemental_type;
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
		// Unity calls OnEnable before Start the first time, so the flag leaves that first fill to
		// Start.
		if(StartBool)
		{
			SetUI ();
		}
	}

	void SetUI()
	{
		Elemental_type = DataTableManager.Instance.refMergemon [Index_].MM_ELEMENTAL;
		Sprite_MM.spriteName = "mm_"+Index_;
		Label_Name.text = DataTableManager.Instance.GetLanguageData(511)+"("+DataBaseScript.instance.Get_Name_Mergemon(Index_)+")";
		
		Mergemon_Have =  Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse [Index_];
		if(Singleton<DataManager>.Instance.gameData.MergeMon_Bool[Index_])
		{
			Bool_Unlocked = true;
		}
		else
		{
			Bool_Unlocked = false;
		}
		
		if(Bool_Unlocked)
		{
			Label_Have.text = "x"+Mergemon_Have;
			Label_Have.color = Color.white;
			// The count turns red at zero or below; resetting to white first keeps a refilled
			// count from staying red.
			if(Mergemon_Have <= 0)
			{
				Label_Have.color = Color.red;
			}
			Btn_Get.SetActive(true);
			// GetNumb_ is sent only in the unlocked branch, after activation, because SendMessage
			// skips inactive objects.
			Btn_Get.SendMessage ("GetNumb_",Index_, SendMessageOptions.DontRequireReceiver);


			Btn_Lock.SetActive (false);
		}else
		{
			Label_Have.text = "x"+Mergemon_Have;
			if(Mergemon_Have <= 0)
			{
				Label_Have.color = Color.red;
			}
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
		// At least one stored copy gives full alpha, and zero gives 0.3; the button stays active
		// either way.
		if(1 <= Mergemon_Have)
		{
			Sprite_Get.alpha = 1f;
		}else
		{
			Sprite_Get.alpha = 0.3f;
		}
	}
}
