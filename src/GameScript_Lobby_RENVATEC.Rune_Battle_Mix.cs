/*
 * Handles lobby button actions for runes, eggs, battle entry, quests, tutorials and skin mixing by
 * changing the per-screen State_ fields, editing the saved game data and then redrawing with SetUI
 * or a narrower SetUI_ variant. Rune data lives in three parallel arrays per rune type: index,
 * level and locked flag, for both the inventory and each monster's worn rune, so every move must
 * touch all three at the same position. Rune handlers pick the type arrays through Rune_Type_Array
 * from State_Rune_T_Top, and use State_Rune_T_Select_Numb 0 for the worn rune and higher values
 * for inventory slots. Battle entry writes MODE and STAGE_NUMB to PlayerPrefs before loading the
 * game loading scene.
 */
using UnityEngine;
using System;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour {
	
	
	/// <summary>
	/// Moves the rune worn by monster State_Mergemon_T_Select_Numb into inventory slot 1 of rune
	/// type type_ (0 to 3) and clears the worn slot to 0, level 0, unlocked. The loop shifts slots
	/// 1 and up one place toward the end, so the last slot's rune is dropped and slot 0 is left as
	/// it was. Example with 5 slots [x,a,b,c,d] and worn rune E: the loop gives [x,a,a,b,c], then
	/// [x,E,a,b,c]. A type_ outside 0 to 3 changes nothing.
	/// </summary>
	private void Unequip_Rune(int type_)
	{
		switch(type_)
		{
		case 0:
			for(int w=Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length -1 ; w>0 ; w--)
			{
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[w-1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[w-1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[w-1];
			}
			// Slot 1 now holds a copy of its old value after the shift, so writing here places the
			// worn rune first without losing a.
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_1[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_1[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_1[State_Mergemon_T_Select_Numb] = 0;
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_1[State_Mergemon_T_Select_Numb] = 0;
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1[State_Mergemon_T_Select_Numb] = false;
			break;
		case 1:
			for(int w=Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length -1 ; w>0 ; w--)
			{
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[w-1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[w-1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[w-1];
			}
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_2[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_2[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_2[State_Mergemon_T_Select_Numb] = 0;
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_2[State_Mergemon_T_Select_Numb] = 0;
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2[State_Mergemon_T_Select_Numb] = false;
			break;
		case 2:
			for(int w=Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length -1 ; w>0 ; w--)
			{
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[w-1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[w-1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[w-1];
			}
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_3[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_3[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_3[State_Mergemon_T_Select_Numb] = 0;
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_3[State_Mergemon_T_Select_Numb] = 0;
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3[State_Mergemon_T_Select_Numb] = false;
			break;
			
		case 3:
			for(int w=Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length -1 ; w>0 ; w--)
			{
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[w-1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[w-1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[w-1];
			}
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_4[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_4[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4[State_Mergemon_T_Select_Numb];
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_4[State_Mergemon_T_Select_Numb] = 0;
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_4[State_Mergemon_T_Select_Numb] = 0;
			Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4[State_Mergemon_T_Select_Numb] = false;
			break;
			
		}
	}
	/// <summary>
	/// Removes inventory slot inven_numb_ of rune type type_ by shifting every later slot one place
	/// toward the front and zeroing the last slot. Example with 5 slots [x,a,b,c,d] and inven_numb_
	/// 2: the result is [x,a,c,d,0]. The level and locked arrays are cleared at the index array's
	/// last position, so all three arrays of a type must share one length.
	/// </summary>
	private void Delete_Rune(int type_, int inven_numb_)
	{
		switch (type_) {
		case 0:
			for(int w=inven_numb_ ; w<Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length -1 ; w++)
			{
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[w+1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[w+1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[w+1];
			}
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length -1] = 0;
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length -1] = 0;
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length -1] = false;
			break;
		case 1:
			for(int w=inven_numb_ ; w<Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length -1 ; w++)
			{
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[w+1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[w+1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[w+1];
			}
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length -1] = 0;
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length -1] = 0;
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length -1] = false;
			break;
		case 2:
			for(int w=inven_numb_ ; w<Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length -1 ; w++)
			{
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[w+1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[w+1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[w+1];
			}
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length -1] = 0;
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length -1] = 0;
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length -1] = false;
			break;
			
		case 3:
			for(int w=inven_numb_ ; w<Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length -1 ; w++)
			{
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[w+1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[w+1];
				Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[w] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[w+1];
			}
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length -1] = 0;
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length -1] = 0;
			Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length -1] = false;
			break;	
			
		}
		
	}
	// The rune type tabs (type - 1).
	void select_rune_top(int top_)
	{
		State_Rune_T_Top = top_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	// 0: none, 1: the upgrade popup of the selected rune.
	void select_rune_popup(int popup_)
	{
		State_Rune_T_Select_Popup = popup_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	// A cell of the rune list (BTN_Rune_Inven) sends its slot; 0 is the rune the monster wears.
	void select_rune(int numb_)
	{
		State_Rune_T_Select_Numb = numb_;
		SetUI_Just_Rune();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	// The array of the open rune type among the four given.
	T[] Rune_Type_Array<T>(T[] type_1, T[] type_2, T[] type_3, T[] type_4)
	{
		switch(State_Rune_T_Top)
		{
		case 0: return type_1;
		case 1: return type_2;
		case 2: return type_3;
		}
		return type_4;
	}
	// The selected inventory rune replaces the one the monster wears.
	void toequip_rune()
	{
		GameData gd_ = Singleton<DataManager>.Instance.gameData;
		Rune_Type_Array(gd_.Mergemon_Rune_Equiped_1, gd_.Mergemon_Rune_Equiped_2, gd_.Mergemon_Rune_Equiped_3, gd_.Mergemon_Rune_Equiped_4)[State_Mergemon_T_Select_Numb] = Selected_Runes_Index;
		Rune_Type_Array(gd_.Mergemon_Rune_Equiped_Lv_1, gd_.Mergemon_Rune_Equiped_Lv_2, gd_.Mergemon_Rune_Equiped_Lv_3, gd_.Mergemon_Rune_Equiped_Lv_4)[State_Mergemon_T_Select_Numb] = Selected_Runes_Lv;
		Rune_Type_Array(gd_.Mergemon_Rune_Equiped_Locked_1, gd_.Mergemon_Rune_Equiped_Locked_2, gd_.Mergemon_Rune_Equiped_Locked_3, gd_.Mergemon_Rune_Equiped_Locked_4)[State_Mergemon_T_Select_Numb] = Selected_Runes_Locked;
		Delete_Rune(State_Rune_T_Top, State_Rune_T_Select_Numb);
		State_Rune_T_Select_Numb = 0;
		PlayerData_Save();
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	/// <summary>
	/// Takes the unequip price in gems and moves the worn rune back to the inventory, but only when
	/// an empty inventory place exists for Selected_Runes_Type. Unequip_Rune drops the last
	/// inventory slot, so this check is what keeps a stored rune from being pushed out. With too
	/// few gems the method returns without a message or sound.
	/// </summary>
	void tounequip_rune()
	{
		if(GEM >= Selected_Runes_Price_Unequip)
		{
			if(DataBaseScript.instance.Check_Rune_Inven_Empty_Place(Selected_Runes_Type) != 0)
			{
				GEM -= Selected_Runes_Price_Unequip;
				// The arrays are chosen by the open tab, State_Rune_T_Top, while the space check
				// above used Selected_Runes_Type.
				Unequip_Rune(State_Rune_T_Top);
				PlayerData_Save();
				SetUI();
				EffectManager_Click.instance.AudioPlay_Click(0);
			}
			else
			{
				// Two language table entries are joined as "first (second)" and shown in red; the
				// same message is used below for a full inventory or no room to make a monster.
				UIEF_W_Script.instance.TextUP(DataTableManager.Instance.GetLanguageData(214) + " ("+ DataTableManager.Instance.GetLanguageData(215)+")", Color.red);
			}
		}
	}
	/// <summary>
	/// Charges the upgrade gold before the roll, so a failed roll still costs the gold and is
	/// saved. Random.Range(0, 100) on ints gives 0 to 99, so a returned rate of 30 succeeds on 30
	/// of the 100 values. On success the level of the worn rune (slot 0) or of the selected
	/// inventory slot rises by one. With too little gold nothing happens.
	/// </summary>
	void toupgrade_rune()
	{
		if(GOLD >= Selected_Runes_Price_Upgrade)
		{
			GOLD -= Selected_Runes_Price_Upgrade;
			if(UnityEngine.Random.Range(0, 100) < DataBaseScript.instance.Get_Rune_Upgrade_Persent(Selected_Runes_Star, Selected_Runes_Lv))
			{
				GameData gd_ = Singleton<DataManager>.Instance.gameData;
				if(State_Rune_T_Select_Numb == 0)
				{
					Rune_Type_Array(gd_.Mergemon_Rune_Equiped_Lv_1, gd_.Mergemon_Rune_Equiped_Lv_2, gd_.Mergemon_Rune_Equiped_Lv_3, gd_.Mergemon_Rune_Equiped_Lv_4)[State_Mergemon_T_Select_Numb]++;
				}
				else
				{
					Rune_Type_Array(gd_.Inven_Rune_Lv_Type_1, gd_.Inven_Rune_Lv_Type_2, gd_.Inven_Rune_Lv_Type_3, gd_.Inven_Rune_Lv_Type_4)[State_Rune_T_Select_Numb]++;
				}
				EffectManager.instance.AudioPlay_Success(0);
				UIEF_W_Script.instance.UPGRADE_RUNE();
			}
			PlayerData_Save();
			SetUI();
		}
	}
	/// <summary>
	/// Adds the sell price in gold and removes the selected inventory slot. The selection index is
	/// kept, so it now points at the rune that shifted into that place.
	/// </summary>
	void tosell_rune()
	{
		GOLD += Selected_Runes_Price_Sell;
		Delete_Rune(State_Rune_T_Top, State_Rune_T_Select_Numb);
		PlayerData_Save();
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	void tolock_rune()
	{
		Lock_Rune(true);
	}
	void tounlock_rune()
	{
		Lock_Rune(false);
	}
	/// <summary>
	/// Sets the locked flag on the worn rune when slot 0 is selected, otherwise on the selected
	/// inventory slot of the open type, then saves and redraws.
	/// </summary>
	void Lock_Rune(bool lock_)
	{
		GameData gd_ = Singleton<DataManager>.Instance.gameData;
		if(State_Rune_T_Select_Numb == 0)
		{
			Rune_Type_Array(gd_.Mergemon_Rune_Equiped_Locked_1, gd_.Mergemon_Rune_Equiped_Locked_2, gd_.Mergemon_Rune_Equiped_Locked_3, gd_.Mergemon_Rune_Equiped_Locked_4)[State_Mergemon_T_Select_Numb] = lock_;
		}
		else
		{
			Rune_Type_Array(gd_.Inven_Rune_Locked_Type_1, gd_.Inven_Rune_Locked_Type_2, gd_.Inven_Rune_Locked_Type_3, gd_.Inven_Rune_Locked_Type_4)[State_Rune_T_Select_Numb] = lock_;
		}
		PlayerData_Save();
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	/// <summary>
	/// index_ is used both as the warehouse position and as the tier passed to
	/// Make_Merge_Mon_Direct_Tier. One stored monster is taken out only when Can_Possible_Make
	/// allows a new one. Otherwise the UI closes, a red message is shown and the count stays the
	/// same. A count of 0 does nothing.
	/// </summary>
	public void towarehouse_get(int index_)
	{
		if(Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[index_]>0)
		{
			
			if(Can_Possible_Make())
			{
				UIEF_W_Script.instance.Make_UI_Effect(0);
				int Merge_tier_ = index_;
				Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[index_] -= 1;
				instance.Make_Merge_Mon_Direct_Tier(Merge_tier_);
				instance.PlayerData_Save();
				instance.SetUI();
				
			}
			else
			{
				CloseUI();
				UIEF_W_Script.instance.TextUP( DataTableManager.Instance.GetLanguageData(214) + " ("+ DataTableManager.Instance.GetLanguageData(215)+")", Color.red);
			}
		}
	}
	/// <summary>
	/// Opens one rare egg of kind index_ and grants a monster drawn from Draw_Rare_Normal at the
	/// chosen tier. Kind 0 gives a random tier 1 to 3, because Random.Range with ints excludes the
	/// upper bound. Kinds 1 to 5 give the tier of the same number, and any other kind keeps tier 1.
	/// An egg count of 0 does nothing.
	/// </summary>
	public void towarehouse_get_rare(int index_)
	{
		if(Singleton<DataManager>.Instance.gameData.Rare_Egg[index_]>0)
		{
			UIEF_W_Script.instance.Make_UI_Effect(0);
			
			int tier_ = 1;
			switch(index_)
			{
			case 0:
				tier_ = UnityEngine.Random.Range(1,4);
				break;
			case 1:
				tier_ = 1;
				break;
				
			case 2:
				tier_ = 2;
				break;
			case 3:
				tier_ = 3;
				break;
			case 4:
				tier_ = 4;
				break;
			case 5:
				tier_ = 5;
				break;
			}
			int mergemon_ = DataBaseScript.instance.Get_Index_Draw_Mergemon_With_Type(DataBaseScript.instance.Draw_Rare_Normal(),tier_);
			Singleton<DataManager>.Instance.gameData.Rare_Egg[index_] -= 1;
			// A monster not yet owned is marked owned at grade 1, and its MergeMon_Have count is
			// not raised. An owned one adds one to MergeMon_Have.
			if (!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[mergemon_]) {
				Singleton<DataManager>.Instance.gameData.MergeMon_Bool[mergemon_] = true;
				Singleton<DataManager>.Instance.gameData.MergeMon_Grade[mergemon_] = 1;
			} else {
				Singleton<DataManager>.Instance.gameData.MergeMon_Have[mergemon_]++;
			}
			instance.PlayerData_Save();
			instance.SetUI();
			instance.CloseUI();
			// The reveal effect gets a two-element array by SendMessage: the drawn monster index
			// and 1. DontRequireReceiver avoids an error if the effect has no GetMergemonData
			// method.
			GameObject GET_Mergemon = GameObject.Instantiate(EffectManager.instance.OB_GET_Mergemon_With_Egg);
			int[] send_Arr_ = new int[2];
			send_Arr_[0] = mergemon_;
			send_Arr_[1] = 1;
			GET_Mergemon.SendMessage("GetMergemonData" , send_Arr_ , SendMessageOptions.DontRequireReceiver);
			
		}
	}
	/// <summary>
	/// Jumps from the battle screen to the shop screen (State_UI 3) on item shop tab 1.
	/// </summary>
	private void toticket()
	{
		State_UI = 3;
		State_UI_SHOP = 1;
		State_UI_SHOP_2_ITEMSHOP = 1;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_battle_top(int numb_)
	{
		State_UI_BATTLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_battle_1_middle(int numb_)
	{
		State_UI_BATTLE_1_MIDDLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_battle_2_middle(int numb_)
	{
		State_UI_BATTLE_2_MIDDLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_battle_3_middle(int numb_)
	{
		State_UI_BATTLE_3_MIDDLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_battle_5_middle(int numb_)
	{
		State_UI_BATTLE_5_MIDDLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_shop_top(int numb_)
	{
		State_UI_SHOP = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_shop_gem(int numb_)
	{
		State_UI_SHOP_1_GEMSHOP = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_shop_item(int numb_)
	{
		State_UI_SHOP_2_ITEMSHOP = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_shop_mm(int numb_)
	{
		State_UI_SHOP_3_MM = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	private void select_shop_mileage(int numb_)
	{
		State_UI_SHOP_4_Mileage = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	/// <summary>
	/// Needs at least one explore ticket (Ticket[0]) but does not spend it here. Saves, writes MODE
	/// 0 and the stage number to PlayerPrefs and loads the game loading scene, which reads those
	/// keys.
	/// </summary>
	private void togo_explore(int stage_numb_)
	{
		if(this.Ticket[0]>0)
		{
			PlayerData_Save();
			PlayerPrefs.SetInt("MODE", 0);
			PlayerPrefs.SetInt("STAGE_NUMB", stage_numb_);
			Application.LoadLevel("4_Loading_togame");
		}
	}
	/// <summary>
	/// Mode 1 needs Ticket[1] and also an empty rune inventory place from Check_Rune_Inven_Empty.
	/// Otherwise the UI closes and the red inventory message is shown. A zero ticket count does
	/// nothing.
	/// </summary>
	private void togo_golem(int stage_numb_)
	{
		if(this.Ticket[1]>0)
		{
			if(DataBaseScript.instance.Check_Rune_Inven_Empty())
			{
				PlayerData_Save();
				PlayerPrefs.SetInt("MODE", 1);
				PlayerPrefs.SetInt("STAGE_NUMB", stage_numb_);
				Application.LoadLevel("4_Loading_togame");
			}
			else
			{
				CloseUI();
				UIEF_W_Script.instance.TextUP(DataTableManager.Instance.GetLanguageData(214) +" ("+ DataTableManager.Instance.GetLanguageData(215)+")",Color.red);
			}
		}
	}
	/// <summary>
	/// Same checks as togo_golem, using Ticket[2] and writing MODE 2.
	/// </summary>
	private void togo_nazaric(int stage_numb_)
	{
		if(this.Ticket[2]>0)
		{
			if(DataBaseScript.instance.Check_Rune_Inven_Empty())
			{
				PlayerData_Save();
				PlayerPrefs.SetInt("MODE", 2);
				PlayerPrefs.SetInt("STAGE_NUMB", stage_numb_);
				Application.LoadLevel("4_Loading_togame");
			}
			else
			{
				CloseUI();
				UIEF_W_Script.instance.TextUP(DataTableManager.Instance.GetLanguageData(214) +" ("+ DataTableManager.Instance.GetLanguageData(215)+")",Color.red);
			}
		}
	}
	/// <summary>
	/// Mode 3 has no ticket check and does not call PlayerData_Save before the scene loads.
	/// </summary>
	private void togo_event(int stage_numb_)
	{
		PlayerPrefs.SetInt("MODE", 3);
		PlayerPrefs.SetInt("STAGE_NUMB", stage_numb_);
		Application.LoadLevel("4_Loading_togame");
	}
	
	/// <summary>
	/// Mode 4 uses the open tower difficulty tab as STAGE_DIFFICULT and that difficulty's stored
	/// floor from NowStage_Tower as STAGE_NUMB. It needs Ticket_Tower above 0.
	/// </summary>
	private void togo_tower()
	{
		if(this.Ticket_Tower>0)
		{
			PlayerData_Save();
			int stage_numb_ = NowStage_Tower[State_UI_BATTLE_5_MIDDLE];
			int stage_diff_ = State_UI_BATTLE_5_MIDDLE;
			PlayerPrefs.SetInt("MODE", 4);
			PlayerPrefs.SetInt("STAGE_NUMB", stage_numb_);
			PlayerPrefs.SetInt("STAGE_DIFFICULT", stage_diff_);
			Application.LoadLevel("4_Loading_togame");
		}
	}
	/// <summary>
	/// Moves the floor of the open difficulty up by one with no bound check here, and redraws only
	/// the tower panel.
	/// </summary>
	private void toright_tower()
	{
		NowStage_Tower[State_UI_BATTLE_5_MIDDLE]  += 1;
		SetUI_Battle_Tower();
	}
	private void toleft_tower()
	{
		NowStage_Tower[State_UI_BATTLE_5_MIDDLE]  -= 1;
		SetUI_Battle_Tower();
	}
	
	
	/// <summary>
	/// Reads the return reward for the current elemental map and stage: element 0 is gold and
	/// elements 1 to 5 are added to Elemental_Stone[1..5]. Max_Stage is only ever raised, so
	/// returning from a lower stage keeps the record. Now_Stage is reset to 1 and the data is saved
	/// before the map select scene is loaded.
	/// </summary>
	private void togo_Return()
	{	
		double[] reward_ = DataBaseScript.instance.Get_Return_Reward(GameScript_Lobby_Battle.instance.NowStage_Elemental,GameScript_Lobby_Battle.instance.NowStage);
		GOLD			+= reward_[0];
		Elemental_Stone[1] += reward_[1];
		Elemental_Stone[2] += reward_[2];
		Elemental_Stone[3] += reward_[3];
		Elemental_Stone[4] += reward_[4];
		Elemental_Stone[5] += reward_[5];
		PlayerData_Save();
		
		if(Singleton<DataManager>.Instance.gameData.Max_Stage[GameScript_Lobby_Battle.instance.NowStage_Elemental] <GameScript_Lobby_Battle.instance.NowStage)
		{
			Singleton<DataManager>.Instance.gameData.Max_Stage[GameScript_Lobby_Battle.instance.NowStage_Elemental] = GameScript_Lobby_Battle.instance.NowStage;
		}
		Singleton<DataManager>.Instance.gameData.Now_Stage = 1;
		Singleton<DataManager>.Instance.SaveData();
		
		togo_Return_Scene();
		
	}
	private void togo_Return_2x()
	{	
		double[] reward_ = DataBaseScript.instance.Get_Return_Reward(GameScript_Lobby_Battle.instance.NowStage_Elemental,GameScript_Lobby_Battle.instance.NowStage);
		// Element 6 of the reward array is the gem price for the double reward; the cast truncates
		// it, so 12.9 becomes 12. With fewer gems nothing happens.
		int cost_ = (int) reward_[6];
		if(GEM>=cost_)
		{
			GEM -= cost_;
			// Every reward part is doubled; the stage record, stage reset and scene change then
			// follow the same steps as togo_Return.
			GOLD			+= reward_[0]*2f;
			Elemental_Stone[1] += reward_[1]*2f;
			Elemental_Stone[2] += reward_[2]*2f;
			Elemental_Stone[3] += reward_[3]*2f;
			Elemental_Stone[4] += reward_[4]*2f;
			Elemental_Stone[5] += reward_[5]*2f;
			PlayerData_Save();
			
			if(Singleton<DataManager>.Instance.gameData.Max_Stage[GameScript_Lobby_Battle.instance.NowStage_Elemental] <GameScript_Lobby_Battle.instance.NowStage)
			{
				Singleton<DataManager>.Instance.gameData.Max_Stage[GameScript_Lobby_Battle.instance.NowStage_Elemental] = GameScript_Lobby_Battle.instance.NowStage;
			}
			Singleton<DataManager>.Instance.gameData.Now_Stage = 1;
			Singleton<DataManager>.Instance.SaveData();
			
			togo_Return_Scene();
		}
		
	}
	private void togo_Return_Scene()
	{	
		Application.LoadLevel("8_Loading_toselectmap");
	}
	
	
	/// <summary>
	/// Shows the tutorial message tied to the unlock level lv_ins_ that was just reached. The
	/// else-if chain takes the first match, so a level matching several Unlock_Lv_Manager values
	/// shows only the earliest. LV_RETURN is checked after the fixed levels 15 to 45, so if it
	/// equals one of them the quest screen opens instead.
	/// </summary>
	public void Open_New_Lv(int lv_ins_)
	{
		if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_0_MONSTER_BTN)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 1);
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_1_LAB_BTN)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 2);
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_2_TRAINER_BTN)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 3);
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 5); 
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_BATTLE_2_TAP)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 6);
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_TRAININGBOOK_TAP)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 7);
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_SKILL_TAP)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 8); 
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_BATTLE_3_TAP)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 9); 
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_BATTLE_5_TOWER)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 11);
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_QUEST_FIRST_GET_EVOL)
		{
			EffectManager.instance.SystemMessage_Tuto_View( 13);
			
		}
		else if(lv_ins_ == 15 || lv_ins_ == 20 || lv_ins_ == 25 || lv_ins_ == 30 || lv_ins_ == 35 || lv_ins_ == 40||lv_ins_ == 45)
		{
			Open_Quest_Level();
		}
		else if(lv_ins_ ==  Unlock_Lv_Manager.instance.LV_RETURN)
		{
			Select_Bot(9);
		}

	}
	public void First_Hatch_7tier()
	{
		EffectManager.instance.SystemMessage_Tuto_View( 12);
	}
	/// <summary>
	/// Opens the quest screen (State_UI 5) on tab 0 with the merge quest sub-tab (1).
	/// </summary>
	public void Open_Quest_Discovery()
	{
		State_All = 1;
		State_UI = 5;
		State_UI_QUEST = 0;
		State_UI_QUEST_1_MIDDLE = 1; 
		SetUI();
	} 
	public void Open_Quest_Level()
	{
		State_All = 1;
		State_UI = 5;
		State_UI_QUEST = 0;
		State_UI_QUEST_1_MIDDLE = 0;
		SetUI();
	}
	// The quest tabs: 0 level and merge quests, 1 normal quests for gems, 2 for soul stones, 3 repeat quests.
	void select_quest_top(int numb_)
	{
		State_UI_QUEST = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	// 0: level quests, 1: merge quests.
	void select_quest_1_middle(int numb_)
	{
		State_UI_QUEST_1_MIDDLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	/// <summary>
	/// Opens the screen a tutorial step points to by setting State_All to 1 and the State_ fields
	/// of that screen, then calling SetUI. Step 0 calls Check_Lv_0_Finger instead, and step 4 does
	/// nothing. Steps 5, 13 and 14 open the level quests and step 12 opens the merge quests.
	/// Numbers outside 0 to 14 do nothing.
	/// </summary>
	public void ViewTutorial_Set(int numb_)
	{
		switch(numb_)
		{
		case 0:
			Check_Lv_0_Finger();
			break;
		case 1:
			State_All = 1;
			State_UI = 0;
			State_Mergemon_T_Top = 1; 
			SetUI();
			break;
		case 2:
			State_All = 1;
			State_UI = 1;
			State_UI_TRAINER = 0;
			State_UI_TRAINER_1_Lab = 0;
			SetUI();
			break;
		case 3:
			State_All = 1;
			State_UI = 3;
			State_UI_SHOP = 1; 
			State_UI_SHOP_2_ITEMSHOP = 0; 
			SetUI();
			break;
		case 4:
			break;
		case 5:
			State_All = 1;
			State_UI = 5;
			State_UI_QUEST = 0;
			State_UI_QUEST_1_MIDDLE = 0; 
			SetUI();
			break;
		case 6:
			State_All = 1;
			State_UI = 8;
			State_UI_BATTLE = 1; 
			SetUI();
			break;
		case 7:
			State_All = 1;
			State_UI = 1;
			State_UI_TRAINER= 1;
			SetUI();
			break;
		case 8:
			State_All = 1;
			State_UI = 1;
			State_UI_TRAINER= 2;  
			SetUI();
			break;
		case 9:
			State_All = 1;
			State_UI = 8;
			State_UI_BATTLE = 2;  
			SetUI();
			break;
		case 10:
			State_All = 1;
			State_UI = 8;
			State_UI_BATTLE = 3;  
			SetUI();
			break;
		case 11:
			State_All = 1;
			State_UI = 8;
			State_UI_BATTLE = 4;  
			SetUI();
			break;
		case 12:
			State_All = 1;
			State_UI = 5;
			State_UI_QUEST = 0;
			State_UI_QUEST_1_MIDDLE = 1; 
			SetUI();
			break;
		case 13:
			Open_Quest_Level();
			break;
		case 14:
			Open_Quest_Level();
			break;
		}
	}
	
	
	
	/// <summary>
	/// Redraws the two skin mix panels from Index_Skin_Mix_4x_Array and Index_Skin_Mix_44x_Array,
	/// where 0 means an empty slot. Each of the four slots starts gray, locked and visible. An
	/// empty slot hides its sprite, while a filled slot unlocks, shows sprite "c_" plus the skin
	/// index and takes the frame color of that skin's star. A mix button is dimmed to alpha 0.3
	/// when its Can_Mix_ flag is false.
	/// </summary>
	public void SetUI_Skin_Mix()
	{
		for(int i = 0 ; i<4 ; i++)
		{
			this.Sprite_Skin_Mix_4x[i].enabled = true;
			
			Sprite_Skin_Mix_4x_Frame_Back[i].color = Color.gray;
			Sprite_Skin_Mix_4x_Frame_Round[i].color = Color.gray;
			Ob_Skin_Mix_4x_Lock[i].SetActive(true);
			if(Index_Skin_Mix_4x_Array[i] == 0)
			{
				this.Sprite_Skin_Mix_4x[i].enabled = false;
			}
			else
			{
				int star_ =DataTableManager.Instance.refSkin[Index_Skin_Mix_4x_Array[i]].S_STAR;
				
				Ob_Skin_Mix_4x_Lock[i].SetActive(false);
				Sprite_Skin_Mix_4x[i].spriteName = "c_"+Index_Skin_Mix_4x_Array[i];
				Sprite_Skin_Mix_4x_Frame_Back[i].color = DataBaseScript.instance.Get_Color_By_Star(star_);
				Sprite_Skin_Mix_4x_Frame_Round[i].color = DataBaseScript.instance.Get_Color_By_Star(star_);
			}
		}
		if(Can_Mix_Skin_4x)
		{
			this.FX_ON_Skin_Mix_4x.SetActive(true);
			Sprite_Btn_Mix_4x.alpha = 1f;
		}
		else
		{
			this.FX_ON_Skin_Mix_4x.SetActive(false);
			Sprite_Btn_Mix_4x.alpha = 0.3f;
		}
		
		
		
		
		
		// numb_ counts the filled entries for the label; 10 filled entries give "10 / 44". The two
		// frames are reset to gray on every pass and recolored for each filled entry, so after the
		// loop their color comes from entry 43.
		int numb_ = 0;
		for(int i = 0 ; i<44 ; i++)
		{
			Ob_Skin_Mix_44x_On[0].SetActive(true);
			Ob_Skin_Mix_44x_On[1].SetActive(false);
			
			Sprite_Skin_Mix_44x_Frame[0].color = Color.gray;
			Sprite_Skin_Mix_44x_Frame[1].color = Color.gray;
			
			if(Index_Skin_Mix_44x_Array[i] == 0)
			{
				continue;
			}
			else
			{
				int star_ = DataTableManager.Instance.refSkin[Index_Skin_Mix_44x_Array[i]].S_STAR;
				Sprite_Skin_Mix_44x_Frame[0].color = DataBaseScript.instance.Get_Color_By_Star(star_);
				Sprite_Skin_Mix_44x_Frame[1].color = DataBaseScript.instance.Get_Color_By_Star(star_);
				
				
				numb_++;
				}
			}
		
		
		
		Label_numb_Mix_44x.text = numb_ +" / 44";
		if(Can_Mix_Skin_44x)
		{
			this.FX_ON_Skin_Mix_44x.SetActive(true);
			Sprite_Btn_Mix_44x.alpha = 1f;
			Label_numb_Mix_44x.color = Color.green;
		}
		else
		{
			this.FX_ON_Skin_Mix_44x.SetActive(false);
			Sprite_Btn_Mix_44x.alpha = 0.3f;
			Label_numb_Mix_44x.color = Color.gray;
		}
		
	}
	/// <summary>
	/// Empties both mix arrays and clears both Can_Mix_ flags, so no mix can start from the old
	/// slots until to_into_skinmix fills them again.
	/// </summary>
	public void toreset_skin_mix()
	{
		for(int i = 0 ; i<Index_Skin_Mix_4x_Array.Length ; i++)
		{
			Index_Skin_Mix_4x_Array[i] = 0;
		}
		for(int i = 0 ; i<Index_Skin_Mix_44x_Array.Length ; i++)
		{
			Index_Skin_Mix_44x_Array[i] = 0;
		}
		Can_Mix_Skin_4x = false;
		Can_Mix_Skin_44x = false;
		SetUI_Skin_Mix();
		
	}
	private void select_skin_mix(int numb_)
	{
		State_UI_SKIN_2_mix = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	// The mix takes its star from this tab, so the skins put in for another star go back.
	private void select_skin_mix_star(int numb_)
	{
		State_UI_SKIN_2_star = numb_;
		toreset_skin_mix();
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	/// <summary>
	/// Fills the four mix slots with owned skins of the tab's star (tab 0 is star 1), walking
	/// Trainer_Have from index 1 because 0 marks an empty slot. Each owned copy can take a slot.
	/// Example: for star 1, skin 5 with 2 copies and skin 9 with 3 copies give [5,5,9,9].
	/// Can_Mix_Skin_4x stays true only if all four slots are filled.
	/// </summary>
	private void to_into_skinmix()
	{
		int star_ = State_UI_SKIN_2_star + 1;
		for(int i = 0 ; i<Index_Skin_Mix_4x_Array.Length ; i++)
		{
			Index_Skin_Mix_4x_Array[i] = 0;
		}
		Can_Mix_Skin_4x = true;
		int numb_ = 0;
		for (int i = 1; i < Singleton<DataManager>.Instance.gameData.Trainer_Have.Length; i++)
		{
			if (Singleton<DataManager>.Instance.gameData.Trainer_Have[i] > 0)
			{			
				for (var j = 0; j < Singleton<DataManager>.Instance.gameData.Trainer_Have[i]; j++)
				{
					int This_Star_ = DataTableManager.Instance.refSkin[i].S_STAR;
					if(star_ == This_Star_ && numb_<4)
					{
						Index_Skin_Mix_4x_Array[ numb_] = i;
						numb_++;
					}

				}
			}
		}
		for(int i = 0 ; i<4 ; i++)
		{
			if(Index_Skin_Mix_4x_Array[i] == 0)
			{
				Can_Mix_Skin_4x = false;
			}
		}
		SetUI_Skin_Mix();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	
	
	/// <summary>
	/// Spends one copy for each of the four slots; a skin placed twice loses two copies.
	/// Get_Skin_Mix_Success returns extra stars on top of the mix star, and a skin of star + extra
	/// is drawn. A skin not yet owned is only marked owned, with Trainer_Have left unchanged. The
	/// slots are cleared after the result message, so the same four cannot be mixed again.
	/// </summary>
	private void tomix_skin()
	{
		if(Can_Mix_Skin_4x)
		{
			int star_ = State_UI_SKIN_2_star + 1;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[Index_Skin_Mix_4x_Array[0]] -=1;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[Index_Skin_Mix_4x_Array[1]] -=1;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[Index_Skin_Mix_4x_Array[2]] -=1;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[Index_Skin_Mix_4x_Array[3]] -=1;
			int plus_star_ = DataBaseScript.instance.Get_Skin_Mix_Success( star_);
			int skin_ = 	DataBaseScript.instance.Get_Index_Skin_By_Star(star_+plus_star_);					
			if (!Singleton<DataManager>.Instance.gameData.Trainer_Bool[skin_]) {
				Singleton<DataManager>.Instance.gameData.Trainer_Bool[skin_] = true;
			} else {
				Singleton<DataManager>.Instance.gameData.Trainer_Have[skin_]++;//스킨갯수가 이제 +1
			}
			PlayerData_Save();
			
			CloseUI();
			EffectManager.instance.SystemMessage_Skin_Mix( skin_ , plus_star_);
			toreset_skin_mix();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}
	}

}
