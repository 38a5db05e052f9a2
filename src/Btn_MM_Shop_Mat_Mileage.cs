/*
 * Shows one monster for purchase with mileage: its sprite, its name tinted by element, its star
 * rating and the per-monster price from Need_Price_Buy_Mergemon_Mat. A buy button shows for
 * monsters whose MergeMon_Bool entry is set, and a lock object otherwise. SetUI rebuilds all of it
 * and finishes with CheckBtn, which compares the price to MILEAGE. Start, re-enabling and a
 * roughly one-second poll in Update are the callers.
 */
using UnityEngine;

public class Btn_MM_Shop_Mat_Mileage : MonoBehaviour {
	public bool StartBool;
	
	public UILabel Label_Name;
	public UILabel Label_Numb;
	public UILabel Label_Buy_Price;
	
	public UISprite Sprite_MM;
	public UISprite[] Sprite_MM_Flame;
	
	float Stream_Time = 0f;
	
	public UISprite Sprite_Buy;
	
	public GameObject Btn_Buy;
	public GameObject Btn_Lock;
	
	double Value_Need_Price = 0;
	double Value_Now_Have_Price = 0;
	
	int Elemental_type;
	int rare_type;
	public GameObject OB_STAR;
	
	public UISprite Sprite_Material;
	public Collider Collider_Buy;
	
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
		// Skipped on the first activation, because Unity calls OnEnable before Start; only
		// re-enables refresh here.
		if(StartBool)
		{
			SetUI ();
		}
	}
	
	void SetUI()
	{
		Elemental_type = DataTableManager.Instance.refMergemon [Index_].MM_ELEMENTAL;
		rare_type = DataTableManager.Instance.refMergemon [Index_].MM_RARE;
		
		Sprite_MM.spriteName = "mm_"+Index_;
		Label_Name.text = ""+DataBaseScript.instance.Get_Name_Mergemon(Index_);
		
		Label_Name.color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Index_);
		Sprite_MM_Flame [0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Index_);
		Sprite_MM_Flame [1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Index_);
		
		
		// The balance is read fresh on each refresh, so spending mileage dims the button at the
		// next poll.
		Value_Now_Have_Price = GameScript_Lobby_RENVATEC.instance.MILEAGE;
		Value_Need_Price = DataBaseScript.instance.Need_Price_Buy_Mergemon_Mat (Index_);
		
		// The star object receives a method name chosen by rare_type, with argument 1;
		// DontRequireReceiver keeps a missing handler from raising an error.
		OB_STAR.SendMessage (DataBaseScript.instance.Get_String_Star_Send(rare_type), 1, SendMessageOptions.DontRequireReceiver);
		
		Label_Buy_Price.text = ""+DataBaseScript.instance.Get_String_Number_Gold(Value_Need_Price);
		
		
		// The button must be active for GetNumb_ to arrive, since SendMessage skips inactive
		// objects.
		Btn_Buy.SetActive (true);
		Btn_Buy.SendMessage ("GetNumb_",Index_, SendMessageOptions.DontRequireReceiver);
		
		if(Singleton<DataManager>.Instance.gameData.MergeMon_Bool[Index_])
		{
			Btn_Buy.SetActive (true);
			Btn_Lock.SetActive(false);
		}
		else
		{
			Btn_Buy.SetActive (false);
			Btn_Lock.SetActive(true);
		}
		
		
		CheckBtn ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The refresh fires on the first frame after more than one second has built up, and the
		// counter then restarts from zero.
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
		// Buying needs a balance at least equal to the price. Below that, the sprite fades to 0.4
		// and the collider is turned off.
		if(Value_Need_Price <= Value_Now_Have_Price)
		{
			Sprite_Buy.alpha = 1f;
			Collider_Buy.enabled = true;
		}else
		{
			Sprite_Buy.alpha = 0.4f;
			Collider_Buy.enabled = false;
		}
	}
}
