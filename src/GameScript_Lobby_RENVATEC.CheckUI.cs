/*
 * Refreshes lobby panels from saved game data and data tables: the rune panel of the selected rare
 * mergemon, the team slot locks, the trainer skin detail view and the closed team strip. Each
 * method reads selection fields such as Index_Selected_Rare_Mergemon, State_Rune_T_Top,
 * State_Rune_T_Select_Numb, State_Skin_T_Select_Numb and Index_MM_Rare. It then writes sprite
 * names, colours, label text and button visibility, and it writes nothing back to gameData. An
 * index of 0 means an empty slot or no selection throughout. CheckUI_Rune fills the
 * Equiped_Runes_* arrays first and reads them again for the selected rune, so that order must be
 * kept.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour {

	//-------------------------------------------------
	//* Rune : Mergemon UI ----------------------------
	//-------------------------------------------------
	private void CheckUI_Rune (){
		// The portrait depends on both the mergemon index and its current star, so the sprite
		// changes when the star changes.
		Rune_Mergemon_Sprite.spriteName = "" + DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(Index_Selected_Rare_Mergemon,Star_Selected_Rare_Mergemon);
		Rune_Mergemon_Label_RARE.text = "" + DataBaseScript.instance.Get_Name_Rare (Rare_Selected_Rare_Mergemon);
		Rune_Mergemon_Label_RARE.color = DataBaseScript.instance.Get_Color_By_Star (Rare_Selected_Rare_Mergemon);
		Rune_Mergemon_Sprite_Flame_All[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (Index_Selected_Rare_Mergemon);
		Rune_Mergemon_Sprite_Flame_All[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (Index_Selected_Rare_Mergemon);
		// The rarity picks the name of the message to send, and the star count travels as its
		// argument; DontRequireReceiver means nothing fails if the star object has no such
		// handler.
		string Star_Send_Rune_Mergemon_OB_STAR = DataBaseScript.instance.Get_String_Star_Send(Rare_Selected_Rare_Mergemon);
		Rune_Mergemon_OB_STAR.SendMessage(Star_Send_Rune_Mergemon_OB_STAR, Star_Selected_Rare_Mergemon, SendMessageOptions.DontRequireReceiver);

		//Check Runes
		Equiped_Runes_index [0] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_1 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_index [1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_2 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_index [2] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_3 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_index [3] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_4 [Index_Selected_Rare_Mergemon];

		Equiped_Runes_lv [0] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_1 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_lv [1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_2 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_lv [2] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_3 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_lv [3] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_4 [Index_Selected_Rare_Mergemon];

		Equiped_Runes_Lock [0] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_Lock [1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_Lock [2] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3 [Index_Selected_Rare_Mergemon];
		Equiped_Runes_Lock [3] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4 [Index_Selected_Rare_Mergemon];

		// This is cleared first, so it stays false when State_Rune_T_Top is outside 0–3 and no
		// case below matches.
		Selected_Runes_Equiped_Locked = false;

		// Each slot frame takes a fixed elemental colour from its position: slot 0 uses colour 1
		// and slot 3 uses colour 4.
		for(int j2 = 0; j2 < 4; j2++){
			Rune_Frame_1_Equiped_Sprite[j2].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(j2+1);
			Rune_Frame_2_Equiped_Sprite[j2].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(j2+1);
			// A rune index of 0 marks an empty slot; it shows the "Null" sprite with no stars and
			// no level text.
			if(Equiped_Runes_index[j2] == 0){
				Equiped_Runes_img_numb [j2] = 0;
				Equiped_Runes_img_type [j2] = 0;
				Equiped_Runes_star [j2] = 0;
				Rune_Equiped_Sprite[j2].enabled = true;
				Rune_Equiped_Sprite [j2].spriteName = "";
				Rune_OB_STAR_Equiped [j2].SetActive(false);
				Rune_Equiped_Sprite [j2].spriteName = "Null";
				Rune_Equiped_Label_Level[j2].text = "";
			}else{
				// The sprite name is built as "r_{type}_{ability index}", so a rune of type 2 with
				// ability 5 shows "r_2_5"; the selected-rune sprite further down uses the same
				// pattern.
				Equiped_Runes_img_numb [j2] = DataTableManager.Instance.refRune[Equiped_Runes_index[j2]].R_AB_INDEX;
				Equiped_Runes_img_type [j2] = DataTableManager.Instance.refRune[Equiped_Runes_index[j2]].R_TYPE;
				Equiped_Runes_star [j2] = DataTableManager.Instance.refRune[Equiped_Runes_index[j2]].R_STAR;
				Rune_Equiped_Sprite[j2].enabled = true;
				Rune_Equiped_Sprite [j2].spriteName = "r_" + Equiped_Runes_img_type [j2] + "_" + Equiped_Runes_img_numb [j2];
				Rune_OB_STAR_Equiped [j2].SetActive(true);
				Rune_OB_STAR_Equiped [j2].SendMessage ("SetStar",Equiped_Runes_star [j2], SendMessageOptions.DontRequireReceiver);

				Rune_Equiped_Label_Level [j2].text = "+" + Equiped_Runes_lv[j2];
			}
		}


		// This reads the lock flag of the slot matching the open tab, indexed by
		// State_Mergemon_T_Select_Numb; the inventory branch near the end uses it to hide EQUIP.
		switch (State_Rune_T_Top){//Runes_Type
		case 0 :
			Selected_Runes_Equiped_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1 [State_Mergemon_T_Select_Numb];
			break;
		case 1 :
			Selected_Runes_Equiped_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2 [State_Mergemon_T_Select_Numb];
			break;
		case 2 :
			Selected_Runes_Equiped_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3 [State_Mergemon_T_Select_Numb];
			break;
		case 3 :
			Selected_Runes_Equiped_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4 [State_Mergemon_T_Select_Numb];
			break;
		}


		// The type is the tab plus one (1–4), which matches the numbering the slot frames use for
		// elemental colours.
		Selected_Runes_Type = State_Rune_T_Top +1;
		// A selection number of 0 means the equipped rune of the current tab; any other number is
		// a position in that tab's inventory arrays.
		if(State_Rune_T_Select_Numb == 0){  //Equiped

			Selected_Runes_Index = Equiped_Runes_index [State_Rune_T_Top];
			if (Selected_Runes_Index != 0) {  //If not null
				Selected_Runes_Name_Int = DataTableManager.Instance.refRune [Selected_Runes_Index].R_NAME;
				Selected_Runes_Lv = Equiped_Runes_lv [State_Rune_T_Top];
				Selected_Runes_Star = Equiped_Runes_star[State_Rune_T_Top];
				Selected_Runes_Ab_Type = DataTableManager.Instance.refRune [Selected_Runes_Index].R_AB_INDEX;
				// The current and next values come from the same lookup at Lv and Lv+1; the popup
				// shows both with an arrow between them.
				Selected_Runes_Value_Now = DataBaseScript.instance.Get_Data_Rune(Selected_Runes_Index, Selected_Runes_Lv);
				Selected_Runes_Value_Next = DataBaseScript.instance.Get_Data_Rune(Selected_Runes_Index, Selected_Runes_Lv+1);
				Selected_Runes_Locked = Equiped_Runes_Lock [State_Rune_T_Top];
			} else {
				// These are placeholders only, because Selected_Runes_Index is 0 and the display
				// block below hides every field that would show them.
				Selected_Runes_Name_Int = 1;
				Selected_Runes_Lv = 0;
				Selected_Runes_Star = 0;
				Selected_Runes_Ab_Type = 0;
				Selected_Runes_Value_Now = 0;
				Selected_Runes_Value_Next = 0;
				Selected_Runes_Locked = false;
			}
		} else {    //Inventory type select
			// Each tab has its own inventory arrays for index, level and lock. If the tab is
			// outside 0–3, these fields keep their values from the previous call.
			switch (State_Rune_T_Top){
			case 0 :
				Selected_Runes_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1 [State_Rune_T_Select_Numb];
				Selected_Runes_Lv = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1 [State_Rune_T_Select_Numb];
				Selected_Runes_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1 [State_Rune_T_Select_Numb];
				break;
			case 1 :
				Selected_Runes_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2 [State_Rune_T_Select_Numb];
				Selected_Runes_Lv = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2 [State_Rune_T_Select_Numb];
				Selected_Runes_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2 [State_Rune_T_Select_Numb];
				break;
			case 2 :
				Selected_Runes_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3 [State_Rune_T_Select_Numb];
				Selected_Runes_Lv = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3 [State_Rune_T_Select_Numb];
				Selected_Runes_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3 [State_Rune_T_Select_Numb];
				break;
			case 3 :
				Selected_Runes_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4 [State_Rune_T_Select_Numb];
				Selected_Runes_Lv = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4 [State_Rune_T_Select_Numb];
				Selected_Runes_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4 [State_Rune_T_Select_Numb];
				break;
			}
			// In the inventory the star is read from the rune table, while the equipped branch
			// reuses Equiped_Runes_star, which was filled from the same table.
			if (Selected_Runes_Index != 0) {
				Selected_Runes_Name_Int = DataTableManager.Instance.refRune [Selected_Runes_Index].R_NAME;
				Selected_Runes_Star = DataTableManager.Instance.refRune [Selected_Runes_Index].R_STAR;
				Selected_Runes_Ab_Type = DataTableManager.Instance.refRune [Selected_Runes_Index].R_AB_INDEX;
				Selected_Runes_Value_Now = DataBaseScript.instance.Get_Data_Rune(Selected_Runes_Index, Selected_Runes_Lv);
				Selected_Runes_Value_Next = DataBaseScript.instance.Get_Data_Rune(Selected_Runes_Index, Selected_Runes_Lv+1);
			} else {
				Selected_Runes_Name_Int = 0;
				Selected_Runes_Star = 0;
				Selected_Runes_Ab_Type = 0;
				Selected_Runes_Value_Now = 0;
				Selected_Runes_Value_Next = 0;
			}
		}

		// The returned pair is used as a prefix [0] and a suffix [1] around the number. It is
		// fetched even when the ability type is 0, although it is then unused.
		string[] _Show_Selected_Rune_Value = DataBaseScript.instance.Get_String_Rune_FB (Selected_Runes_Ab_Type);
		Sprite_Selected_Rune_Flame [0].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb (Selected_Runes_Type);
		Sprite_Selected_Rune_Flame [1].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb (Selected_Runes_Type);


		
		// With nothing selected, every label is cleared and every action button is hidden, so no
		// button can act on index 0.
		if (Selected_Runes_Index == 0) {
			Sprite_Selected_Rune.enabled = false;
			Label_Selected_Rune_Name.text = "";
			Label_Selected_Rune_Text.text = "";
			Label_Selected_Rune_Text.gameObject.SetActive (false);
			Label_Selected_Rune_Value.text = "";
			
			Label_Selected_Rune_Text_popup.text = "";
			Label_Selected_Rune_Text_popup.gameObject.SetActive (false);
			Label_Selected_Rune_Value_popup.text = "";
			Rune_Selected_Rare.text = "";
			Label_Selected_Rune_Lv.text = "";
			OB_STAR_Selected_Rune.SetActive (false);
			BTN_Selected_Rune_TOLOCK.SetActive (false);
			BTN_Selected_Rune_TOUNLOCK.SetActive (false);
			BTN_Selected_Rune_UNEQUIP.SetActive (false);
			BTN_Selected_Rune_EQUIP.SetActive (false);
			BTN_Selected_Rune_EQUIPED.SetActive (false);
			BTN_Selected_Rune_SELL.SetActive (false);
			BTN_Selected_Rune_UPGRADE.SetActive (false);
			BTN_Selected_Rune_UPGRADE_POPUP.SetActive (false);
			BTN_Selected_Rune_MAX.SetActive (false);
			BTN_Selected_Rune_MAX_POPUP.SetActive (false);
		} else {
			Sprite_Selected_Rune.enabled = true;
			Label_Selected_Rune_Text.gameObject.SetActive (true);
			Label_Selected_Rune_Text_popup.gameObject.SetActive (true);
			
			// The sprite uses the same "r_{type}_{ability}" naming as the equipped slots.
			int _Rune_img_type = DataTableManager.Instance.refRune [Selected_Runes_Index].R_TYPE;
			Sprite_Selected_Rune.spriteName = "r_"+_Rune_img_type +"_" + Selected_Runes_Ab_Type;
			Label_Selected_Rune_Name.text = "" + DataTableManager.Instance.GetData_Name (Selected_Runes_Name_Int);
			Label_Selected_Rune_Text.text = "" + DataBaseScript.instance.Get_Name_RuneAbility(Selected_Runes_Ab_Type);
			Label_Selected_Rune_Text_popup.text = "" + DataBaseScript.instance.Get_Name_RuneAbility(Selected_Runes_Ab_Type);
			Label_Selected_Rune_Value.text = _Show_Selected_Rune_Value [0] + "" + Selected_Runes_Value_Now + _Show_Selected_Rune_Value [1];
			// "[66FA33]" is an NGUI inline colour tag that colours the next value. With prefix
			// "+", suffix "%", now 10 and next 12, the popup reads "+10% -> +12%", with "+12%" in
			// that colour.
			Label_Selected_Rune_Value_popup.text = _Show_Selected_Rune_Value [0] + "" + Selected_Runes_Value_Now + _Show_Selected_Rune_Value [1]+" -> [66FA33]"+_Show_Selected_Rune_Value [0] + "" + Selected_Runes_Value_Next + _Show_Selected_Rune_Value [1];
			Label_Selected_Rune_Lv.text = "+" + Selected_Runes_Lv;
			OB_STAR_Selected_Rune.SetActive (true);
			OB_STAR_Selected_Rune.SendMessage ("SetStar",Selected_Runes_Star, SendMessageOptions.DontRequireReceiver);

			int _S_R = DataTableManager.Instance.refRune [Selected_Runes_Index].R_GRADE;
			Rune_Selected_Rare.text = "" + DataBaseScript.instance.Get_Name_Rare (_S_R);
			Rune_Selected_Rare.color = DataBaseScript.instance.Get_Color_By_Star (_S_R);

			// Upgrade and sell prices depend on level and star; the unequip price depends on star
			// only.
			Selected_Runes_Price_Upgrade = DataBaseScript.instance.Get_Price_Upgrade_Rune(Selected_Runes_Lv, Selected_Runes_Star);
			Selected_Runes_Price_Sell = DataBaseScript.instance.Get_Price_Sell_Rune(Selected_Runes_Lv, Selected_Runes_Star);
			Selected_Runes_Price_Unequip = DataBaseScript.instance.Get_Price_Unequip_Rune(Selected_Runes_Star);

			Label_Selected_Rune_Upgrade_Price.text = ""+ DataBaseScript.instance.Get_String_Number_Gold(Selected_Runes_Price_Upgrade);
			Label_Selected_Rune_Sell_Price.text = ""+ DataBaseScript.instance.Get_String_Number_Gold(Selected_Runes_Price_Sell);
			Label_Selected_Rune_Unequip_Price.text = ""+ DataBaseScript.instance.Get_String_Number_Gold(Selected_Runes_Price_Unequip);

			int _Upgrade_Persent = DataBaseScript.instance.Get_Rune_Upgrade_Persent (Selected_Runes_Star, Selected_Runes_Lv);
			Label_Selected_Rune_Upgrade_Persent.text = _Upgrade_Persent + "%";

			// Upgrade is compared with GOLD and unequip with GEM. When the currency is short, the
			// sprite is only dimmed to 0.3 alpha and the button stays active.
			if(GOLD >= Selected_Runes_Price_Upgrade){
				Sprite_Selected_Rune_Upgrade.alpha = 1f;
			}else{
				Sprite_Selected_Rune_Upgrade.alpha = 0.3f;
			}

			if(GEM >= Selected_Runes_Price_Unequip){
				Sprite_Selected_Rune_Unequip.alpha = 1f;
			}else{
				Sprite_Selected_Rune_Unequip.alpha = 0.3f;
			}

			// At or above the maximum level, the texts set just above are replaced with a single
			// coloured value without the arrow, and the MAX buttons take the place of UPGRADE.
			if(Selected_Runes_Lv >= DataBaseScript.instance.MAX_LV_RUNE()){
				Label_Selected_Rune_Value.text = "[66FA33]"+_Show_Selected_Rune_Value [0] + "" + Selected_Runes_Value_Now + _Show_Selected_Rune_Value [1];
				Label_Selected_Rune_Value_popup.text = "[66FA33]"+_Show_Selected_Rune_Value [0] + "" + Selected_Runes_Value_Now + _Show_Selected_Rune_Value [1];
				BTN_Selected_Rune_UPGRADE.SetActive (false);
				BTN_Selected_Rune_UPGRADE_POPUP.SetActive (false);
				BTN_Selected_Rune_MAX.SetActive (true);
				BTN_Selected_Rune_MAX_POPUP.SetActive (true);
			} else {
				BTN_Selected_Rune_UPGRADE.SetActive (true);
				BTN_Selected_Rune_UPGRADE_POPUP.SetActive (true);
				BTN_Selected_Rune_MAX.SetActive (false);
				BTN_Selected_Rune_MAX_POPUP.SetActive (false);
			}




			// The equipped view shows the EQUIPED badge and UNEQUIP. The inventory view hides both
			// and shows EQUIP unless the lock flag read in the switch near the top is set.
			if(State_Rune_T_Select_Numb == 0){	//Equiped
				if(Selected_Runes_Index == 0){
					BTN_Selected_Rune_EQUIP.SetActive (false);
					BTN_Selected_Rune_EQUIPED.SetActive (false);
					BTN_Selected_Rune_UNEQUIP.SetActive (false);
				}else{
					BTN_Selected_Rune_EQUIP.SetActive (false);
					BTN_Selected_Rune_EQUIPED.SetActive (true);
					BTN_Selected_Rune_UNEQUIP.SetActive (true);
				}
			}else{	//Inventory
				BTN_Selected_Rune_EQUIPED.SetActive (false);
				BTN_Selected_Rune_UNEQUIP.SetActive (false);
				if(Selected_Runes_Equiped_Locked){
					BTN_Selected_Rune_EQUIP.SetActive (false);
				}else{
					BTN_Selected_Rune_EQUIP.SetActive (true);
				}
			}

			//Check Locked
			if(Selected_Runes_Locked){
				// A locked rune shows only UNLOCK and can't be sold. An unlocked rune shows LOCK
				// and SELL, but SELL is hidden again when the rune is equipped, so only inventory
				// runes offer selling.
				BTN_Selected_Rune_TOLOCK.SetActive (false);
				BTN_Selected_Rune_TOUNLOCK.SetActive (true);
				BTN_Selected_Rune_SELL.SetActive (false);
			}else{
				BTN_Selected_Rune_TOLOCK.SetActive (true);
				BTN_Selected_Rune_TOUNLOCK.SetActive (false);
				BTN_Selected_Rune_SELL.SetActive (true);
				if(State_Rune_T_Select_Numb == 0){  //Equiped Runes
					BTN_Selected_Rune_SELL.SetActive (false);
				}
			}

		}
	}


	
	//-------------------------------------------------
	//* Team : Mergemon UI ----------------------------
	//-------------------------------------------------
	private void CheckUI_Team_Mergemon (){
		// This count is the number of open team slots. Every slot is reset to locked first, then
		// slots 0 to count-1 are opened. With a count of 3, slots 0–2 get colliders and slots 3–5
		// stay locked. The count is assumed to be at most 6.
		int _Check_Max_Mergemon = DataBaseScript.instance.Now_Max_Rare_Mergemon ();
		for(int i = 0; i < 6; i++){
			TEAM_OB_LOCK_[i].SetActive (true);
			TEAM_COLLIDER_LOCK_ [i].enabled = false;
			TEAM_OB_LOCK_CLOSE [i].SetActive (true);
			TEAM_OB_LOCK_CLOSE_PLUS [i].SetActive (false);
		}
		for(int j = 0; j < _Check_Max_Mergemon; j++){
			TEAM_OB_LOCK_[j].SetActive (false);
			TEAM_COLLIDER_LOCK_ [j].enabled = true;
			TEAM_OB_LOCK_CLOSE [j].SetActive (false);
			TEAM_OB_LOCK_CLOSE_PLUS [j].SetActive (false);
			// An open slot with no mergemon assigned shows the plus marker.
			if(Index_MM_Rare [j] == 0){
				TEAM_OB_LOCK_CLOSE_PLUS [j].SetActive (true);
			}
		}
    }
    
    //-------------------------------------------
    //* Skin UI ---------------------------------
    //-------------------------------------------
     private void CheckUI_Skin()
     {
         // The skin row is keyed by the selected skin number, and its name id is resolved through
         // the name table.
         int _IndexToNameInt = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_NAME;
         Label_Selected_Skin_Name.text = "" + DataTableManager.Instance.GetData_Name (_IndexToNameInt);
         Label_Selected_Skin_No.text = "No." + State_Skin_T_Select_Numb;
         // The owned count is shown only when it is at least 1; otherwise the label is blank.
         Label_Selected_Skin_Num.text = ""+Singleton<DataManager>.Instance.gameData.Trainer_Have[State_Skin_T_Select_Numb];
         if(Singleton<DataManager>.Instance.gameData.Trainer_Have[State_Skin_T_Select_Numb] < 1){
             
             Label_Selected_Skin_Num.text = "";
         }
         Sprite_Selected_Skin_Icon.spriteName = "c_" + State_Skin_T_Select_Numb;
         // The icon is reset to white each time because the locked case below turns it black;
         // without the reset, a skin viewed after a locked one would stay black.
         Sprite_Selected_Skin_Icon.color = Color.white;
         
         // The skin's star value drives the frame colours, the name colour and the star display
         // together.
         int _C_R = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_STAR;
         Sprite_Selected_Skin_Flame[0].color = DataBaseScript.instance.Get_Color_By_Star(_C_R);
         Sprite_Selected_Skin_Flame[1].color = DataBaseScript.instance.Get_Color_By_Star(_C_R);
         Label_Selected_Skin_Name.color = DataBaseScript.instance.Get_Color_By_Star(_C_R);
         Ob_Selected_Skin_Star.SendMessage ("SetStar", _C_R, SendMessageOptions.DontRequireReceiver);
         
         // The currently chosen trainer shows EQUIPPED. Otherwise, an owned skin (Trainer_Bool)
         // shows EQUIP, and an unowned one shows LOCKED with a black icon and the lock overlay.
         if(State_Skin_T_Select_Numb == Singleton<DataManager>.Instance.gameData.Selected_Trainer){
             BTN_OB_SKIN_SELECTED_EQUIP.SetActive (false);
             BTN_OB_SKIN_SELECTED_EQUIPPED.SetActive (true);
             BTN_OB_SKIN_SELECTED_LOCKED.SetActive (false);
             Ob_Selected_Skin_Lock.SetActive (false);
         } else {
             BTN_OB_SKIN_SELECTED_EQUIPPED.SetActive (false);
             if(Singleton<DataManager>.Instance.gameData.Trainer_Bool[State_Skin_T_Select_Numb]){
                 BTN_OB_SKIN_SELECTED_EQUIP.SetActive (true);
                 BTN_OB_SKIN_SELECTED_LOCKED.SetActive (false);
                 Ob_Selected_Skin_Lock.SetActive (false);
             } else {
                 BTN_OB_SKIN_SELECTED_EQUIP.SetActive (false);
                 BTN_OB_SKIN_SELECTED_LOCKED.SetActive (true);
                 Sprite_Selected_Skin_Icon.color = Color.black;
                 Ob_Selected_Skin_Lock.SetActive (true);
             }
         }
		int _A_D = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_A_DAMAGE;
		int _A_H = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_A_HP;
		int _A_F = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_A_DEFENSE;
		int _A_apd = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_A_ATTACK_SPEED;
		int _A_G = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_A_GETGOLD;
		int _A_Item = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_A_GETITEM;
		int _SP_Index = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_SP_INDEX;
		int _SP_Value = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].S_SP_VALUE;

		// All stat labels start gray and turn green only when the bonus is above zero, so a 0
		// bonus stays gray as "+0%".
		Label_Selected_Skin_Damage.color= Color.gray;
         Label_Selected_Skin_Hp.color= Color.gray;
         Label_Selected_Skin_Defense.color= Color.gray;
         Label_Selected_Skin_Attack_speed.color= Color.gray;
         Label_Selected_Skin_Get_Gold.color= Color.gray;
         Label_Selected_Skin_Get_Item.color= Color.gray;
         Label_Selected_Skin_Sp.color= Color.gray;
         Label_Selected_Skin_Damage.text = "+" + _A_D + "%";
         Label_Selected_Skin_Hp.text = "+" + _A_H + "%";
         Label_Selected_Skin_Defense.text = "+" + _A_F + "%";
         Label_Selected_Skin_Attack_speed.text = "+" + _A_apd + "%";
         Label_Selected_Skin_Get_Gold.text = "+" + _A_G + "%";
         Label_Selected_Skin_Get_Item.text = "+" + _A_Item + "%";
         if(_A_D > 0){
             Label_Selected_Skin_Damage.color= Color.green;
         }
         if(_A_H > 0){
             Label_Selected_Skin_Hp.color= Color.green;
         }
         if(_A_F > 0){
             Label_Selected_Skin_Defense.color= Color.green;
         }
         if(_A_apd > 0){
             Label_Selected_Skin_Attack_speed.color= Color.green;
         }
         if(_A_G > 0){
             Label_Selected_Skin_Get_Gold.color= Color.green;
         }
         if(_A_Item > 0){
             Label_Selected_Skin_Get_Item.color= Color.green;
         }
         // A special index of 0 means the skin has no special bonus, and both labels are blanked.
         // Otherwise the name is written as "- {first} ({second})" from the returned pair and
         // coloured by the special index.
         if(_SP_Index == 0){
             Label_Selected_Skin_Sp_name.text = "";
             Label_Selected_Skin_Sp.text = "";
         } else {
             string[] _SP_Name_String = DataBaseScript.instance.Get_String_Skin_Sp(_SP_Index);
             Label_Selected_Skin_Sp_name.text = "- " + _SP_Name_String[0] + " (" + _SP_Name_String[1] + ")";
             Label_Selected_Skin_Sp.text = "+" + _SP_Value + "%";
             Label_Selected_Skin_Sp_name.color = DataBaseScript.instance.Get_Color_by_Sp(_SP_Index);
             Label_Selected_Skin_Sp.color = Color.green;
         }
     }
    

    
    /// <summary>
    /// For each of the 6 team slots, the sprite is drawn from the mergemon index and its saved
    /// grade; an empty slot (index 0) hides the sprite and grays both frames. The grade is read
    /// even for index 0, so MergeMon_Grade must have an entry at 0.
    /// </summary>
    public void CheckUI_Mergemon_CloseUI(){
        for(int i = 0; i < 6; i++){
            int _MM_Index = Index_MM_Rare[i];
            int _MM_Grade = Singleton<DataManager>.Instance.gameData.MergeMon_Grade [_MM_Index];
            
            int _MM_Rare = 0;
            if(_MM_Index !=0){
                _MM_Rare = DataTableManager.Instance.refMergemon [_MM_Index].MM_RARE;
                TEAM_SPRITE_MERGEMON_CLOSE[i].enabled = true;
                TEAM_SPRITE_MERGEMON_CLOSE[i].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(_MM_Index,_MM_Grade);
                TEAM_SPRITE_MERGEMON_CLOSE[i].color = Color.white;
                TEAM_SPRITE_FLAME_CLOSE[i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (_MM_Index);
                TEAM_SPRITE_FLAME_ROUND_CLOSE[i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index ( _MM_Index);
            } else {
                TEAM_SPRITE_MERGEMON_CLOSE[i].enabled = false;
                TEAM_SPRITE_MERGEMON_CLOSE[i].spriteName = "mm_0";
                TEAM_SPRITE_MERGEMON_CLOSE[i].color = Color.white;
                TEAM_SPRITE_FLAME_CLOSE[i].color = Color.gray;
                TEAM_SPRITE_FLAME_ROUND_CLOSE[i].color = Color.gray;
            }
        }
    }
}
