/*
 * Moves player state between DataManager.gameData and the lobby's fields, and runs the merge board
 * of normal mergemons tracked by slot in Index_MM_Normal and Pos_MM_Normal. Loading copies saved
 * values into the fields and spawns a board object for each filled slot. Saving writes them back
 * and then calls SaveData; the "_NotSave" methods change only the fields, so those changes persist
 * at the next PlayerData_Save. Each frame, Update handles touch input and dragging, advances skill
 * cooldowns and refreshes counters and tickets. A spawned piece learns its slot number through the
 * Set_Index message, and a slot value of 0 means the slot is empty.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour
{
	/// <summary>
	/// Towers are loaded as cleared plus one, so Max_Tower 4 gives NowStage_Tower 5. Get_Data_Egg
	/// runs before the board loads so that the MAX counters are ready for the labels.
	/// </summary>
	private void PlayerData_Load()
	{
		this.LV = Singleton<DataManager>.Instance.gameData.playerLevel;
		this.EXP = Singleton<DataManager>.Instance.gameData.playerExp;
		this.GOLD = Singleton<DataManager>.Instance.gameData.Gold;
		this.GEM = Singleton<DataManager>.Instance.gameData.Gem;
		this.MILEAGE = Singleton<DataManager>.Instance.gameData.Mileage;
		this.RUBY = Singleton<DataManager>.Instance.gameData.Ruby;
		this.SOULSTONE = Singleton<DataManager>.Instance.gameData.SoulStone;
		// Elemental stones use indices 1–5; index 0 is neither loaded here nor saved.
		this.Elemental_Stone[1] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[1];
		this.Elemental_Stone[2] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[2];
		this.Elemental_Stone[3] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[3];
		this.Elemental_Stone[4] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[4];
		this.Elemental_Stone[5] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[5];
		this.NowStage_Tower[0] = Singleton<DataManager>.Instance.gameData.Max_Tower[0] + 1;
		this.NowStage_Tower[1] = Singleton<DataManager>.Instance.gameData.Max_Tower[1] + 1;
		this.NowStage_Tower[2] = Singleton<DataManager>.Instance.gameData.Max_Tower[2] + 1;
		this.NowCleared_Tower[0] = Singleton<DataManager>.Instance.gameData.Max_Tower[0];
		this.NowCleared_Tower[1] = Singleton<DataManager>.Instance.gameData.Max_Tower[1];
		this.NowCleared_Tower[2] = Singleton<DataManager>.Instance.gameData.Max_Tower[2];
		for (int i = 0; i < 10; i++)
		{
			this.Cristacl[i] = Singleton<DataManager>.Instance.gameData.Cristal[i];
		}
		for (int j = 0; j < 6; j++)
		{
			this.Coldtime_Skill_Stream[j] = Singleton<DataManager>.Instance.gameData.Skill_Coldtime_Stream[j];
		}
		for (int i = 0; i < 4; i++)
		{
			this.Ticket[i] = Singleton<DataManager>.Instance.gameData.Ticket[i];
		}
		this.Ticket_Tower = Singleton<DataManager>.Instance.gameData.Ticket_Tower;
		this.Ticket_FastMove = Singleton<DataManager>.Instance.gameData.Ticket_FastMove;
		this.NOW_STAGE = Singleton<DataManager>.Instance.gameData.Now_Stage;
		// A saved stage of 0 or below is raised to 1.
		if (this.NOW_STAGE <= 0)
		{
			this.NOW_STAGE = 1;
		}
		this.Get_Data_Egg();
		this.NOW_MERGEMON_RARE = 0;
		this.LoadData_First_Mergemon();
		// This preselects the first team member and must follow LoadData_First_Mergemon, which
		// fills Index_MM_Rare.
		this.State_Mergemon_T_Select_Numb = this.Index_MM_Rare[0];
	}

	private void LoadData_First_Mergemon()
	{
		// Each filled slot spawns the prefab of its tier at the saved x/y, with z set to 0. The
		// piece is then told its slot number and position.
		for (int i = 0; i < this.Index_MM_Normal.Length; i++)
		{
			this.Index_MM_Normal[i] = Singleton<DataManager>.Instance.gameData.Index_MM_Normal[i];
			this.Pos_MM_Normal[i] = new Vector3((float)Singleton<DataManager>.Instance.gameData.Pos_MM_Normal_x[i], (float)Singleton<DataManager>.Instance.gameData.Pos_MM_Normal_y[i], 0f);
			if (this.Index_MM_Normal[i] != 0)
			{
				GameObject mergemon = UnityEngine.Object.Instantiate(ItemManager.instance.OB_Merge_Mon[this.Index_MM_Normal[i]], this.Pos_MM_Normal[i], base.transform.rotation) as GameObject;
				mergemon.SendMessage("Set_Index", i, SendMessageOptions.DontRequireReceiver);
				mergemon.SendMessage("SetPos_Vec3", this.Pos_MM_Normal[i], SendMessageOptions.DontRequireReceiver);
			}
		}
		// The normal count is recounted from the array rather than incremented during the spawn
		// loop.
		this.NOW_MERGEMON_NORMAL = this.Check_Number_Normal_Mergemon();
		for (int j = 0; j < this.Index_MM_Rare.Length; j++)
		{
			this.Index_MM_Rare[j] = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[j];
		}
		this.NOW_MERGEMON_RARE = DataBaseScript.instance.Get_Length_With_Array_Not_0(this.Index_MM_Rare);
		// The battle setup receives the stage and both arrays only after they are loaded.
		GameScript_Lobby_Battle.instance.SetWave_Setting(this.NOW_STAGE, this.Index_MM_Normal, this.Index_MM_Rare);
	}

	/// <summary>
	/// Writes the board and team arrays into gameData without calling SaveData; PlayerData_Save
	/// calls this just before SaveData.
	/// </summary>
	public void SaveData_Mergemon()
	{
		for (int i = 0; i < this.Index_MM_Normal.Length; i++)
		{
			Singleton<DataManager>.Instance.gameData.Index_MM_Normal[i] = this.Index_MM_Normal[i];
			Singleton<DataManager>.Instance.gameData.Pos_MM_Normal_x[i] = this.Pos_MM_Normal[i].x;
			Singleton<DataManager>.Instance.gameData.Pos_MM_Normal_y[i] = this.Pos_MM_Normal[i].y;
		}
		for (int i = 0; i < this.Index_MM_Rare.Length; i++)
		{
			Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i] = this.Index_MM_Rare[i];
		}
		this.NOW_MERGEMON_RARE = DataBaseScript.instance.Get_Length_With_Array_Not_0(this.Index_MM_Rare);
	}

	public void Get_Data_Egg()
	{
		this.MAX_MERGEMON_NORMAL = DataBaseScript.instance.Now_Max_Normal_Mergemon();
		this.MAX_MERGEMON_RARE = DataBaseScript.instance.Now_Max_Rare_Mergemon();
	}

	public void PlayerData_Save()
	{
		Singleton<DataManager>.Instance.gameData.playerLevel = this.LV;
		Singleton<DataManager>.Instance.gameData.playerExp = this.EXP;
		Singleton<DataManager>.Instance.gameData.Gold = this.GOLD;
		Singleton<DataManager>.Instance.gameData.Gem = this.GEM;
		Singleton<DataManager>.Instance.gameData.Mileage = this.MILEAGE;
		Singleton<DataManager>.Instance.gameData.Ruby = this.RUBY;
		Singleton<DataManager>.Instance.gameData.SoulStone = this.SOULSTONE;
		Singleton<DataManager>.Instance.gameData.Now_Stage = this.NOW_STAGE;
		// The best stage of the current elemental area only rises: a best of 12 with NOW_STAGE 15
		// becomes 15, while NOW_STAGE 10 leaves it at 12.
		if (Singleton<DataManager>.Instance.gameData.Max_Stage[Singleton<DataManager>.Instance.gameData.NOW_STAGE_ELEMENTAL] < this.NOW_STAGE)
		{
			Singleton<DataManager>.Instance.gameData.Max_Stage[Singleton<DataManager>.Instance.gameData.NOW_STAGE_ELEMENTAL] = this.NOW_STAGE;
		}
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[1] = this.Elemental_Stone[1];
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[2] = this.Elemental_Stone[2];
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[3] = this.Elemental_Stone[3];
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[4] = this.Elemental_Stone[4];
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[5] = this.Elemental_Stone[5];
		for (int i = 0; i < 10; i++)
		{
			Singleton<DataManager>.Instance.gameData.Cristal[i] = this.Cristacl[i];
		}
		for (int i = 0; i < 4; i++)
		{
			Singleton<DataManager>.Instance.gameData.Ticket[i] = this.Ticket[i];
		}
		Singleton<DataManager>.Instance.gameData.Ticket_Tower = this.Ticket_Tower;
		Singleton<DataManager>.Instance.gameData.Ticket_FastMove = this.Ticket_FastMove;
		DataStreamManager.instance.Save_Time_Data();
		// Whole seconds move into the play-time total and the fraction is kept, so a Stream_Time
		// of 7.4 adds 7 and leaves 0.4.
		Singleton<DataManager>.Instance.gameData.Infor_PlayTime += (int)this.Stream_Time;
		this.Stream_Time -= (int)this.Stream_Time;
		Singleton<DataManager>.Instance.gameData.Now_Egg = DataStreamManager.instance.NowEgg;
		// All 6 cooldown entries are saved, though Set_Stream advances only entries 1–5.
		for (int i = 0; i < 6; i++)
		{
			Singleton<DataManager>.Instance.gameData.Skill_Coldtime_Stream[i] = this.Coldtime_Skill_Stream[i];
		}
		this.SaveData_Mergemon();
		Singleton<DataManager>.Instance.SaveData();
	}

	public void SetUI_Ticket()
	{
		// Ticket counts with their refill countdowns are shown only when State_UI is 8 and
		// State_All is 1; in the base state (0), only the fast-move ticket is refreshed.
		if (this.State_UI == 8 && this.State_All == 1)
		{
			for (int i = 0; i < 4; i++)
			{
                this.Label_Ticket[i].text = Ticket[i] + " / " + DataStreamManager.instance.Max_Ticket[i] + " (" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_TICKET_T[i]) + ")";
			}
            this.Label_Ticket_Tower.text = Ticket_Tower + " / " + DataStreamManager.instance.Max_TOWER_Ticket + " (" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_TOWER_TICKET_T) + ")";
            return;
		}
		if (this.State_All == 0)
		{
            this.Label_Ticket_FastMove.text = string.Empty + (this.Ticket_FastMove + " / " + DataStreamManager.instance.Max_FASTMOVE_Ticket);
            // The fill is (max − timer) / max, so a max of 600 and a timer of 150 give 0.75.
            this.Sprite_Bar_FastMove.fillAmount = (DataStreamManager.instance.Time_Max_FASTMOVE_Ticket - DataStreamManager.instance.Time_FASTMOVE_TICKET_T) / DataStreamManager.instance.Time_Max_FASTMOVE_Ticket;
            if (Ticket_FastMove > 0)
            {
                this.EF_FastMove_On.SetActive(true);
            }
            else
            {
                this.EF_FastMove_On.SetActive(false);
            }
            
		}
	}

	public void SetUI_Material()
	{
        this.Label_Gold.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(GOLD);
        this.Label_Gem.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(GEM);
        this.Label_Ruby.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(RUBY);
        // Stones are shown for elements 1–5, and crystals only for indices 3–5.
        for (int i = 1; i < 6; i++)
        {
            this.Label_Elemental_Stone[i].text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(this.Elemental_Stone[i]);
        }
        this.Label_Cristal_3.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(this.Cristacl[3]);
        this.Label_Cristal_4.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(this.Cristacl[4]);
        this.Label_Cristal_5.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(this.Cristacl[5]);
        this.Label_Mileage.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(this.MILEAGE);
        this.Label_Lv.text = string.Empty + this.LV;
		this.Now_Exp = (float)this.EXP;
		this.Need_Exp = DataBaseScript.instance.Need_Exp(this.LV);
		// Now_Exp is a float, so the ratio is not truncated: 30 of 120 gives a 0.25 fill.
		this.Sprite_Bar_Exp.fillAmount = this.Now_Exp / this.Need_Exp;
	}

	public void GetExp(int get_exp_)
	{
		// The gain is first scaled by Get_Exp_by_PlayerLv. At most one level is gained per call,
		// and the surplus carries over: with 100 needed, EXP 90 plus 30 becomes 20 at the next
		// level.
		this.EXP += DataBaseScript.instance.Get_Exp_by_PlayerLv(get_exp_);
		if (this.EXP >= DataBaseScript.instance.Need_Exp(this.LV))
		{
			this.EXP -= DataBaseScript.instance.Need_Exp(this.LV);
			EffectManager.instance.SystemMessage_Lvup(this.LV);
			this.LV++;
			// From the battle unlock level on, every level-up raises each of the four tickets to
			// its maximum without lowering any count above it. The tower ticket is filled only on
			// the exact unlock level.
			if (this.LV >= Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN)
			{
				if (this.Ticket[0] < DataBaseScript.instance.MAX_TICKET_1())
				{
					this.Ticket[0] = DataBaseScript.instance.MAX_TICKET_1();
				}
				if (this.Ticket[1] < DataBaseScript.instance.MAX_TICKET_2())
				{
					this.Ticket[1] = DataBaseScript.instance.MAX_TICKET_2();
				}
				if (this.Ticket[2] < DataBaseScript.instance.MAX_TICKET_3())
				{
					this.Ticket[2] = DataBaseScript.instance.MAX_TICKET_3();
				}
				if (this.Ticket[3] < DataBaseScript.instance.MAX_TICKET_4())
				{
					this.Ticket[3] = DataBaseScript.instance.MAX_TICKET_4();
				}
				if (this.LV == Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN)
				{
					this.Ticket_Tower = DataBaseScript.instance.MAX_TICKET_TOWER();
				}
			}
			// The new level is saved before the unlock and red-icon checks run, so those checks
			// and the achievement read the raised LV.
			this.PlayerData_Save();
			Lobby_UI_Script.instance.Check_Red_Icon();
			Lobby_UI_Script.instance.Check_Btn_Unlock();
			this.Check_Lv_0_Finger();
			this.Check_Lvup_Achieve(this.LV);
			Shop_Script.instance.Check_GoalPack_UI();
		}
		this.SetUI_Material();
	}

	private void Check_Lvup_Achieve(int lv_)
	{
		// Levels 5, 10, 15, 20 and 25 complete achievements 0 to 4; the check reads the LV field.
		if (this.LV == 5)
		{
			SocialManager.instance.AchieveEnd(0);
			return;
		}
		if (this.LV == 10)
		{
			SocialManager.instance.AchieveEnd(1);
			return;
		}
		if (this.LV == 15)
		{
			SocialManager.instance.AchieveEnd(2);
			return;
		}
		if (this.LV == 20)
		{
			SocialManager.instance.AchieveEnd(3);
			return;
		}
		if (this.LV == 25)
		{
			SocialManager.instance.AchieveEnd(4);
		}
	}

	/// <summary>
	/// Gold is not saved here, while GetGem and GetRuby call PlayerData_Save.
	/// </summary>
	public void GetGold(int gg_)
	{
		this.GOLD += gg_;
		this.SetUI_Material();
		this.Ani_Gold.Play();
	}

	public void GetGem_NotSave(int gg_)
	{
		this.GEM += gg_;
		this.SetUI_Material();
		this.Ani_Gem.Play();
	}

	public void GetRuby_NotSave(double getruby_)
	{
		this.RUBY += getruby_;
		this.SetUI_Material();
	}

	public void GetSoulstone_NotSave(double getsoulstone_)
	{
		this.SOULSTONE += getsoulstone_;
		this.SetUI_Material();
	}

	public void GetGem(int gg_)
	{
		this.GEM += gg_;
		this.PlayerData_Save();
		this.SetUI_Material();
		this.Ani_Gem.Play();
	}

	public void GetRuby(double getruby_)
	{
		this.RUBY += getruby_;
		this.PlayerData_Save();
		this.SetUI_Material();
	}

	/// <summary>
	/// Input is checked first so that an object picked up this frame is moved in the same frame.
	/// The ticket UI is refreshed last, after the stream timers advance.
	/// </summary>
	private void Update()
	{
		this.CheckRay();
		if (this.Drag_Ob)
		{
			this.MoveOb();
		}
		this.Set_Stream();
		this.SetUI_Stream();
		this.Update_BackBtn();
		this.SetUI_Ticket();
	}

	/// <summary>
	/// Back toggles between the base state 0 and state 2, and from state 1 it returns to 0.
	/// </summary>
	private void Update_BackBtn()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (this.State_All == 0)
			{
				this.State_All = 2;
				this.SetUI();
				return;
			}
			if (this.State_All == 1)
			{
				this.State_All = 0;
				this.SetUI();
				return;
			}
			if (this.State_All == 2)
			{
				this.State_All = 0;
				this.SetUI();
			}
		}
	}

	private void Set_Stream()
	{
		this.Stream_Time += Time.deltaTime;
		// Only skill slots 1–5 are advanced. A cooldown counts up to Coldtime_Skill[i]; while it
		// is below, the bar fills and the icon is gray.
		for (int i = 1; i < 6; i++)
		{
			if (this.Coldtime_Skill_Stream[i] < this.Coldtime_Skill[i])
			{
				this.Coldtime_Skill_Stream[i] += Time.deltaTime;
				this.Sprite_Bar_Trainer_Skill[i].fillAmount = this.Coldtime_Skill_Stream[i] / this.Coldtime_Skill[i];
				this.Sprite_Trainer_Skill_Icon[i].color = Color.gray;
				this.TRAINER_SKILL_ON[i].SetActive(false);
			}
			else
			{
				// When charged, the value is clamped to the full cooldown. The skill fires
				// automatically only when it is owned, a battle is running, the AUTOSKILL
				// preference is non-zero and INAPP[4] is above 0.
				this.Coldtime_Skill_Stream[i] = this.Coldtime_Skill[i];
				this.Sprite_Bar_Trainer_Skill[i].fillAmount = 1f;
				this.Sprite_Trainer_Skill_Icon[i].color = Color.white;
				this.TRAINER_SKILL_ON[i].SetActive(true);
				if (Singleton<DataManager>.Instance.gameData.Skill_Bool[i] && DataStreamManager.instance.InBattle && PlayerPrefs.GetInt("AUTOSKILL") != 0 && Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
				{
					this.touse_skill(i);
				}
			}
		}
	}

	private void SetUI_Stream()
	{
		this.Label_Egg.text = string.Concat(new object[]
		{
			DataStreamManager.instance.NowEgg,
			" / ",
			DataStreamManager.instance.MaxEgg
		});
		// The egg bar shows progress toward the next egg, and it is forced full while the egg
		// count is at its maximum.
		this.Bar_Egg_Make.fillAmount = DataStreamManager.instance.TimeMakeEgg_Stream / DataStreamManager.instance.TimeMakeEgg;
		if (DataStreamManager.instance.NowEgg >= DataStreamManager.instance.MaxEgg)
		{
			this.Bar_Egg_Make.fillAmount = 1f;
		}
		this.Label_Normal_MM.text = string.Concat(new object[]
		{
			this.NOW_MERGEMON_NORMAL,
			" / ",
			this.MAX_MERGEMON_NORMAL
		});
		this.Label_Rare_MM.text = string.Concat(new object[]
		{
			this.NOW_MERGEMON_RARE,
			" / ",
			this.MAX_MERGEMON_RARE
		});
	}

	public void SetUI_View_Stage_Text()
	{
		int nowStage_Elemental = GameScript_Lobby_Battle.instance.NowStage_Elemental;
		this.Label_Stage.text = DataBaseScript.instance.Get_String_Area_Name(nowStage_Elemental) + " " + this.NOW_STAGE;
		this.Sprite_Color_Frame_Now_Stage.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(nowStage_Elemental);
		this.Label_Stage.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(nowStage_Elemental);
		// The best shown is for the elemental area of the battle script, the same index
		// PlayerData_Save updates through NOW_STAGE_ELEMENTAL.
		this.Label_Stage_Best.text = "Best : " + Singleton<DataManager>.Instance.gameData.Max_Stage[nowStage_Elemental];
	}

	private void MoveOb()
	{
		// The dragged piece follows the pointer with its y clamped to the range −20 to −6.6, while
		// x is unclamped; a pointer at y −25 holds the piece at −20.
		Vector2 pos_mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (-20f >= pos_mouse.y)
		{
			pos_mouse.y = -20f;
		}
		if (-6.6f <= pos_mouse.y)
		{
			pos_mouse.y = -6.6f;
		}
		this.Drag_Ob.transform.position = pos_mouse;
	}

	private void CheckRay()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// Clicks are handled only in the base state while UI_ACTIVE is set. A "DRAG" object is
			// picked up only if its M_Merge is not already moving, so every "DRAG" object must
			// carry M_Merge.
			if (this.State_All == 0 && this.UI_ACTIVE)
			{
				this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				this.hit = Physics2D.Raycast(this.ray.origin, this.ray.direction);
                if (this.hit.collider != null && hit.collider.tag == "DRAG" && !this.hit.collider.gameObject.GetComponent<M_Merge>().Moving)
				{
                    this.isClick = true;
                    this.isSelected_Tier = this.hit.collider.gameObject.GetComponent<M_Merge>().Tier;
                    this.Drag_Ob = this.hit.collider.gameObject;
                    this.Drag_Ob.SendMessage("ToSelected", SendMessageOptions.DontRequireReceiver);
                    this.clickCursor = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    this.spawnPosition = this.Drag_Ob.transform.position;
				}
                // Chests and player mergemons only receive a message; they are not dragged.
                if (this.hit.collider != null && this.hit.collider.tag == "Chest")
				{
                    this.hit.collider.gameObject.SendMessage("Click_Chest", SendMessageOptions.DontRequireReceiver);
				}
                if (this.hit.collider != null && this.hit.collider.tag == "PLAYERMM")
				{
                    this.hit.collider.gameObject.SendMessage("Use_Skill", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Release is handled in every state, so a drag ends even if the UI state changed
			// mid-drag.
			this.Drop();
		}
	}

	private void Drop()
	{
		// The piece runs Check_Merge at its drop point before the reference is cleared.
		if (this.Drag_Ob)
		{
			this.Drag_Ob.SendMessage("Check_Merge", SendMessageOptions.DontRequireReceiver);
			this.Drag_Ob = null;
			this.isClick = false;
		}
	}

	private void Btn_Make_Merge_Mon()
	{
		// With no eggs, nothing happens; with eggs but a full board, a red warning is shown and no
		// egg is used.
		if (DataStreamManager.instance.NowEgg > 0)
		{
			if (this.Can_Possible_Make())
			{
				DataStreamManager.instance.NowEgg--;
				this.Make_Merge_Mon();
				Singleton<DataManager>.Instance.gameData.Infor_EggBreak++;
				// The level-0 tutorial hint advances from step 0 to 1 on the first egg.
				if (this.LV == 0 && this.OB_LV_0_FINGER_STATE == 0)
				{
					this.OB_LV_0_FINGER_STATE = 1;
					this.Check_Lv_0_Finger();
				}
				return;
			}
			string txt = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")";
			UIEF_W_Script.instance.TextUP(txt, Color.red);
		}
	}

	private void Make_Merge_Mon()
	{
		// The slot is reserved before spawning, and the tier is rolled by the egg table. The piece
		// starts at (9, −20) and moves to a random point with x in −10..10 and y in −15..−11.
		int index_mm = this.Empty_Index_MM();
		int tier = DataBaseScript.instance.Egg_To_Elemental_Mergemon();
		this.Index_MM_Normal[index_mm] = tier;
		Vector3 pos_start = new Vector3(9f, -20f, 0f);
		Vector3 pos_end = new Vector3(UnityEngine.Random.Range(-10f, 10f), UnityEngine.Random.Range(-11f, -15f), 0f);
		this.Ani_Egg.SetTrigger("break");
		UnityEngine.Object.Instantiate(EffectManager_Game.instance.Effect_UI[0], this.POS_EF_MAKE_EGG.transform.position, base.transform.rotation);
		GameObject mergemon = UnityEngine.Object.Instantiate(ItemManager.instance.OB_Merge_Mon[tier], pos_start, base.transform.rotation) as GameObject;
		mergemon.SendMessage("Set_Index", index_mm, SendMessageOptions.DontRequireReceiver);
		mergemon.SendMessage("SetPos_Vec3", pos_end, SendMessageOptions.DontRequireReceiver);
		// Any tier above 1 from an egg gets the Set_P_Egg flag.
		if (tier > 1)
		{
			mergemon.SendMessage("Set_P_Egg", SendMessageOptions.DontRequireReceiver);
		}
		this.NOW_MERGEMON_NORMAL++;
		// The first tier-1 piece ever marks discovery, saves, and opens the "get" popup with {1,
		// 1}; otherwise this method does not save.
		if (!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[1])
		{
			Singleton<DataManager>.Instance.gameData.MergeMon_Bool[1] = true;
			this.PlayerData_Save();
			GameObject get_mergemon = UnityEngine.Object.Instantiate<GameObject>(EffectManager.instance.OB_GET_Mergemon_With_Egg);
			int[] message = new int[]
			{
				1,
				1
			};
			get_mergemon.SendMessage("GetMergemonData", message, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Places a given tier near the centre (x −1..1, y −14..−12) with no egg roll, and saves at
	/// once.
	/// </summary>
	public void Make_Merge_Mon_Direct_Tier(int tier_)
	{
		int index_mm = this.Empty_Index_MM();
		this.Index_MM_Normal[index_mm] = tier_;
		Vector3 pos_start = new Vector3(9f, -20f, 0f);
		Vector3 pos_end = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-12f, -14f), 0f);
		UnityEngine.Object.Instantiate(EffectManager_Game.instance.Effect_UI[0], this.POS_EF_MAKE_EGG.transform.position, base.transform.rotation);
		GameObject mergemon = UnityEngine.Object.Instantiate(ItemManager.instance.OB_Merge_Mon[tier_], pos_start, base.transform.rotation) as GameObject;
		mergemon.SendMessage("Set_Index", index_mm, SendMessageOptions.DontRequireReceiver);
		mergemon.SendMessage("SetPos_Vec3", pos_end, SendMessageOptions.DontRequireReceiver);
		this.NOW_MERGEMON_NORMAL++;
		this.PlayerData_Save();
	}

	public void Make_Merge_In(int outtier, Vector3 pos_start_, Vector3 pos_end_)
	{
		int tier_up = 0;
		// Below tier 10, a roll from 1 to 100 at or below Persent_Merge_Up gives tier+1 with the
		// mix passive. With a chance of 20, a roll of 15.3 upgrades.
		if (outtier < 10)
		{
			float roll = UnityEngine.Random.Range(1f, 100f);
			if (roll <= DataBaseScript.instance.Persent_Merge_Up())
			{
				tier_up = 1;
				this.Make_Merge_Mon_Tier(outtier + tier_up, pos_start_, pos_end_, true);
			}
			else
			{
				tier_up = 0;
				this.Make_Merge_Mon_Tier(outtier, pos_start_, pos_end_, false);
			}
		}
		else if (outtier == 10)
		{
			float roll = UnityEngine.Random.Range(1f, 100f);
			if (DataBaseScript.instance.Persent_Rare_10Th() >= roll)
			{
				tier_up = 1;
				this.Make_Merge_Mon_Tier_11th(outtier + tier_up, pos_start_, pos_end_, false);
			}
			else
			{
				tier_up = 0;
				this.Make_Merge_Mon_Tier(outtier + tier_up, pos_start_, pos_end_, false);
			}
		}
		else
		{
			// Tiers above 10 keep their tier, so merging 11s or 12s reaches Make_Merge_Mon_Tier,
			// which turns them into a rare draw.
			this.Make_Merge_Mon_Tier(outtier, pos_start_, pos_end_, false);
		}
		Singleton<DataManager>.Instance.gameData.Infor_Merge++;
		Lobby_UI_Script.instance.Check_Red_Icon();
		// The tutorial hint advances from step 1 to 2 on the first merge.
		if (this.LV == 0 && this.OB_LV_0_FINGER_STATE == 1)
		{
			this.OB_LV_0_FINGER_STATE = 2;
			this.Check_Lv_0_Finger();
		}
	}

	public void Make_Merge_Mon_Tier(int outtier, Vector3 pos_start_, Vector3 pos_end_, bool passive_on_)
	{
		// Tiers 11 and 12 create no board piece. They draw a rare mergemon (normal element for 11,
		// mutant for 12) and add 2 crystals to index 4 or 1 crystal to index 5.
		if (outtier == 11 || outtier == 12)
		{
			int index_rare = 0;
			int cristal_get = 0;
			bool is_new = false;
			if (outtier == 11)
			{
				index_rare = DataBaseScript.instance.Get_Index_Draw_Mergemon_With_Type(DataBaseScript.instance.Draw_Rare_Normal(), DataBaseScript.instance.Draw_Elemental_Normal());
				cristal_get = 2;
				Cristacl[4] += cristal_get;
			}
			else if (outtier == 12)
			{
				index_rare = DataBaseScript.instance.Get_Index_Draw_Mergemon_With_Type(DataBaseScript.instance.Draw_Rare_Normal(), DataBaseScript.instance.Draw_Elemental_Mutant());
				cristal_get = 1;
				Cristacl[5] += cristal_get;
			}
			// A first copy is marked owned at grade 1 and gets the "new" flag; a duplicate only
			// raises its owned count.
			if (!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[index_rare])
			{
				Singleton<DataManager>.Instance.gameData.MergeMon_Bool[index_rare] = true;
				Singleton<DataManager>.Instance.gameData.MergeMon_Grade[index_rare] = 1;
				is_new = true;
			}
			else
			{
				Singleton<DataManager>.Instance.gameData.MergeMon_Have[index_rare]++;
			}
			this.PlayerData_Save();
			if (outtier == 11)
			{
				EffectManager.instance.SystemMessage_Cristal("+" + cristal_get, 4);
			}
			else if (outtier == 12)
			{
				EffectManager.instance.SystemMessage_Cristal("+" + cristal_get, 5);
			}
			GameObject get_mergemon = UnityEngine.Object.Instantiate<GameObject>(EffectManager.instance.OB_GET_Mergemon_With_Egg);
			int[] message = new int[]
			{
				index_rare,
				1
			};
			get_mergemon.SendMessage("GetMergemonData", message, SendMessageOptions.DontRequireReceiver);
			if (is_new)
			{
				get_mergemon.SendMessage("set_new", SendMessageOptions.DontRequireReceiver);
				return;
			}
		}
		else
		{
			// Other tiers become a board piece. The first discovery of a tier saves, shows a
			// popup, and unlocks a quest at tier 7 (first quest) or above 7 (tap quest).
			int index_mm = this.Empty_Index_MM();
			this.Index_MM_Normal[index_mm] = outtier;
			GameObject mergemon = UnityEngine.Object.Instantiate(ItemManager.instance.OB_Merge_Mon[outtier], pos_start_, base.transform.rotation) as GameObject;
			mergemon.SendMessage("Set_Index", index_mm, SendMessageOptions.DontRequireReceiver);
			mergemon.SendMessage("SetPos_Vec3", pos_end_, SendMessageOptions.DontRequireReceiver);
			if (passive_on_)
			{
				mergemon.SendMessage("Set_P_Mix", SendMessageOptions.DontRequireReceiver);
			}
			this.NOW_MERGEMON_NORMAL++;
			if (!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[outtier])
			{
				Singleton<DataManager>.Instance.gameData.MergeMon_Bool[outtier] = true;
				this.PlayerData_Save();
				GameObject get_mergemon = UnityEngine.Object.Instantiate<GameObject>(EffectManager.instance.OB_GET_Mergemon);
				int[] message = new int[]
				{
					outtier,
					1
				};
				get_mergemon.SendMessage("GetMergemonData", message, SendMessageOptions.DontRequireReceiver);
				if (outtier == 7)
				{
					get_mergemon.SendMessage("set_open_first_quest", SendMessageOptions.DontRequireReceiver);
				}
				else if (outtier > 7)
				{
					get_mergemon.SendMessage("set_open_tap_quest", SendMessageOptions.DontRequireReceiver);
				}
				this.Changed_Monster();
			}
		}
	}

	/// <summary>
	/// Unlike Make_Merge_Mon_Tier, this places tier 11 on the board as a piece. It saves on every
	/// call, not only on discovery.
	/// </summary>
	public void Make_Merge_Mon_Tier_11th(int outtier, Vector3 pos_start_, Vector3 pos_end_, bool passive_on_)
	{
		int index_mm = this.Empty_Index_MM();
		this.Index_MM_Normal[index_mm] = outtier;
		GameObject mergemon = UnityEngine.Object.Instantiate(ItemManager.instance.OB_Merge_Mon[outtier], pos_start_, base.transform.rotation) as GameObject;
		mergemon.SendMessage("Set_Index", index_mm, SendMessageOptions.DontRequireReceiver);
		mergemon.SendMessage("SetPos_Vec3", pos_end_, SendMessageOptions.DontRequireReceiver);
		if (passive_on_)
		{
			mergemon.SendMessage("Set_P_Mix", SendMessageOptions.DontRequireReceiver);
		}
		this.NOW_MERGEMON_NORMAL++;
		if (!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[outtier])
		{
			Singleton<DataManager>.Instance.gameData.MergeMon_Bool[outtier] = true;
			GameObject get_mergemon = UnityEngine.Object.Instantiate<GameObject>(EffectManager.instance.OB_GET_Mergemon);
			int[] message = new int[]
			{
				outtier,
				1
			};
			get_mergemon.SendMessage("GetMergemonData", message, SendMessageOptions.DontRequireReceiver);
			get_mergemon.SendMessage("set_new", SendMessageOptions.DontRequireReceiver);
		}
		this.PlayerData_Save();
	}

	public void Des_Mergemon(int index_mm_)
	{
		// Frees the slot so that Empty_Index_MM and the count helpers treat it as empty.
		this.Index_MM_Normal[index_mm_] = 0;
		this.Pos_MM_Normal[index_mm_] = new Vector3(0f, 0f, 0f);
		this.NOW_MERGEMON_NORMAL--;
	}

	public void Set_Pos_Mergemon(int index_mm_, Vector3 pos_in)
	{
		this.Pos_MM_Normal[index_mm_] = pos_in;
	}

	public bool Can_Possible_Make()
	{
		bool result = false;
		int now_normal = this.Check_Number_Normal_Mergemon();
		// Making is allowed while the counted filled slots are fewer than MAX_MERGEMON_NORMAL: a
		// max of 20 with 20 filled refuses.
		if (this.MAX_MERGEMON_NORMAL > now_normal)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public int Check_Number_Normal_Mergemon()
	{
		int count = 0;
		for (int i = 0; i < this.Index_MM_Normal.Length; i++)
		{
			if (this.Index_MM_Normal[i] != 0)
			{
				count++;
			}
		}
		return count;
	}

	public int Empty_Index_MM()
	{
		// Returns the first slot holding 0. When no slot is empty it still returns 0, so this
		// result alone can't tell a full board from a free slot 0.
		int result = 0;
		bool found = false;
		for (int i = 0; i < this.Index_MM_Normal.Length; i++)
		{
			if (!found && this.Index_MM_Normal[i] == 0)
			{
				result = i;
				found = true;
			}
		}
		return result;
	}

	public void CloseUI()
	{
		// Closing returns to the base state, plays the click sound, and then runs the monster
		// change check.
		this.State_All = 0;
		this.SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
		this.Check_Changed_Monster();
	}

	public void OpenUI()
	{
		this.State_All = 1;
		this.SetUI();
	}
}
