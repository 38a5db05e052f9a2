/*
 * Drives the lobby's tabbed screens from integer state fields. Each button handler stores one tab
 * index, plays the click sound and calls SetUI. SetUI redraws every screen from the stored state,
 * so handlers never touch panels themselves. It walks pairs of panel and button-sprite arrays: it
 * hides every panel and greys every button, then shows and tints orange only the entry picked by
 * the matching state field. Each state value must therefore be a valid index of its arrays. The
 * book reward and soul conversion handlers also change saved player data, and SetUI_Battle_Tower
 * fills the tower tab from the floor table.
 */
using UnityEngine;

	/// <summary>
	/// UIManager.
	/// </summary>
	public partial class GameScript_Lobby_RENVATEC : MonoBehaviour {

		public void Select_Bot(int bot_numb_)
		{
			// The bottom menu button is ignored while UI_ACTIVE is false, so neither state nor
			// sound changes then.
			if(UI_ACTIVE == true)
			{
				State_UI = bot_numb_;

				// Opening the monster tab (0) folds top tabs 2, 3 and 4 back to 1 and selects the
				// first team slot's rare monster. The inventory tab becomes that monster's element
				// minus one, so element 1 maps to tab 0.
				if(State_UI == 0)
				{
					if(State_Mergemon_T_Top == 2)
					{
						State_Mergemon_T_Top = 1;
					}
					else if(State_Mergemon_T_Top == 3)
					{
						State_Mergemon_T_Top = 1;
					}
					else if(State_Mergemon_T_Top == 4)
					{
						State_Mergemon_T_Top = 1;
					}

					State_Mergemon_T_Team = 0;
					State_Mergemon_T_Select_Numb = Index_MM_Rare[State_Mergemon_T_Team];
					State_Mergemon_T_Select_Inven = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_ELEMENTAL-1;
				}
			
				// State_All 1 selects the second entry of UI_ALL as the visible root screen.
				State_All = 1;
				SetUI();

				// On the skin tab's first sub-tab, Set_RedIcon_Skin is called with 0 for the
				// current skin page, which is passed one-based.
				if(State_UI == 2 && State_UI_SKIN == 0)
				{
					DataBaseScript.instance.Set_RedIcon_Skin((State_UI_SKIN_1_Skin+1),0);
				}

				EffectManager_Click.instance.AudioPlay_Click(0);
			}



		}

		public void select_option_top(int numb_)
		{
			// Each tab handler stores only its own index and leaves other state alone. Returning
			// to a screen therefore shows the tab last chosen there.
			State_UI_OPTION = numb_;
			SetUI();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}

		public void Open_Monster_Inven(int numb_)
		{
			// Opens the monster inventory for the given team slot with fixed picks: top tab 1,
			// monster 12 and inventory tab 0. Unlike Select_Bot, it does not check UI_ACTIVE.
			State_All = 1;

			State_UI = 0;
			State_Mergemon_T_Top = 1;
			State_Mergemon_T_Team = numb_;

			State_Mergemon_T_Select_Numb = 12;
			State_Mergemon_T_Select_Inven = 0;

			SetUI();

			EffectManager_Click.instance.AudioPlay_Click(0);
		}

		public void select_book_top(int numb_)
		{
			State_UI_BOOK = numb_;
			SetUI();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}

		public void select_book_mergemon(int numb_)
		{
			State_UI_BOOK_1_MIDDLE = numb_;
			SetUI();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}

		public void select_book_skin(int numb_)
		{
			State_UI_BOOK_2_MIDDLE = numb_;
			SetUI();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}

		public void select_infor_top(int numb_)
		{
			State_UI_INFOR = numb_;
			SetUI();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}

		// A monster's page of the book (tab 2), at its first star.
		public void toinfor_book(int index_)
		{
			Selected_Mergemon_Book_Index = index_;
			Selected_Mergemon_Book_Index_Star = 0;
			State_UI_BOOK = 2;
			SetUI();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}

		/// <summary>
		/// Changes only the star tab of the book page already open; the monster index stays.
		/// </summary>
		public void select_book_star(int numb_)
		{
			Selected_Mergemon_Book_Index_Star = numb_;
			SetUI();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}

		public void toright_book()
		{
			// Steps one monster page to the right and redraws; unlike the tab handlers, it plays
			// no click sound.
			Selected_Mergemon_Book_Index += 1;
			SetUI();
		}

		public void toleft_book()
		{
			// Steps one monster page to the left and redraws, also without a click sound.
			Selected_Mergemon_Book_Index -= 1;
			SetUI();
		}

		public void toreward_book(int index_)
		{
			// Pays out once per monster: the monster must be unlocked and not yet rewarded. The
			// reward flag is set before the gems are added, so a second call does nothing.
			if(Singleton<DataManager>.Instance.gameData.MergeMon_Bool[index_] && !Singleton<DataManager>.Instance.gameData.MergeMon_Book_Reward[index_])
			{
				Singleton<DataManager>.Instance.gameData.MergeMon_Book_Reward[index_] = true;
				int gem_ = DataBaseScript.instance.Get_Gem_Book_Reward();
				GetGem(gem_);
				SetUI();
				EffectManager.instance.SystemMessage_Gem("+" + gem_, 0);
			}
		}

		public void toreward_book_skin(int index_)
		{
			// Same rule as toreward_book, but using the skin unlock and skin reward flags.
			if(Singleton<DataManager>.Instance.gameData.Trainer_Bool[index_] && !Singleton<DataManager>.Instance.gameData.Trainer_Book_Reward[index_])
			{
				Singleton<DataManager>.Instance.gameData.Trainer_Book_Reward[index_] = true;
				int gem_ = DataBaseScript.instance.Get_Gem_Book_Reward();
				GetGem(gem_);
				SetUI();
				EffectManager.instance.SystemMessage_Gem("+" + gem_, 0);
			}
		}

		// One spare monster of the page into soul stones.
		public void toconversion_soul()
		{
			int index_ = Selected_Mergemon_Book_Index;
			// Runs only with at least one spare copy. The soul stone amount depends on the
			// monster's MM_RARE value from refMergemon.
			if(Singleton<DataManager>.Instance.gameData.MergeMon_Have[index_] > 0)
			{
				int soul_ = DataBaseScript.instance.Get_Soul_By_Rare(DataTableManager.Instance.refMergemon[index_].MM_RARE);
				Singleton<DataManager>.Instance.gameData.MergeMon_Have[index_]--;
				SOULSTONE += soul_;
				// Saved before the redraw, so the lowered copy count and the new soul stone total
				// show together.
				PlayerData_Save();
				SetUI();
				EffectManager.instance.SystemMessage_Soulstone("+" + soul_, 0);
			}
		}

		
		public void SetUI_Rune_Inven_Onoff(int numb_)
		{
			// Sends SETUI to every object of the chosen rune type's inventory, types 0 to 3; any
			// other value does nothing. DontRequireReceiver lets objects without a SETUI method be
			// skipped silently.
			switch (numb_) {
			case 0:
				for(int ii =0; ii < All_Rune_Inven_1.Length; ii++) All_Rune_Inven_1[ii].SendMessage("SETUI", SendMessageOptions.DontRequireReceiver);
				break;	
			case 1:
				for(int ii =0; ii < All_Rune_Inven_2.Length; ii++) All_Rune_Inven_2[ii].SendMessage("SETUI", SendMessageOptions.DontRequireReceiver);
				break;	
			case 2:
				for(int ii =0; ii < All_Rune_Inven_3.Length; ii++) All_Rune_Inven_3[ii].SendMessage("SETUI", SendMessageOptions.DontRequireReceiver);
				break;	
			case 3:
				for(int ii =0; ii < All_Rune_Inven_4.Length; ii++) All_Rune_Inven_4[ii].SendMessage("SETUI", SendMessageOptions.DontRequireReceiver);
				break;
			}
		}

		/// <summary>
		/// Lighter refresh for the rune screen: it redraws only the rune popups, CheckUI_Rune and
		/// the current rune type's inventory, without the full SetUI pass.
		/// </summary>
		public void SetUI_Just_Rune()
		{
			//----------------------------------------------
			for (int hh = 0; hh< UI_INVEN_RUNE_POPUP.Length; hh++) 
			{
				UI_INVEN_RUNE_POPUP[hh].SetActive(false);
			}
			// State_Rune_T_Select_Popup must be a valid index of UI_INVEN_RUNE_POPUP, or this line
			// throws.
			UI_INVEN_RUNE_POPUP[State_Rune_T_Select_Popup].SetActive(true);

			CheckUI_Rune();
			SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
		}
		/// <summary>
		/// Each block hides all entries first and then shows one, so one entry per group stays
		/// active. An index outside its array throws and stops every later block and the refresh
		/// calls at the end.
		/// </summary>
		public void SetUI()
		{
			//----------------------------------------------
			for (int ii = 0; ii < UI_ALL.Length; ii++) 
			{
				UI_ALL[ii].SetActive(false);
			}
			// State_All picks the root screen, and the blocks below are set even for screens that
			// are not visible.
			UI_ALL[State_All].SetActive(true);
			
			//----------------------------------------------
			for (int bb = 0; bb < UI_INVEN.Length; bb++) 
			{
				UI_INVEN[bb].SetActive(false);
			}
			UI_INVEN[State_UI].SetActive(true);

			//----------------------------------------------
			for (int ggg = 0; ggg< UI_INVEN_RUNE.Length; ggg++) 
			{
				UI_INVEN_RUNE[ggg].SetActive(false);

				// The rune panels, middle buttons and top markers share one index, so both button
				// arrays need at least as many entries as UI_INVEN_RUNE.
				Sprite_Btn_Rune_Selected_Type_Middle[ggg].color = Color.gray;
				Rune_Selected_Type_Top[ggg].SetActive(false);
			}
			UI_INVEN_RUNE[State_Rune_T_Top].SetActive(true);
			Sprite_Btn_Rune_Selected_Type_Middle[State_Rune_T_Top].color = DataBaseScript.instance.Get_Color_Orange();
			Rune_Selected_Type_Top[State_Rune_T_Top].SetActive(true);
			
			//----------------------------------------------
			for (int hh = 0; hh< UI_INVEN_RUNE_POPUP.Length; hh++) 
			{
				UI_INVEN_RUNE_POPUP[hh].SetActive(false);
			}
			UI_INVEN_RUNE_POPUP[State_Rune_T_Select_Popup].SetActive(true);
			
			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_MERGEMON_WAREHOUSE.Length; bbb++) 
			{
				// Panels and their button sprites are read with the same index here and in the
				// blocks below, so each sprite array needs at least its panel array's length.
				UI_INVEN_MERGEMON_WAREHOUSE[bbb].SetActive(false);
				SPRITE_INVEN_MERGEMON_WAREHOUSE[bbb].color = Color.gray;
			}
			UI_INVEN_MERGEMON_WAREHOUSE[State_UI_MERGEMON_WAREHOUSE].SetActive(true);
			SPRITE_INVEN_MERGEMON_WAREHOUSE[State_UI_MERGEMON_WAREHOUSE].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int gg = 0; gg < UI_INVEN_TRAINER.Length; gg++) 
			{
				UI_INVEN_TRAINER[gg].SetActive(false);
				SPRITE_INVEN_TRAINER[gg].color = Color.gray;
			}
			UI_INVEN_TRAINER[State_UI_TRAINER].SetActive(true);
			SPRITE_INVEN_TRAINER[State_UI_TRAINER].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------
			for (int hh = 0; hh < UI_INVEN_TRAINER_1_Lab.Length; hh++) 
			{
				UI_INVEN_TRAINER_1_Lab[hh].SetActive(false);
				SPRITE_INVEN_TRAINER_1_Lab[hh].color = Color.gray;
			}
			UI_INVEN_TRAINER_1_Lab[State_UI_TRAINER_1_Lab].SetActive(true);
			SPRITE_INVEN_TRAINER_1_Lab[State_UI_TRAINER_1_Lab].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int ii = 0; ii < UI_INVEN_TRAINER_4_Lab_Rush.Length; ii++) 
			{
				UI_INVEN_TRAINER_4_Lab_Rush[ii].SetActive(false);
				SPRITE_INVEN_TRAINER_4_Lab_Rush[ii].color = Color.gray;
			}
			UI_INVEN_TRAINER_4_Lab_Rush[State_UI_TRAINER_4_Lab_Rush].SetActive(true);
			SPRITE_INVEN_TRAINER_4_Lab_Rush[State_UI_TRAINER_4_Lab_Rush].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------
			for (int ii = 0; ii < UI_INVEN_SKIN.Length; ii++) 
			{
				UI_INVEN_SKIN[ii].SetActive(false);
				SPRITE_INVEN_SKIN[ii].color = Color.gray;
			}
			UI_INVEN_SKIN[State_UI_SKIN].SetActive(true);
			SPRITE_INVEN_SKIN[State_UI_SKIN].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int ii = 0; ii < UI_INVEN_SKIN_1_Skin.Length; ii++) 
			{
				UI_INVEN_SKIN_1_Skin[ii].SetActive(false);
				SPRITE_INVEN_SKIN_1_Skin[ii].color = Color.gray;
			}
			UI_INVEN_SKIN_1_Skin[State_UI_SKIN_1_Skin].SetActive(true);
			SPRITE_INVEN_SKIN_1_Skin[State_UI_SKIN_1_Skin].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int hh = 0; hh < UI_INVEN_SKIN_2_mix.Length; hh++) 
			{
				UI_INVEN_SKIN_2_mix[hh].SetActive(false);
				SPRITE_INVEN_SKIN_2_mix[hh].color = Color.gray;
			}
			UI_INVEN_SKIN_2_mix[State_UI_SKIN_2_mix].SetActive(true);
			SPRITE_INVEN_SKIN_2_mix[State_UI_SKIN_2_mix].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int ii = 0; ii < SPRITE_INVEN_SKIN_2_star.Length; ii++) 
			{
				// The star buttons of the skin mix screen only change tint; there is no panel
				// array to switch.
				SPRITE_INVEN_SKIN_2_star[ii].color = Color.gray;
			}
			SPRITE_INVEN_SKIN_2_star[State_UI_SKIN_2_star].color = DataBaseScript.instance.Get_Color_Orange();




			//----------------------------------------------
			for (int hh = 0; hh < UI_INVEN_OPTION.Length; hh++) 
			{
				UI_INVEN_OPTION[hh].SetActive(false);
				SPRITE_INVEN_OPTION[hh].color = Color.gray;
			}
			UI_INVEN_OPTION[State_UI_OPTION].SetActive(true);
			SPRITE_INVEN_OPTION[State_UI_OPTION].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int hh = 0; hh < UI_INVEN_INFOR.Length; hh++) 
			{
				UI_INVEN_INFOR[hh].SetActive(false);
				SPRITE_INVEN_INFOR[hh].color = Color.gray;
			}
			UI_INVEN_INFOR[State_UI_INFOR].SetActive(true);
			SPRITE_INVEN_INFOR[State_UI_INFOR].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------
			for (int hh = 0; hh < UI_INVEN_BATTLE.Length; hh++) 
			{
				UI_INVEN_BATTLE[hh].SetActive(false);
				SPRITE_INVEN_BATTLE[hh].color = Color.gray;
			}
			UI_INVEN_BATTLE[State_UI_BATTLE].SetActive(true);
			SPRITE_INVEN_BATTLE[State_UI_BATTLE].color = DataBaseScript.instance.Get_Color_Orange();
		


			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_BATTLE_1_MIDDLE.Length; bbb++) 
			{
				UI_INVEN_BATTLE_1_MIDDLE[bbb].SetActive(false);
				SPRITE_INVEN_BATTLE_1_MIDDLE[bbb].color = Color.gray;
			}
			UI_INVEN_BATTLE_1_MIDDLE[State_UI_BATTLE_1_MIDDLE].SetActive(true);
			SPRITE_INVEN_BATTLE_1_MIDDLE[State_UI_BATTLE_1_MIDDLE].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_BATTLE_2_MIDDLE.Length; bbb++) 
			{
				UI_INVEN_BATTLE_2_MIDDLE[bbb].SetActive(false);
				SPRITE_INVEN_BATTLE_2_MIDDLE[bbb].color = Color.gray;
			}
			UI_INVEN_BATTLE_2_MIDDLE[State_UI_BATTLE_2_MIDDLE].SetActive(true);
			SPRITE_INVEN_BATTLE_2_MIDDLE[State_UI_BATTLE_2_MIDDLE].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_BATTLE_3_MIDDLE.Length; bbb++) 
			{
				UI_INVEN_BATTLE_3_MIDDLE[bbb].SetActive(false);
				SPRITE_INVEN_BATTLE_3_MIDDLE[bbb].color = Color.gray;
			}
			UI_INVEN_BATTLE_3_MIDDLE[State_UI_BATTLE_3_MIDDLE].SetActive(true);
			SPRITE_INVEN_BATTLE_3_MIDDLE[State_UI_BATTLE_3_MIDDLE].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_BATTLE_5_MIDDLE.Length; bbb++) 
			{
				UI_INVEN_BATTLE_5_MIDDLE[bbb].SetActive(false);
				SPRITE_INVEN_BATTLE_5_MIDDLE[bbb].color = Color.gray;
			}
			UI_INVEN_BATTLE_5_MIDDLE[State_UI_BATTLE_5_MIDDLE].SetActive(true);
			SPRITE_INVEN_BATTLE_5_MIDDLE[State_UI_BATTLE_5_MIDDLE].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_SHOP.Length; bbb++) 
			{
				UI_INVEN_SHOP[bbb].SetActive(false);
				SPRITE_INVEN_SHOP[bbb].color = Color.gray;
			}
			UI_INVEN_SHOP[State_UI_SHOP].SetActive(true);
			SPRITE_INVEN_SHOP[State_UI_SHOP].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_SHOP_1_GEMSHOP.Length; bbb++) 
			{
				UI_INVEN_SHOP_1_GEMSHOP[bbb].SetActive(false);
				SPRITE_INVEN_SHOP_1_GEMSHOP[bbb].color = Color.gray;
			}
			UI_INVEN_SHOP_1_GEMSHOP[State_UI_SHOP_1_GEMSHOP].SetActive(true);
			SPRITE_INVEN_SHOP_1_GEMSHOP[State_UI_SHOP_1_GEMSHOP].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_SHOP_2_ITEMSHOP.Length; bbb++) 
			{
				UI_INVEN_SHOP_2_ITEMSHOP[bbb].SetActive(false);
				SPRITE_INVEN_SHOP_2_ITEMSHOP[bbb].color = Color.gray;
			}
			UI_INVEN_SHOP_2_ITEMSHOP[State_UI_SHOP_2_ITEMSHOP].SetActive(true);
			SPRITE_INVEN_SHOP_2_ITEMSHOP[State_UI_SHOP_2_ITEMSHOP].color = DataBaseScript.instance.Get_Color_Orange();



			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_SHOP_3_MM.Length; bbb++) 
			{
				UI_INVEN_SHOP_3_MM[bbb].SetActive(false);
				SPRITE_INVEN_SHOP_3_MM[bbb].color = Color.gray;
			}
			UI_INVEN_SHOP_3_MM[State_UI_SHOP_3_MM].SetActive(true);
			SPRITE_INVEN_SHOP_3_MM[State_UI_SHOP_3_MM].color = DataBaseScript.instance.Get_Color_Orange();



			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_SHOP_4_Mileage.Length; bbb++) 
			{
				UI_INVEN_SHOP_4_Mileage[bbb].SetActive(false);
				SPRITE_INVEN_SHOP_4_Mileage[bbb].color = Color.gray;
			}
			UI_INVEN_SHOP_4_Mileage[State_UI_SHOP_4_Mileage].SetActive(true);
			SPRITE_INVEN_SHOP_4_Mileage[State_UI_SHOP_4_Mileage].color = DataBaseScript.instance.Get_Color_Orange();


			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_QUEST.Length; bbb++) 
			{
				UI_INVEN_QUEST[bbb].SetActive(false);
				SPRITE_INVEN_QUEST[bbb].color = Color.gray;
			}
			UI_INVEN_QUEST[State_UI_QUEST].SetActive(true);
			SPRITE_INVEN_QUEST[State_UI_QUEST].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_QUEST_1_MIDDLE.Length; bbb++) 
			{
				UI_INVEN_QUEST_1_MIDDLE[bbb].SetActive(false);
				SPRITE_INVEN_QUEST_1_MIDDLE[bbb].color = Color.gray;
			}
			UI_INVEN_QUEST_1_MIDDLE[State_UI_QUEST_1_MIDDLE].SetActive(true);
			SPRITE_INVEN_QUEST_1_MIDDLE[State_UI_QUEST_1_MIDDLE].color = DataBaseScript.instance.Get_Color_Orange();
			



			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_BOOK.Length; bbb++) 
			{
				UI_INVEN_BOOK[bbb].SetActive(false);
				SPRITE_INVEN_BOOK[bbb].color = Color.gray;
			}
			UI_INVEN_BOOK[State_UI_BOOK].SetActive(true);
			SPRITE_INVEN_BOOK[State_UI_BOOK].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_BOOK_1_MIDDLE.Length; bbb++) 
			{
				UI_INVEN_BOOK_1_MIDDLE[bbb].SetActive(false);
				SPRITE_INVEN_BOOK_1_MIDDLE[bbb].color = Color.gray;
			}
			UI_INVEN_BOOK_1_MIDDLE[State_UI_BOOK_1_MIDDLE].SetActive(true);
			SPRITE_INVEN_BOOK_1_MIDDLE[State_UI_BOOK_1_MIDDLE].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_BOOK_2_MIDDLE.Length; bbb++) 
			{
				UI_INVEN_BOOK_2_MIDDLE[bbb].SetActive(false);
				SPRITE_INVEN_BOOK_2_MIDDLE[bbb].color = Color.gray;
			}
			UI_INVEN_BOOK_2_MIDDLE[State_UI_BOOK_2_MIDDLE].SetActive(true);
			SPRITE_INVEN_BOOK_2_MIDDLE[State_UI_BOOK_2_MIDDLE].color = DataBaseScript.instance.Get_Color_Orange();
			
			//----------------------------------------------
			for (int bb = 0; bb < UI_INVEN_MERGEMON.Length; bb++) 
			{
				UI_INVEN_MERGEMON[bb].SetActive(false);
				SPRITE_INVEN_MERGEMON[bb].color = Color.gray;
			}
			// The top monster tab index also picks its button sprite; Select_Bot resets values 2
			// to 4 to 1 when the monster tab opens.
			UI_INVEN_MERGEMON[State_Mergemon_T_Top].SetActive(true);
			SPRITE_INVEN_MERGEMON[State_Mergemon_T_Top].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------
			for (int cc = 0; cc < UI_INVEN_MERGEMON_TEAM_SELECT.Length; cc++) 
			{
				UI_INVEN_MERGEMON_TEAM_SELECT[cc].SetActive(false);
			}
			// Team slot panels have no button sprites to tint.
			UI_INVEN_MERGEMON_TEAM_SELECT[State_Mergemon_T_Team].SetActive(true);
			//----------------------------------------------
			for (int bbb = 0; bbb < UI_INVEN_MERGEMON_IN_INVEN.Length; bbb++) 
			{
				UI_INVEN_MERGEMON_IN_INVEN[bbb].SetActive(false);
				SPRITE_INVEN_MERGEMON_IN_INVEN[bbb].color = Color.gray;
			}
			// Select_Inven is the element minus one set in Select_Bot, or 0 from
			// Open_Monster_Inven.
			UI_INVEN_MERGEMON_IN_INVEN[State_Mergemon_T_Select_Inven].SetActive(true);
			SPRITE_INVEN_MERGEMON_IN_INVEN[State_Mergemon_T_Select_Inven].color = DataBaseScript.instance.Get_Color_Orange();

			//----------------------------------------------


			CheckUI_Mergemon_Rare();
			CheckUI_Skin();
			SetUI_Material();
			CheckUI_Team_Mergemon();
			// Rune data is rechecked only while the top monster tab is 4.
			if(State_Mergemon_T_Top==4)
			{
				CheckUI_Rune();
			}
			SetUI_Battle_Tower();

			// The red-icon check runs last, once every screen is set.
			Lobby_UI_Script.instance.Check_Red_Icon();
		}

		public void SetUI_Battle_Tower()
		{
			// Fills the tower tab for the difficulty chosen by State_UI_BATTLE_5_MIDDLE.
			// NowStage_Tower and NowCleared_Tower hold one floor per difficulty. The title shows
			// the floor value as stored, while the table lookup below clamps it.
			Label_Tower_Label.text = DataBaseScript.instance.Get_String_Mode(4)+ " "+NowStage_Tower[State_UI_BATTLE_5_MIDDLE];
			Label_Tower_Difficult.text = "" +DataBaseScript.instance.Get_String_Difficult(State_UI_BATTLE_5_MIDDLE);
			int _floor = NowStage_Tower[State_UI_BATTLE_5_MIDDLE];
			// A floor of 0 or less reads the row of floor 1, so the reward lookup always has a row
			// to index.
			if(_floor <= 0)
			{
				_floor = 1;
			}

			int _get_gold = DataTableManager.Instance.refAdv_4[_floor].STAGE_GETGOLD;
			int _reward_cri_numb = DataTableManager.Instance.refAdv_4[_floor].STAGE_CRI_INDEX;
			int _get_cri = DataTableManager.Instance.refAdv_4[_floor].STAGE_CRI_NUMB;

			int _reward_egg_numb = DataTableManager.Instance.refAdv_4[_floor].STAGE_EGG_INDEX;
			int _get_egg = DataTableManager.Instance.refAdv_4[_floor].STAGE_EGG_NUMB;


			// Floors up to the cleared one show both cleared marks and an open button. The next
			// floor (cleared + 1) is open without marks, and any higher floor shows the lock.
			// Example: with 5 cleared, floor 6 is open and floor 7 is locked.
			if(NowStage_Tower[State_UI_BATTLE_5_MIDDLE] <= NowCleared_Tower[State_UI_BATTLE_5_MIDDLE])
			{
				OB_CLEARED_TOWER[0].SetActive(true);
				OB_CLEARED_TOWER[1].SetActive(true);

				OB_TOWER_BTN_GO.SetActive(true);
				OB_TOWER_BTN_LOCK.SetActive(false);
			}
			else
			{
				OB_CLEARED_TOWER[0].SetActive(false);
				OB_CLEARED_TOWER[1].SetActive(false);

				if(NowStage_Tower[State_UI_BATTLE_5_MIDDLE] == NowCleared_Tower[State_UI_BATTLE_5_MIDDLE]+1 )
				{
					OB_TOWER_BTN_GO.SetActive(true);
					OB_TOWER_BTN_LOCK.SetActive(false);
				}
				else
				{
					OB_TOWER_BTN_GO.SetActive(false);
					OB_TOWER_BTN_LOCK.SetActive(true);
				}
			}




			// Without tower tickets the go button is shown at 30% opacity; this method does not
			// disable it.
			if(Ticket_Tower > 0)
			{
				Sprite_Tower_Btn_Go.alpha = 1;
			}
			else
			{
				Sprite_Tower_Btn_Go.alpha =0.3f;
			}


			// Slot 0 is gold, slot 1 crystals and slot 2 eggs; the same indices are used by the
			// object, sprite and colour arrays below.
			Label_Get_Items_Tower_Reward[0].text = "+" + DataBaseScript.instance.Get_String_Number_Gold(_get_gold);
			Label_Get_Items_Tower_Reward[1].text = "+" + _get_cri;
			Label_Get_Items_Tower_Reward[2].text = "+" + _get_egg;



			// All three reward slots are hidden first, and each is shown only when its amount is
			// above 0.
			for(int a=0; a<Ob_Get_Items_Tower_Reward.Length; a++)
			{
				Ob_Get_Items_Tower_Reward[a].SetActive(false);
			}

			if(_get_gold > 0)
			{
				Ob_Get_Items_Tower_Reward[0].SetActive(true);
			}
			if(_get_cri > 0)
			{
				Ob_Get_Items_Tower_Reward[1].SetActive(true);
			}
			if(_get_egg > 0)
			{
				Ob_Get_Items_Tower_Reward[2].SetActive(true);
			}	

			// The crystal sprite name and all four colours come from the crystal index of the
			// floor row, and the same colour is set for each piece.
			Sprite_Get_Items_Tower_Reward[1].spriteName = "IMG_CRI_"+_reward_cri_numb;
			Sprite_Get_Items_Tower_Reward_Flame_Bg[1].color = DataBaseScript.instance.Get_Color_By_Star(_reward_cri_numb);
			Sprite_Get_Items_Tower_Reward_Flame_Round[1].color = DataBaseScript.instance.Get_Color_By_Star(_reward_cri_numb);
			Sprite_Glow_Ani_Tower_Reward[1].color = DataBaseScript.instance.Get_Color_By_Star(_reward_cri_numb);
			Label_Get_Items_Tower_Reward[1].color = DataBaseScript.instance.Get_Color_By_Star(_reward_cri_numb);

			// The egg slot takes its sprite name and element colour from the egg index of the
			// floor row.
			Sprite_Get_Items_Tower_Reward[2].spriteName ="Egg_"+_reward_egg_numb;
			Sprite_Get_Items_Tower_Reward_Flame_Bg[2].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(_reward_egg_numb);
			Sprite_Get_Items_Tower_Reward_Flame_Round[2].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(_reward_egg_numb);
			Sprite_Glow_Ani_Tower_Reward[2].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(_reward_egg_numb);
			Label_Get_Items_Tower_Reward[2].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(_reward_egg_numb);






			// The left arrow shows only above floor 1, and the right arrow only below
			// MAX_TOWER_FLOOR.
			if(1 < NowStage_Tower[State_UI_BATTLE_5_MIDDLE])
			{
				OB_TOWER_BTN_LEFT.SetActive(true);
			}
			else
			{
				OB_TOWER_BTN_LEFT.SetActive(false);
			}

			if(DataBaseScript.instance.MAX_TOWER_FLOOR > NowStage_Tower[State_UI_BATTLE_5_MIDDLE])
			{
				OB_TOWER_BTN_RIGHT.SetActive(true);
			}
			else
			{
				OB_TOWER_BTN_RIGHT.SetActive(false);
			}
		}
	}
