/*
 * Popup for a newly obtained monster. GetMergemonData takes the index and star, reads rarity,
 * element and name from the monster table, and fills the sprite, labels, glow colors and stars.
 * With_Egg or With_Evol reuse the egg sprites for an egg or the previous form. The set_ methods
 * flag follow-up actions. DesThis plays a click, restores lobby UI_ACTIVE, acts on those flags,
 * and destroys the popup.
 */
using UnityEngine;

public class UI_Get_Mergemon : MonoBehaviour {

	/// <summary>
	/// Filled only by GetMergemonData; hidden from the inspector because it is set at run time.
	/// </summary>
	[HideInInspector]
	public int Index_Mergemon;
	[HideInInspector]
	public int Star_Mergemon;
	
	int Rare_Mergemon;
	int Elemental_Mergemon;

	public UISprite Sprite_Mergemon;
	public UISprite[] Sprite_Glow_Color;
	
	public UILabel Label_Name;
	public UILabel Label_Rare;
	public GameObject Star_Ob;
	
	string String_Mergemon_Img_Name;
	string String_Mergemon_Img_Nmae_Past;

	int NameInt_Mergemon;
	
	public bool With_Egg;
	public UISprite[] Sprite_Egg;
	public UISprite Sprite_White;
	
	public bool With_Evol;

	bool bool_new = false; //신몬
	public GameObject ob_new;
	bool bool_open_first_quset = false; //최초 퀘스트 완료 여부
	bool bool_open_quest_tap = false; //탭 튜토리얼 처리
		
	public GameObject FX_ELECT;
	
	/// <summary>
	/// Clears UI_ACTIVE for as long as the popup exists; DesThis sets it back.
	/// </summary>
	void Start () {
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = false;
	}

	public void set_open_first_quest(){
		bool_open_first_quset = true;
	}	
	public void set_open_tap_quest(){
		bool_open_quest_tap = true;
	}
	public void set_new(){
		ob_new.SetActive(true);
		bool_new = true;
	}
		
	/// <summary>
	/// Expects getdata_ as {monster index, star}.
	/// </summary>
	public void GetMergemonData(int[] getdata_){		
		Index_Mergemon = getdata_[0];
		Star_Mergemon = getdata_[1];		
		Rare_Mergemon = DataTableManager.Instance.refMergemon[Index_Mergemon].MM_RARE;
		Elemental_Mergemon = DataTableManager.Instance.refMergemon[Index_Mergemon].MM_ELEMENTAL;
		NameInt_Mergemon = DataTableManager.Instance.refMergemon[Index_Mergemon].MM_NAME_INT;
		
		String_Mergemon_Img_Name = "" + DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(Index_Mergemon,Star_Mergemon);
		if(With_Evol){
			// The previous form uses star minus one; e.g. star 3 loads the star-2 sprite name for
			// the egg sprites.
			String_Mergemon_Img_Nmae_Past = "" + DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(Index_Mergemon,Star_Mergemon-1);
		}
			
		SetUI();
	}

	void SetUI(){
		Sprite_Mergemon.spriteName = String_Mergemon_Img_Name;
		Label_Name.text = "" + DataTableManager.Instance.GetData_Name(NameInt_Mergemon);
		Label_Name.color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Index_Mergemon);
		Label_Rare.text = "" + DataBaseScript.instance.Get_Name_Rare(Rare_Mergemon);
		Label_Rare.color = DataBaseScript.instance.Get_Color_By_Star(Rare_Mergemon);
		// Every glow gets the monster's elemental color; only the first is then lowered to 0.3
		// alpha.
		for(int i=0; i<Sprite_Glow_Color.Length; i++){
			Sprite_Glow_Color[i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Index_Mergemon);
		}
		Sprite_Glow_Color[0].alpha = 0.3f;
		// The method name sent to the star object depends on rarity, and the star count is its
		// argument.
		Star_Ob.SendMessage( DataBaseScript.instance.Get_String_Star_Send(Rare_Mergemon),Star_Mergemon, SendMessageOptions.DontRequireReceiver);
		
		if(With_Egg){
			Sprite_Egg[0].spriteName = "Egg_"+ Elemental_Mergemon;
			Sprite_Egg[1].spriteName = "Egg_"+ Elemental_Mergemon;

			Sprite_White.color = Color.white;
			// Rarity 3 gives white, 4 red and 5 magenta; any other rarity keeps the white set
			// above. The sprite starts at alpha 0 in every case.
			switch (Rare_Mergemon)
			{
				case 3:
					Sprite_White.color = Color.white;
					break;
				case 4:
					Sprite_White.color =  Color.red;
					break;
				case 5:
					Sprite_White.color = Color.magenta;
					break;
			}
			
			Sprite_White.alpha = 0f;
		}
		// Checked after With_Egg, so if both are set the previous-form sprites replace the egg
		// sprites.
		if(With_Evol){
			Sprite_Egg[0].spriteName = String_Mergemon_Img_Nmae_Past;
			Sprite_Egg[1].spriteName = String_Mergemon_Img_Nmae_Past;
			
			Sprite_White.color = Color.white;
			Sprite_White.alpha = 0f;
		}
		// FX_ELECT is optional; the Unity null check skips it when unassigned.
		if (Rare_Mergemon >= 4 && FX_ELECT)
		{
			FX_ELECT.SetActive(true);
		}
	}		

	public void DesThis(){
		EffectManager_Click.instance.AudioPlay_Click(0);
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = true;
		// A new monster moves the lobby to state 1, UI state 0 and monster top tab 1, then
		// refreshes the lobby.
		if (bool_new){
			GameScript_Lobby_RENVATEC.instance.State_All = 1;
			GameScript_Lobby_RENVATEC.instance.State_UI = 0;

			GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Top = 1;
			GameScript_Lobby_RENVATEC.instance.SetUI();
		}
		// The first-quest follow-up takes precedence; the tab quest opens only when it is not set.
		if(bool_open_first_quset){
			GameScript_Lobby_RENVATEC.instance.First_Hatch_7tier();
		}else if(bool_open_quest_tap){
			GameScript_Lobby_RENVATEC.instance.Open_Quest_Discovery();
		}
		// Only monster indices below 12 trigger Check_Changed_Monster.
		if (Index_Mergemon < 12){
			GameScript_Lobby_RENVATEC.instance.Check_Changed_Monster();				
		}
		Destroy(this.gameObject);	
	}	
}
