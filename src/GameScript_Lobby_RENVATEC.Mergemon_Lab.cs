/*
 * Refreshes and runs the monster screens of the lobby: the team panel, the selected-monster,
 * upgrade and evolve panels, and the actions behind their buttons. CheckUI_Mergemon_Rare redraws
 * all of these from Index_MM_Rare, State_Mergemon_T_Select_Numb and the saved gameData arrays,
 * which are all indexed by monster number, with 0 meaning no monster. Each button handler checks
 * and spends a currency (GOLD, RUBY, GEM, SOULSTONE, Elemental_Stone or owned copies), changes
 * gameData, and calls PlayerData_Save before SetUI. Saving first means the redraw and any later
 * reload read the same values. The skin, trainer lab and trainer skill handlers follow the same
 * select-or-pay, save, SetUI, play-sound pattern.
 */
using UnityEngine;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour
{
	public void CheckUI_Mergemon_Rare() {
		// Team power is recomputed on each call, so it follows any equip, level or plus change
		// made just before SetUI.
		double totalTeamPower =DataBaseScript.instance.Check_Now_Team_Power();
		TEAM_Label_Team_Power.text = string.Empty+DataBaseScript.instance.Get_String_Number_Gold(totalTeamPower);
		// Index_MM_Rare has six team slots, and each holds a monster number; 0 marks an empty
		// slot, which the else branch draws as a blank "mm_0" card.
		for (int i = 0; i < 6; i++) {
			int selectNumb_=Index_MM_Rare[i];
			// The grade is read even for an empty slot, because index 0 is a valid entry in
			// MergeMon_Grade; the empty branch still sends it to the stars.
			int Mergemon_Grade_1 = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[selectNumb_];
			int mergemonRare=0;
			if (selectNumb_!=0)
			{
				mergemonRare = DataTableManager.Instance.refMergemon[selectNumb_].MM_RARE;
				TEAM_Label_Lv_Rare_MM [i].text = "Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv [selectNumb_];
				TEAM_Label_Plus_Rare_MM [i].text = "+" + DataBaseScript.instance.Get_Plus_All (selectNumb_);
				// A plus total of 0 blanks the label, so "+0" is never shown; the team, selected
				// and upgrade panels all do the same.
				if (DataBaseScript.instance.Get_Plus_All (selectNumb_) == 0) {
					TEAM_Label_Plus_Rare_MM [i].text = string.Empty;
				}
				string star_send_ = DataBaseScript.instance.Get_String_Star_Send (mergemonRare);
				// The star object gets a method name chosen by rarity and the grade as its
				// argument; DontRequireReceiver keeps a missing handler from logging an error.
				TEAM_OB_STAR [i].SendMessage (star_send_, Mergemon_Grade_1, SendMessageOptions.DontRequireReceiver);
				TEAM_SPRITE_MERGEMON[i].enabled = true;
				TEAM_SPRITE_MERGEMON [i].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name (selectNumb_, Mergemon_Grade_1);
				TEAM_SPRITE_FLAME [i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (selectNumb_);
				TEAM_SPRITE_FLAME_ROUND [i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (selectNumb_);
			} else {
				TEAM_Label_Lv_Rare_MM [i].text = string.Empty;
				TEAM_Label_Plus_Rare_MM [i].text = string.Empty;
				TEAM_OB_STAR [i].SendMessage ("SetStar", Mergemon_Grade_1, SendMessageOptions.DontRequireReceiver);
				TEAM_SPRITE_MERGEMON[i].enabled = true;
				TEAM_SPRITE_MERGEMON [i].spriteName = "mm_0";
				TEAM_SPRITE_FLAME [i].color = Color.white;
				TEAM_SPRITE_FLAME_ROUND [i].color = Color.white;
			}
		}
		// The close step runs before the selected-monster panel is filled, so that panel's own
		// SetActive calls below have the last word.
		CheckUI_Mergemon_CloseUI ();
		// These fields cache the current selection for use outside this method. With no selection,
		// rarity and element fall back to 1 rather than reading table row 0.
		Index_Selected_Rare_Mergemon = State_Mergemon_T_Select_Numb;
		Star_Selected_Rare_Mergemon = Singleton<DataManager>.Instance.gameData.MergeMon_Grade [Index_Selected_Rare_Mergemon];

		if (Index_Selected_Rare_Mergemon != 0) {
			Rare_Selected_Rare_Mergemon = DataTableManager.Instance.refMergemon [Index_Selected_Rare_Mergemon].MM_RARE;
			Elemental_Selected_Rare_Mergemon=DataTableManager.Instance.refMergemon [Index_Selected_Rare_Mergemon].MM_ELEMENTAL;
		} else {
			Rare_Selected_Rare_Mergemon = 1;
			Elemental_Selected_Rare_Mergemon=1;
		}
		int Mergemon_Index_ = State_Mergemon_T_Select_Numb;
		int Mergemon_Lv_1_ = Singleton<DataManager>.Instance.gameData.MergeMon_Lv [Mergemon_Index_];
		int Mergemon_Grade_ = Singleton<DataManager>.Instance.gameData.MergeMon_Grade [Mergemon_Index_];
		int Monster_Name_Index_=0;
		// The price is worked out here from the current level, outside the branches, because it is
		// shown on the level-up button much further down. tolvup_mm charges the price from this
		// same level, so the shown price matches the charge.
		double Price_Mergemon_Next_=DataBaseScript.instance.Get_Price_Lvup_Mergemon_Rare (Mergemon_Lv_1_);
		int Type_Mergemon_ = 0; 
		int Elemental_ = 0;
		// Selection 0 means no monster is chosen: every selected-panel label is blanked, and every
		// action button and the lock overlay are hidden.
		if (State_Mergemon_T_Select_Numb == 0) {
			SELECTED_SPRITE_MERGEMON.enabled=false;
			SELECTED_SPRITE_FLAME [0].color = Color.gray;
			SELECTED_SPRITE_FLAME [1].color = Color.gray;
			SELECTED_OB_STAR.SetActive (false);
			SELECTED_Label_Lv_Rare_MM.text = string.Empty;
			SELECTED_Label_Plus_Rare_MM.text = string.Empty;
			SELECTED_Label_NAME.text = string.Empty;
			SELECTED_Label_RARE.text = string.Empty;
			SELECTED_Label_DAMAGE.text = string.Empty;
			SELECTED_Label_HP.text = string.Empty;
			SELECTED_Label_DEFENSE.text = string.Empty;
			SELECTED_Label_TYPE.text = string.Empty;
			SELECTED_Label_ELEMENTAL.text = string.Empty;
			SELECTED_Sprite_ELEMENTAL.enabled=false;
			SELECTED_Label_SKILL.text = string.Empty;
			SELECTED_BTN_EQUIP.SetActive (false);
			SELECTED_BTN_EQUIPED.SetActive (false);
			SELECTED_BTN_UNEQUIP.SetActive (false);
			SELECTED_BTN_LVUP.SetActive (false);
			SELECTED_BTN_MAXLV.SetActive (false);
			SELECTED_BTN_UPGRADE.SetActive (false);
			SELECTED_BTN_TOLOCK.SetActive (false);
			SELECTED_BTN_TOUNLOCK.SetActive (false);
			SELECTED_OB_MERGEMON_LOCK.SetActive (false);
		} else {
			Type_Mergemon_ = DataTableManager.Instance.refMergemon [State_Mergemon_T_Select_Numb].MM_TYPE;
			Elemental_ = DataTableManager.Instance.refMergemon [State_Mergemon_T_Select_Numb].MM_ELEMENTAL;
			int selectedMergemonRare= DataTableManager.Instance.refMergemon [State_Mergemon_T_Select_Numb].MM_RARE;
			int Mergemon_Grade_2_=Singleton<DataManager>.Instance.gameData.MergeMon_Grade [State_Mergemon_T_Select_Numb];
			int Skill_Index_1 = DataTableManager.Instance.refMergemon [State_Mergemon_T_Select_Numb].MM_SP1_INDEX;
			SELECTED_SPRITE_MERGEMON.enabled=true;
			SELECTED_SPRITE_MERGEMON.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name (State_Mergemon_T_Select_Numb, Mergemon_Grade_2_);
			// When MergeMon_Bool is false for the monster, its picture is tinted black and the
			// lock overlay is shown; otherwise it is drawn in full color.
			if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool [State_Mergemon_T_Select_Numb] == true) {
				SELECTED_SPRITE_MERGEMON.color = Color.white;
				SELECTED_OB_MERGEMON_LOCK.SetActive (false);
			} else {
				SELECTED_SPRITE_MERGEMON.color = Color.black;
				SELECTED_OB_MERGEMON_LOCK.SetActive (true);
			}
			SELECTED_SPRITE_FLAME [0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (State_Mergemon_T_Select_Numb);
			SELECTED_SPRITE_FLAME [1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (State_Mergemon_T_Select_Numb);
			SELECTED_OB_STAR.SetActive (true);
			string star_send_ =DataBaseScript.instance.Get_String_Star_Send (selectedMergemonRare);
			SELECTED_OB_STAR.SendMessage (star_send_, Mergemon_Grade_2_, SendMessageOptions.DontRequireReceiver);
			SELECTED_Label_Lv_Rare_MM.text = "Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv [State_Mergemon_T_Select_Numb];
			SELECTED_Label_Plus_Rare_MM.text = "+" + DataBaseScript.instance.Get_Plus_All (State_Mergemon_T_Select_Numb);
			if (DataBaseScript.instance.Get_Plus_All (State_Mergemon_T_Select_Numb) == 0) {
				SELECTED_Label_Plus_Rare_MM.text = string.Empty;
			}
			Monster_Name_Index_ = DataTableManager.Instance.refMergemon [State_Mergemon_T_Select_Numb].MM_NAME_INT;

			SELECTED_Label_NAME.text = string.Empty + DataTableManager.Instance.GetData_Name (Monster_Name_Index_);
			SELECTED_Label_NAME.color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (State_Mergemon_T_Select_Numb);
			SELECTED_Label_RARE.text = string.Empty + DataBaseScript.instance.Get_Name_Rare (selectedMergemonRare);
			SELECTED_Label_RARE.color = DataBaseScript.instance.Get_Color_By_Star (selectedMergemonRare);
			// Each stat is computed at the current level and at the next level, with the grade
			// unchanged, so the label reads "now -> next" after an NGUI color tag. If the monster
			// is at max level, the labels are rewritten further down to show only the current
			// value.
			int plusdamage_ = DataBaseScript.instance.Total_Damage_MMR_By_Lv (State_Mergemon_T_Select_Numb, Mergemon_Lv_1_, Mergemon_Grade_2_);
			int plusdamage_2_ = DataBaseScript.instance.Total_Damage_MMR_By_Lv (State_Mergemon_T_Select_Numb, Mergemon_Lv_1_+1, Mergemon_Grade_2_);
			double plushp_ = DataBaseScript.instance.Total_Hp_MMR_By_Lv (State_Mergemon_T_Select_Numb, Mergemon_Lv_1_, Mergemon_Grade_2_);
			double plushp_2_ = DataBaseScript.instance.Total_Hp_MMR_By_Lv (State_Mergemon_T_Select_Numb, Mergemon_Lv_1_ +1, Mergemon_Grade_2_);
			int plusdefense_ = DataBaseScript.instance.Total_Defense_MMR_By_Lv (State_Mergemon_T_Select_Numb, Mergemon_Lv_1_, Mergemon_Grade_2_);
			int plusdefense_2_ = DataBaseScript.instance.Total_Defense_MMR_By_Lv (State_Mergemon_T_Select_Numb, Mergemon_Lv_1_ + 1, Mergemon_Grade_2_);
			SELECTED_Label_DAMAGE.text = string.Empty + plusdamage_+" -> [66FA33]"+plusdamage_2_;
			SELECTED_Label_HP.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold (plushp_) +" -> [66FA33]"+DataBaseScript.instance.Get_String_Number_Gold (plushp_2_);
			SELECTED_Label_DEFENSE.text = string.Empty + plusdefense_ +" -> [66FA33]"+plusdefense_2_;
			SELECTED_Label_TYPE.text = string.Empty + DataBaseScript.instance.Get_Name_Type (Type_Mergemon_);
			SELECTED_Label_ELEMENTAL.text = string.Empty + DataBaseScript.instance.Get_Name_Elemental (Elemental_);
			SELECTED_Label_ELEMENTAL.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb (Elemental_);
			SELECTED_Sprite_ELEMENTAL.enabled=true;
			SELECTED_Sprite_ELEMENTAL.spriteName = ("ele_"+Elemental_);


			SELECTED_Label_SKILL.text = DataBaseScript.instance.Get_Skill_Name_With_Star (Skill_Index_1,Mergemon_Grade_2_) ;
			// The lock and unlock buttons are offered only when MergeMon_Bool is true, and they
			// show the opposite of the saved MergeMon_Lock state. For example, a locked monster
			// shows only the unlock button.
			if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool [State_Mergemon_T_Select_Numb] == true) {
				if (Singleton<DataManager>.Instance.gameData.MergeMon_Lock [State_Mergemon_T_Select_Numb] == true) {
					SELECTED_BTN_TOLOCK.SetActive (false);
					SELECTED_BTN_TOUNLOCK.SetActive (true);
				} else {
					SELECTED_BTN_TOLOCK.SetActive (true);
					SELECTED_BTN_TOUNLOCK.SetActive (false);
				}
			} else {
				SELECTED_BTN_TOLOCK.SetActive (false);
				SELECTED_BTN_TOUNLOCK.SetActive (false);
			}


			// The upgrade picture name depends on grade. For monster 7: grade 1 gives "mm_7",
			// grade 2 gives "mm_7_2", grade 3 gives "mm_7_3", and grades 4 and above stay at
			// "mm_7_3".
			UPGRADE_SPRITE_MERGEMON.spriteName = "mm_" + State_Mergemon_T_Select_Numb;
			if (Mergemon_Grade_2_ > 1) {
				UPGRADE_SPRITE_MERGEMON.spriteName = "mm_" + State_Mergemon_T_Select_Numb +"_" + Mergemon_Grade_2_;
				if (Mergemon_Grade_2_ > 3) {
					UPGRADE_SPRITE_MERGEMON.spriteName = "mm_" + State_Mergemon_T_Select_Numb +"_3";
				}
			}


			UPGRADE_SPRITE_FLAME [0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (State_Mergemon_T_Select_Numb);
			UPGRADE_SPRITE_FLAME [1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (State_Mergemon_T_Select_Numb);
			UPGRADE_OB_STAR.SetActive (true);
			UPGRADE_OB_STAR.SendMessage (star_send_, Mergemon_Grade_2_, SendMessageOptions.DontRequireReceiver);
			UPGRADE_Label_Lv_Rare_MM.text = "Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv [State_Mergemon_T_Select_Numb];
			UPGRADE_Label_Plus_Rare_MM.text = "+" + DataBaseScript.instance.Get_Plus_All (State_Mergemon_T_Select_Numb);
			if (DataBaseScript.instance.Get_Plus_All (State_Mergemon_T_Select_Numb) == 0) {
				UPGRADE_Label_Plus_Rare_MM.text = string.Empty;
			}

			UPGRADE_Label_NAME.text = string.Empty + DataTableManager.Instance.GetData_Name (Monster_Name_Index_);
			UPGRADE_Label_NAME.color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (State_Mergemon_T_Select_Numb);
			UPGRADE_Label_RARE.text = string.Empty + DataBaseScript.instance.Get_Name_Rare (selectedMergemonRare);
			UPGRADE_Label_RARE.color = DataBaseScript.instance.Get_Color_By_Star (selectedMergemonRare);
			// Each upgrade stat shows the base value for the level and grade, then the percent
			// added by the plus upgrades of this monster.
			UPGRADE_Label_DAMAGE.text = string.Empty + DataBaseScript.instance.Get_Damage_By_Lv_Star_ (State_Mergemon_T_Select_Numb, Singleton<DataManager>.Instance.gameData.MergeMon_Lv [State_Mergemon_T_Select_Numb], Mergemon_Grade_2_)+" + [FF9933]" +DataBaseScript.instance.Get_Plus_Damage_Persent_By_Upgrade (State_Mergemon_T_Select_Numb)+"%";
			UPGRADE_Label_HP.text = string.Empty + DataBaseScript.instance.Get_Hp_By_Lv_Star_ (State_Mergemon_T_Select_Numb, Singleton<DataManager>.Instance.gameData.MergeMon_Lv [State_Mergemon_T_Select_Numb], Mergemon_Grade_2_)+" + [FF9933]" +DataBaseScript.instance.Get_Plus_Hp_Persent_By_Upgrade (State_Mergemon_T_Select_Numb)+"%";
			UPGRADE_Label_DEFENSE.text = string.Empty + DataBaseScript.instance.Get_Defense_By_Lv_Star_ (State_Mergemon_T_Select_Numb, Singleton<DataManager>.Instance.gameData.MergeMon_Lv [State_Mergemon_T_Select_Numb], Mergemon_Grade_2_)+" + [FF9933]" +DataBaseScript.instance.Get_Plus_Defense_Persent_By_Upgrade (State_Mergemon_T_Select_Numb)+"%";
			UPGRADE_Label_TYPE.text = string.Empty + DataBaseScript.instance.Get_Name_Type (Type_Mergemon_);
			UPGRADE_Label_ELEMENTAL.text = string.Empty + DataBaseScript.instance.Get_Name_Elemental (Elemental_);
			UPGRADE_Label_ELEMENTAL.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb (Elemental_);
			UPGRADE_Label_CRI_PER.text = string.Empty + DataBaseScript.instance.Default_Cri_Per () +"% + [FF9933]"+DataBaseScript.instance.Get_Plus_Cri_Per_Persent_By_Upgrade (State_Mergemon_T_Select_Numb)+"%";
			UPGRADE_Label_CRI_DAM.text = string.Empty + DataBaseScript.instance.Default_Cri_Dam () +"% + [FF9933]"+DataBaseScript.instance.Get_Plus_Cri_Dam_Persent_By_Upgrade (State_Mergemon_T_Select_Numb)+"%";
			UPGRADE_Label_TRUE_DAMAGE.text = string.Empty + DataBaseScript.instance.Default_True_Dam () +"% + [FF9933]"+DataBaseScript.instance.Get_Plus_True_Dam_Persent_By_Upgrade (State_Mergemon_T_Select_Numb)+"%";
			UPGRADE_Label_SKILL.text = DataBaseScript.instance.Get_Skill_Name_With_Star (Skill_Index_1,Mergemon_Grade_2_) ;
			// Stones 1 to 5 are dimmed to 0.4, then the stone of this monster's element is raised
			// to full alpha. Slot 0 is not touched by the loop.
			for (int i = 1; i < 6; i++) {
				UPGRADE_SPRITE_ELE_STONE_ALPHA [i].alpha = 0.4f;
			}
			UPGRADE_SPRITE_ELE_STONE_ALPHA [Elemental_].alpha = 1;
			// Need_Price_ holds three costs: [0] is owned copies of this monster, [1] is soulstone
			// and [2] is gold. toevolve reads the same three entries and checks them the same way.
			double[] Need_Price_ = DataBaseScript.instance.Get_Need_Price_Evolution (Mergemon_Grade_2_);
			Evol_Sprite_Mat_MM.spriteName = "mm_" + State_Mergemon_T_Select_Numb;
			Evol_Sprite_Now_MM.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name (State_Mergemon_T_Select_Numb, Mergemon_Grade_2_);
			// The next-stage picture and stars use grade + 1. At grade 5 and above they are still
			// set, but the Max overlay below replaces the Can overlay.
			Evol_Sprite_Next_MM.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name (State_Mergemon_T_Select_Numb, Mergemon_Grade_2_ + 1);
			Evol_OB_STAR_Now.SetActive (true);
			Evol_OB_STAR_Next.SetActive (true);
			Evol_OB_Can.SetActive (true);
			Evol_OB_Max.SetActive (false);
			Evol_OB_STAR_Now.SendMessage (star_send_, Mergemon_Grade_2_, SendMessageOptions.DontRequireReceiver);
			Evol_OB_STAR_Next.SendMessage (star_send_, Mergemon_Grade_2_ + 1, SendMessageOptions.DontRequireReceiver);
			Evol_Label_Name.text = string.Empty + DataTableManager.Instance.GetData_Name (Monster_Name_Index_);
			Evol_Label_Name.color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index (State_Mergemon_T_Select_Numb);
			Evol_Label_RARE.text = string.Empty + DataBaseScript.instance.Get_Name_Rare (selectedMergemonRare);
			Evol_Label_RARE_Next.text = string.Empty + DataBaseScript.instance.Get_Name_Rare (selectedMergemonRare);
			Evol_Label_RARE.color = DataBaseScript.instance.Get_Color_By_Star (selectedMergemonRare);
			Evol_Label_RARE_Next.color = DataBaseScript.instance.Get_Color_By_Star (selectedMergemonRare);
			for (int i = 0; i < Evol_Sprite_Flame_All.Length; i++) {
				Evol_Sprite_Flame_All [i].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb (Elemental_);
			}
			bool can_excute_all_=true;
			// Each resource label turns green when enough is owned and red when it is short. Any
			// shortfall clears can_excute_all_, which only dims the evolve button; toevolve
			// repeats the checks itself.
			if (Singleton<DataManager>.Instance.gameData.MergeMon_Have [State_Mergemon_T_Select_Numb] >=Need_Price_[0]) {
				Evol_Label_Need_Mergemon.color =Color.green;
			} else {
				Evol_Label_Need_Mergemon.color =Color.red;
				can_excute_all_ = false;
			}
			if (Singleton<DataManager>.Instance.gameData.SoulStone >=Need_Price_[1]) {
				Evol_Label_Need_Material.color =Color.green;
			} else {
				Evol_Label_Need_Material.color =Color.red;
				can_excute_all_ = false;
			}
		
			// Gold has no label color, so a gold shortfall shows only as the dimmed button.
			if (GOLD >=Need_Price_[2]) {
			} else {
				can_excute_all_ = false;
			}
			// The labels read "owned / needed", for example "3 / 5" copies.
			Evol_Label_Need_Mergemon.text = ""+Singleton<DataManager>.Instance.gameData.MergeMon_Have [State_Mergemon_T_Select_Numb] +" / "+Need_Price_[0];
			Evol_Label_Need_Material.text = "" +Singleton<DataManager>.Instance.gameData.SoulStone + " / "+Need_Price_[1];
			Label_Evolv_Price.text =string.Empty+ DataBaseScript.instance.Get_String_Number_Gold(Need_Price_[2]);
			if (can_excute_all_) {
				Evol_Sprite_Btn.alpha = 1;
			} else {
				Evol_Sprite_Btn.alpha = 0.3f;
			}
			if (Mergemon_Grade_2_ >= 5) {
				Evol_OB_Can.SetActive (false);
				Evol_OB_Max.SetActive (true);
			}

			// The equip, upgrade and level buttons exist only when MergeMon_Bool is true;
			// otherwise the else branch hides them all.
			if(Singleton<DataManager>.Instance.gameData.MergeMon_Bool [State_Mergemon_T_Select_Numb]==true){
				// If the chosen slot already holds the selected monster, the button shows
				// "equipped". Slot 0 never offers unequip, so the first slot cannot be emptied
				// through this panel.
				if (Index_MM_Rare [State_Mergemon_T_Team] == State_Mergemon_T_Select_Numb) {
					SELECTED_BTN_EQUIP.SetActive (false);
					SELECTED_BTN_EQUIPED.SetActive (true);
					if (State_Mergemon_T_Team == 0) {
						SELECTED_BTN_UNEQUIP.SetActive (false);
					} else {
						SELECTED_BTN_UNEQUIP.SetActive (true);
					}
				} else {
					SELECTED_BTN_EQUIP.SetActive (true);
					SELECTED_BTN_EQUIPED.SetActive (false);
					SELECTED_BTN_UNEQUIP.SetActive (false);
					// Equip is hidden when the selected monster sits in slot 0 and the chosen slot
					// is empty. toequip_mmr would swap the two, moving the empty value into slot
					// 0. For example, with team {5,0,...} on slot 1 and monster 5 selected, slot 0
					// would become 0.
					if (State_Mergemon_T_Team != 0 && State_Mergemon_T_Select_Numb == Index_MM_Rare [0]&&Index_MM_Rare[State_Mergemon_T_Team]==0) {
						SELECTED_BTN_EQUIP.SetActive (false);
					}
				}
			
				SELECTED_BTN_UPGRADE.SetActive (true);
				// The level cap depends on grade. Below the cap, the price is shown and the button
				// is dimmed to 0.3 when GOLD is short; at the cap, MAXLV replaces LVUP and the
				// stat labels drop the "-> next" part.
				if (Mergemon_Lv_1_ < DataBaseScript.instance.MAX_Lv_Mergemon_Rare (Mergemon_Grade_2_)) {
					SELECTED_BTN_LVUP.SetActive (true);
					SELECTED_BTN_MAXLV.SetActive (false);
					Label_Price_Lvup.text =DataBaseScript.instance.Get_String_Number_Gold (Price_Mergemon_Next_);
					if (GOLD >=Price_Mergemon_Next_) {
						SPRITE_BTN_LVUP.alpha =1;
					} else {
						SPRITE_BTN_LVUP.alpha =0.3f;
					}

				} else {
					SELECTED_BTN_LVUP.SetActive (false);
					SELECTED_BTN_MAXLV.SetActive (true);
					SELECTED_Label_DAMAGE.text = "[66FA33]"+ plusdamage_ ;
					SELECTED_Label_HP.text = "[66FA33]"+DataBaseScript.instance.Get_String_Number_Gold (plushp_) ;
					SELECTED_Label_DEFENSE.text = "[66FA33]"+ plusdefense_ ;

				}
				// The plus UI is re-toggled after each redraw of an owned monster.
				OnOff_UI_Plus ();
			}else{
				SELECTED_BTN_EQUIP.SetActive (false);
				SELECTED_BTN_EQUIPED.SetActive (false);
				SELECTED_BTN_UNEQUIP.SetActive (false);

				SELECTED_BTN_LVUP.SetActive (false);
				SELECTED_BTN_MAXLV.SetActive (false);
				SELECTED_BTN_UPGRADE.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Setting the object inactive and then active makes Unity run any OnDisable and OnEnable
	/// handlers on it again, which re-runs whatever setup they do.
	/// </summary>
	void OnOff_UI_Plus(){
		UI_ONOFF_PLUS.SetActive (false);
		UI_ONOFF_PLUS.SetActive (true);
	}

	/// <summary>
	/// Levels up the selected monster for gold, using the price for its current level. Nothing
	/// changes if GOLD is short. Infor_MM_Lvup counts level-ups in total, and it grows by one per
	/// successful call.
	/// </summary>
	void tolvup_mm(){
		int Mergemon_Lv_1_ = Singleton<DataManager>.Instance.gameData.MergeMon_Lv [State_Mergemon_T_Select_Numb];
		double Price_Mergemon_Next_=DataBaseScript.instance.Get_Price_Lvup_Mergemon_Rare (Mergemon_Lv_1_);
		if (GOLD >=Price_Mergemon_Next_) {
			GOLD -= Price_Mergemon_Next_;
			Singleton<DataManager>.Instance.gameData.MergeMon_Lv [State_Mergemon_T_Select_Numb] ++;
			Singleton<DataManager>.Instance.gameData.Infor_MM_Lvup ++;
			// The save comes before SetUI, so the redrawn panel reads the new level and the
			// reduced gold.
			PlayerData_Save ();
			SetUI ();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect (0);
			UIEF_W_Script.instance.MAKE_NGUI_EF_UPGRADE_MERGEMON (4);
		}
	}

	/// <summary>
	/// Same flow as tolvup_mm, but for the monster number passed in and with the Normal price table
	/// instead of the Rare one.
	/// </summary>
	void tolvup_mm_normal(int index_){
		int Mergemon_Lv_1_ = Singleton<DataManager>.Instance.gameData.MergeMon_Lv [index_];
		double Price_Mergemon_Next_=DataBaseScript.instance.Get_Price_Lvup_Mergemon_Normal (Mergemon_Lv_1_);
		if (GOLD >=Price_Mergemon_Next_) {
			GOLD -= Price_Mergemon_Next_;
			Singleton<DataManager>.Instance.gameData.MergeMon_Lv [index_] ++;
			Singleton<DataManager>.Instance.gameData.Infor_MM_Lvup ++;
			PlayerData_Save ();
			SetUI ();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.LVUP_MM_Normal (index_);
			UIEF_W_Script.instance.Make_UI_Effect (0);
		}
	

	}
	/// <summary>
	/// Numb_index_ picks one of six plus tracks, 1 to 6, kept in MergeMon_Plus_1 to MergeMon_Plus_6
	/// for the selected monster. The price comes from that track's current level and is paid in the
	/// elemental stone of the monster's element.
	/// </summary>
	void upgrade_plus(int Numb_index_){
		int selectPlus = 0;
		double price = 0;
		double stone=0 ;
		int ele=DataTableManager.Instance.refMergemon [State_Mergemon_T_Select_Numb].MM_ELEMENTAL;
		switch(Numb_index_){
		case 1 :
			selectPlus= Singleton<DataManager>.Instance.gameData.MergeMon_Plus_1[State_Mergemon_T_Select_Numb];
			break;
		case 2 :
			selectPlus= Singleton<DataManager>.Instance.gameData.MergeMon_Plus_2[State_Mergemon_T_Select_Numb];
			break;
		case 3 :
			selectPlus= Singleton<DataManager>.Instance.gameData.MergeMon_Plus_3[State_Mergemon_T_Select_Numb];
			break;
		case 4 :
			selectPlus= Singleton<DataManager>.Instance.gameData.MergeMon_Plus_4[State_Mergemon_T_Select_Numb];
			break;
		case 5 :
			selectPlus= Singleton<DataManager>.Instance.gameData.MergeMon_Plus_5[State_Mergemon_T_Select_Numb];
			break;
		case 6 :
			selectPlus= Singleton<DataManager>.Instance.gameData.MergeMon_Plus_6[State_Mergemon_T_Select_Numb];
			break;
		}
		// Elemental_Stone is indexed by the element number from refMergemon, so a monster whose
		// element is 3 spends from Elemental_Stone[3].
		stone = Elemental_Stone[ele] ;
		price = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare (selectPlus);
		// Paying is allowed when the price equals the stones owned exactly, which leaves 0. Only
		// after paying is the same track raised by one.
		if (price <= stone) {
			Elemental_Stone [ele] -= price;
			switch(Numb_index_){
			case 1 :
				Singleton<DataManager>.Instance.gameData.MergeMon_Plus_1[State_Mergemon_T_Select_Numb]++;
				break;
			case 2 :
				Singleton<DataManager>.Instance.gameData.MergeMon_Plus_2[State_Mergemon_T_Select_Numb]++;
				break;
			case 3 :
				Singleton<DataManager>.Instance.gameData.MergeMon_Plus_3[State_Mergemon_T_Select_Numb]++;
				break;
			case 4 :
				Singleton<DataManager>.Instance.gameData.MergeMon_Plus_4[State_Mergemon_T_Select_Numb]++;
				break;
			case 5 :
				Singleton<DataManager>.Instance.gameData.MergeMon_Plus_5[State_Mergemon_T_Select_Numb]++;
				break;
			case 6 :
				Singleton<DataManager>.Instance.gameData.MergeMon_Plus_6[State_Mergemon_T_Select_Numb]++;
				break;
			}
			PlayerData_Save ();
			SetUI ();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.UPGRADE_PLUS_Rare (Numb_index_);
			UIEF_W_Script.instance.Make_UI_Effect (0);
		}
		
	}
	/// <summary>
	/// Evolves the selected monster by one grade when copies, soulstone and gold all cover
	/// Need_Price_ for its current grade. Nothing is spent unless all three checks pass.
	/// </summary>
	void toevolve(){
		bool can_excute_all_=true;
		int Mergemon_Grade_2_=Singleton<DataManager>.Instance.gameData.MergeMon_Grade [State_Mergemon_T_Select_Numb];
		double[] Need_Price_ = DataBaseScript.instance.Get_Need_Price_Evolution (Mergemon_Grade_2_);
		if (Need_Price_[0] > Singleton<DataManager>.Instance.gameData.MergeMon_Have [State_Mergemon_T_Select_Numb]) {
			can_excute_all_ = false;
		}
		if (Need_Price_[1] > Singleton<DataManager>.Instance.gameData.SoulStone ) {
			can_excute_all_ = false;
		}
		if (Need_Price_[2] >GOLD) {
			
			can_excute_all_ = false;
		}
		if (can_excute_all_) {
			 // Copies and soulstone are cast to int before being subtracted, so any fraction in
			 // the table is dropped; gold is subtracted as a double.
			 Singleton<DataManager>.Instance.gameData.MergeMon_Have [State_Mergemon_T_Select_Numb] -= (int)Need_Price_[0];
			SOULSTONE -= (int)Need_Price_[1];
			GOLD -= Need_Price_[2];
			// The grade rises only after the costs are paid and before the save. The message below
			// therefore carries the new grade: monster 12 going from grade 2 to 3 sends {12, 3}.
			Singleton<DataManager>.Instance.gameData.MergeMon_Grade [State_Mergemon_T_Select_Numb]++;
			PlayerData_Save ();

	
			// A fresh effect object is created and given "GetMergemonData" with the monster number
			// and new grade. CloseUI then closes the current panel.
			GameObject get_mergemon_ = Instantiate(EffectManager.instance.OB_GET_Mergemon_With_Evol );
			int[] mergemon_data_=new int[2];
			mergemon_data_[0]=State_Mergemon_T_Select_Numb;
			mergemon_data_[1]=Singleton<DataManager>.Instance.gameData.MergeMon_Grade [State_Mergemon_T_Select_Numb];
			get_mergemon_.SendMessage("GetMergemonData",mergemon_data_, SendMessageOptions.DontRequireReceiver );

			UIEF_W_Script.instance.Make_UI_Effect (0);
			CloseUI ();
		}

	}

	/// <summary>
	/// Stores the selected skin as the trainer, saves, redraws the skin list and applies the skin
	/// to the lobby battle view.
	/// </summary>
	void toequip_skin(){
		Singleton<DataManager>.Instance.gameData.Selected_Trainer = State_Skin_T_Select_Numb;
		PlayerData_Save ();
		CheckUI_Skin ();
		GameScript_Lobby_Battle.instance.SetSkin (Singleton<DataManager>.Instance.gameData.Selected_Trainer);
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	void select_skin(int index_){
		State_Skin_T_Select_Numb = index_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	void select_skin_top(int numb_){
		State_UI_SKIN = numb_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	// Opening the list of a star clears the badge of its new skins, as Select_Bot does for the list shown.
	void select_skin_star(int numb_){
		State_UI_SKIN_1_Skin = numb_;
		DataBaseScript.instance.Set_RedIcon_Skin (numb_ + 1, 0);
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	/// <summary>
	/// Puts the selected monster into the chosen team slot. If the monster is already in another
	/// slot, the two slots swap. For example, team {5,8,9} with slot 2 chosen and monster 8
	/// selected becomes {5,9,8}.
	/// </summary>
	void toequip_mmr(){
		bool have_in_team = false;
		int index_in_team = 0;
		int bef_front = Index_MM_Rare [State_Mergemon_T_Team];
		// All six slots are scanned, and the last match wins if a monster number appears twice.
		for (int i = 0; i < 6; i++) {
			if (Index_MM_Rare [i] == State_Mergemon_T_Select_Numb) {
				have_in_team = true;
				index_in_team = i;
			}
		}
		if (have_in_team) {
			// If the selected monster is already in the chosen slot, index_in_team equals that
			// slot and both writes store the same value, so nothing changes.
			Index_MM_Rare [State_Mergemon_T_Team] = State_Mergemon_T_Select_Numb;
			Index_MM_Rare [index_in_team] = bef_front;

		} else {
			Index_MM_Rare [State_Mergemon_T_Team] = State_Mergemon_T_Select_Numb;
		}
		PlayerData_Save ();
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
		// Changed_Monster runs after the save and redraw, so it sees the new team.
		Changed_Monster ();
	}

	/// <summary>
	/// Empties the chosen slot and clears the selection, so the redraw shows the empty selected
	/// panel.
	/// </summary>
	void toeunquip_mmr(){
			Index_MM_Rare [State_Mergemon_T_Team] = 0;
			PlayerData_Save ();
			State_Mergemon_T_Select_Numb = 0;
			SetUI ();
			EffectManager_Click.instance.AudioPlay_Click (0);
	}

	/// <summary>
	/// Opens the Plus tab for the selected monster, then re-toggles the plus UI.
	/// </summary>
	void toupgrade_mmr(){
		select_mergemon_top ((int)SelectUI.Plus);
		OnOff_UI_Plus ();
	}

	// The tabs of the monster menu, as State_Mergemon_T_Top; Plus, Evol and Rune belong to the selected team monster.
	public enum SelectUI {Normal, Team, Plus, Evol, Rune, Bag}

	/// <summary>
	/// Sets the top tab and redraws; the value is a SelectUI member cast to int.
	/// </summary>
	void select_mergemon_top(int select_){
		State_Mergemon_T_Top = select_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	// The element tabs of the monster list (element - 1).
	void select_mergemon_inven(int inven_){
		State_Mergemon_T_Select_Inven = inven_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	// The tabs of the bag.
	void select_mergemon_warehouse(int warehouse_){
		State_UI_MERGEMON_WAREHOUSE = warehouse_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	// A cell of the monster list (BTN_Mergemon_Inven) sends its monster.
	void select_mergemon(int index_){
		State_Mergemon_T_Select_Numb = index_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	// 0: soulstone, which the normal quests pay.
	public void ToPlus_Btn(int numb_){
		switch(numb_){
		case 0 :
			State_All = 1;
			State_UI = 5;
			State_UI_QUEST = 2;
			SetUI ();
			break;
		}
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	/// <summary>
	/// Sets the saved lock flag of the selected monster; the redraw then swaps the lock and unlock
	/// buttons.
	/// </summary>
	void tolock_mergemon(){
		Singleton<DataManager>.Instance.gameData.MergeMon_Lock[State_Mergemon_T_Select_Numb]=true;
		PlayerData_Save ();
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	void tounlock_mergemon(){
		Singleton<DataManager>.Instance.gameData.MergeMon_Lock[State_Mergemon_T_Select_Numb]=false;
		PlayerData_Save ();
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	/// <summary>
	/// Raises one lab upgrade for gold. LabValue comes from the lab index and its current level,
	/// and [1] is the cost of the next level. After saving, the data stream is refreshed and
	/// Get_Data_Egg is called again.
	/// </summary>
	void toupgrade_lab_1_gold(int index_){
		int lvlab=Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv [index_];
		float[] LabValue=DataBaseScript.instance.Get_Data_Lab_Value (index_, lvlab);
		if (GOLD>= LabValue[1]) {
			GOLD -=LabValue[1];
			Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv [index_]++;
			PlayerData_Save ();
			SetUI ();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect (0);
			UIEF_W_Script.instance.UPGRADE_LAB (index_);
			DataStreamManager.instance.GetDataStream_Change ();
			Get_Data_Egg ();
		}

	}
	/// <summary>
	/// Same as the gold version, but the cost in LabValue[1] is paid in RUBY.
	/// </summary>
	void toupgrade_lab_1(int index_){
		int lvlab=Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv [index_];
		float[] LabValue=DataBaseScript.instance.Get_Data_Lab_Value (index_, lvlab);
		if (RUBY>= LabValue[1]) {
			RUBY -=LabValue[1];
			Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv [index_]++;
			PlayerData_Save ();
			SetUI ();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect (0);
			UIEF_W_Script.instance.UPGRADE_LAB (index_);
			DataStreamManager.instance.GetDataStream_Change ();
			Get_Data_Egg ();
		}

	}
	/// <summary>
	/// Paid in GEM; the float cost is cast to int for the subtraction, so a cost of 12.7 takes 12.
	/// This version does not call Get_Data_Egg.
	/// </summary>
	void toupgrade_lab_2(int index_){
		int lvlab=Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv [index_];
		float[] LabValue=DataBaseScript.instance.Get_Data_Lab_Value (index_, lvlab);
		if (GEM>= LabValue[1]) {
			GEM -=(int)LabValue[1];
			Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv [index_]++;
			PlayerData_Save ();
			SetUI ();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect (0);
			UIEF_W_Script.instance.UPGRADE_LAB (index_);
			DataStreamManager.instance.GetDataStream_Change ();
		}

	}

	void select_trainer_top(int numb_){
		State_UI_TRAINER = numb_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	void select_trainer_lab(int numb_){
		State_UI_TRAINER_1_Lab = numb_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	void select_trainer_rush(int numb_){
		State_UI_TRAINER_4_Lab_Rush = numb_;
		SetUI ();
		EffectManager_Click.instance.AudioPlay_Click (0);
	}

	/// <summary>
	/// Learns a trainer skill for the ruby cost in SkillValue[2] at its current level.
	/// Set_Trainer_Skill_Data runs before SetUI, so the redraw shows the new skill data.
	/// </summary>
	void tolearn_skill(int index_){
		float[] SkillValue=DataBaseScript.instance.Get_Data_Trainer_Skill_Value (index_, Singleton<DataManager>.Instance.gameData.Skill_Lv [index_]);
		if (RUBY>= SkillValue[2]) {
			RUBY -=SkillValue[2];
			Singleton<DataManager>.Instance.gameData.Skill_Bool [index_] = true;
			PlayerData_Save ();
			Set_Trainer_Skill_Data ();
			SetUI ();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect (0);
			UIEF_W_Script.instance.UPGRADE_TRAINER_SKILL (index_);
		}
	}

	/// <summary>
	/// Levels a trainer skill for the ruby cost in SkillValue[3], read from its level before the
	/// increment. It does not check Skill_Bool first.
	/// </summary>
	void toupgrade_skill(int index_){
		float[] SkillValue=DataBaseScript.instance.Get_Data_Trainer_Skill_Value (index_, Singleton<DataManager>.Instance.gameData.Skill_Lv [index_]);
		if (RUBY>= SkillValue[3]) {
			RUBY -=SkillValue[3];
			Singleton<DataManager>.Instance.gameData.Skill_Lv [index_]++;
			PlayerData_Save ();
			Set_Trainer_Skill_Data ();
			SetUI ();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect (0);
			UIEF_W_Script.instance.UPGRADE_TRAINER_SKILL (index_);
		}
	}
}
