/*
 * Shows one rune slot of the rune inventory and forwards clicks as a message carrying its slot
 * number. SETUI picks one of four families of saved-data arrays by Rune_Type. It reads either the
 * rune equipped on the lobby's selected monster (slot 0) or the inventory entry at Rune_numb. It
 * then looks the rune up in the rune table to set the sprite, flame color, level label, stars,
 * lock and selection markers. Start runs SETUI once and later OnEnable calls repeat it, so a
 * re-shown panel reflects current data. The NGUI event handlers filter on the chosen Trigger and
 * call Send.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_Rune_Inven : MonoBehaviour
{
	/// <summary>
	/// Slot 0 is the selected monster's equipped slot; any other value indexes the inventory
	/// arrays. It is also the argument Send passes to functionName.
	/// </summary>
	public int Rune_numb; //인덱스 넘버
	/// <summary>
	/// Only 1 to 4 match a case in SETUI; any other value leaves Rune_Index and Rune_Lv_ as they
	/// were (0 before the first call), so the slot shows as empty.
	/// </summary>
	public int Rune_Type; //장착 타입

	public GameObject StarOb; //별 개체

	public UISprite Sprite_Rune; //룬 마크
	public UISprite[] Sprite_Flame; //불꽃

	public UILabel Label_Lv; //룬 레벨
	public GameObject UIOB_LOCK; //잠금표시
	public GameObject UI_SELECT; //선택개체
	public GameObject UI_EQUIPED; //장착 개체

	private int Rune_Star = 1; //별 갯수
	private int Rune_Grade = 1; //등급	
	private int Rune_Type_Csv; //계열

	/// <summary>
	/// Cleared for empty slots. Only OnClick checks it, so the other triggers still send for an
	/// empty slot.
	/// </summary>
	private bool ACTIVE_BUTTON = true; //버튼 활성화 여부

	/// <summary>
	/// Set only after Start's first SETUI, because Unity calls OnEnable before Start on first
	/// activation; this keeps that first enable from running setup twice.
	/// </summary>
	bool FirstRun = false; //최초 구동시
	private int Rune_Index = 0; //룬 인덱스
	private int Rune_Lv_ = 0; //룬 증폭레벨
	private bool Rune_Locked = false; //룬 잠김 여부
	private int Rune_Ab = 0;

	public enum Trigger
	{   //트리거 타입
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}
	public GameObject target;
	public string functionName;

	public Trigger trigger = Trigger.OnClick;

	public bool includeChildren = false;
	/// <summary>
	/// Lets OnEnable replay the hover state only after Start has run.
	/// </summary>
	bool mStarted = false;

	void SETUI()
	{
		//셋업 함수 : 인덱스 타입에 따라..
		ACTIVE_BUTTON = true;
		Rune_Locked = false;
		switch (Rune_Type)
		{
			case 1:
				if (Rune_numb == 0)
				{
					// The equipped arrays are indexed by the lobby's selected monster number, not
					// by Rune_numb.
					Rune_Index = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_1[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
					Rune_Lv_ = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_1[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
					Rune_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
				}
				else
				{
					Rune_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[Rune_numb];
					Rune_Lv_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[Rune_numb];
					Rune_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[Rune_numb];
				}
				break;
			case 2:
				if (Rune_numb == 0)
				{
					Rune_Index = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_2[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
					Rune_Lv_ = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_2[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
					Rune_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
				}
				else
				{
					Rune_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[Rune_numb];
					Rune_Lv_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[Rune_numb];
					Rune_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[Rune_numb];
				}
				break;
			case 3:
				if (Rune_numb == 0)
				{
					Rune_Index = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_3[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
					Rune_Lv_ = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_3[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
					Rune_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
				}
				else
				{
					Rune_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[Rune_numb];
					Rune_Lv_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[Rune_numb];
					Rune_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[Rune_numb];
				}
				break;
			case 4:
				if (Rune_numb == 0)
				{
					Rune_Index = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_4[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
					Rune_Lv_ = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_4[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
					Rune_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4[GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb];
				}
				else
				{
					Rune_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[Rune_numb];
					Rune_Lv_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[Rune_numb];
					Rune_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[Rune_numb];
				}
				break;
		}
		// Index 0 means no rune: the sprite is hidden, the flames are grey with the first at half
		// alpha, no stars, no lock, and clicks are ignored.
		if (Rune_Index == 0)
		{
			Rune_Star = 1;
			Rune_Grade = 1;
			Sprite_Rune.enabled = false;
			Label_Lv.text = string.Empty;
			Sprite_Flame[0].color = Color.gray;
			Sprite_Flame[1].color = Color.gray;
			Sprite_Flame[0].alpha = 0.5f;
			StarOb.SetActive(false);
			ACTIVE_BUTTON = false;
			// The equipped slot, even when empty, keeps white full-alpha flames and shows the
			// sprite named "Null" instead of greying out like an empty inventory slot.
			if (Rune_numb == 0)
			{
				Sprite_Flame[0].color = Color.white;
				Sprite_Flame[1].color = Color.white;
				Sprite_Flame[0].alpha = 1f;
				Sprite_Rune.enabled = true;
				Sprite_Rune.spriteName = "Null";
			}
			UIOB_LOCK.SetActive(false);
		}
		else
		{			
			Rune_Star = DataTableManager.Instance.refRune[Rune_Index].R_STAR;
			Rune_Grade = DataTableManager.Instance.refRune[Rune_Index].R_GRADE;
			Rune_Ab = DataTableManager.Instance.refRune[Rune_Index].R_AB_INDEX;
			Rune_Type_Csv = DataTableManager.Instance.refRune[Rune_Index].R_TYPE;
			// The sprite name comes from the table's type and ability, e.g. type 2 with ability 5
			// gives "r_2_5".
			string Print_RuneMark = "r_" + Rune_Type_Csv + "_" + Rune_Ab;
			Sprite_Rune.enabled = true;
			Sprite_Rune.spriteName = Print_RuneMark;
			// Shows the level as "+3" for level 3; a level below 1 is blanked just after.
			Label_Lv.text = "+"+Rune_Lv_;
			Sprite_Flame[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(Rune_Type_Csv);
			Sprite_Flame[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(Rune_Type_Csv);
			Sprite_Flame[0].alpha = 1f;
			if(Rune_Lv_ < 1) { Label_Lv.text = string.Empty; }
			StarOb.SetActive(true);
			// DontRequireReceiver means a star object without SetStar raises no error.
			StarOb.SendMessage("SetStar", Rune_Star, SendMessageOptions.DontRequireReceiver);

			if (!Rune_Locked)
			{
				UIOB_LOCK.SetActive(false);
			}
			else
			{
				UIOB_LOCK.SetActive(true);
			}						
		}
		// Compared against the lobby's selected rune number, so slot 0 is highlighted whenever
		// that number is 0.
		if (GameScript_Lobby_RENVATEC.instance.State_Rune_T_Select_Numb == Rune_numb) { UI_SELECT.SetActive(true); } else { UI_SELECT.SetActive(false); }	
	}
	

	void Start()
	{
		mStarted = true;
		SETUI();//시작시 최초 설정 함수 구동
		FirstRun = true;
	}

	void OnEnable()
	{
		if(FirstRun) { SETUI(); }
		// Re-sends the current pointer state after re-enable so the OnMouseOver/OnMouseOut
		// triggers match it.
		if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnHover(bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut)
			{
				Send();
			}
		}
	}

	void OnPress(bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease)
			{
				Send();
			}
		}
	}

	void OnSelect(bool isSelected)
	{
		// A selection counts as a hover only when it is lost or under the controller scheme; with
		// mouse or touch, gaining selection does nothing.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
		{
			OnHover(isSelected);
		}
	}

	void OnClick()
	{		
		if (enabled && trigger == Trigger.OnClick && ACTIVE_BUTTON) { Send(); }
		else{}
	}

	void OnDoubleClick()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		// The fallback is stored in target, so later sends reuse it.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// The result includes target's own transform and, by default, only active objects, so
			// the message reaches target plus its active descendants.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, Rune_numb, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, Rune_numb, SendMessageOptions.DontRequireReceiver);
		}
	}
}
