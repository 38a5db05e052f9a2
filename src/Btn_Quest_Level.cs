/*
 * Shows the level-up reward for Level_This: the reward monster's sprite, a frame tinted by its
 * element, and one of three states chosen from the player's level and the stored claim flag. If
 * the level is reached and the reward is unclaimed, the get button is enabled. If it is reached
 * and claimed, Reward_End is shown and the collider is off. If it is not reached, the card shows
 * level progress with a dimmed, disabled button. SetUI runs on first Start and on every later
 * enable.
 */
using UnityEngine;

public class Btn_Quest_Level : MonoBehaviour
{
	public int Level_This = 0;

	private bool StartBool = false;

	public GameObject Reward_Yet;
	public GameObject Reward_End;

	public Collider Collider_Get_Btn;
	public UISprite Sprite_Get_Btn;
	public UISprite Sprite_Reward;
	public UISprite[] Sprite_Flame_Reward;
	public UILabel Label_Lv;
	public UILabel Label_Name;
	public UILabel Label_Value;
	public UISlider Bar_Value;
	private float Float_Value; 
	private bool UNLOCK_Item = false;
	private bool End_Get_Item = false;
	private int Get_Item_Type = 0;
	private int Get_item_index = 1;
	private int Elemental_This = 1;
	private int Now_Lv;
	void Start()
	{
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
			SetUI();
		}
	}

	void SetUI()
	{
		Now_Lv = Singleton<DataManager>.Instance.gameData.playerLevel;

		UNLOCK_Item = false;

		// Reaching the level exactly counts, so a player at level 10 unlocks the Lv.10 reward.
		if(Level_This <= Now_Lv)
		{
			UNLOCK_Item = true;
		}

		// Quest_LV_Quest_End_Level is indexed directly by Level_This, so it must hold at least
		// Level_This + 1 entries.
		End_Get_Item = Singleton<DataManager>.Instance.gameData.Quest_LV_Quest_End_Level[Level_This];

		// Slot 0 holds the reward type and slot 1 the monster index. That index also picks the
		// refMergemon row whose element tints both frames.
		int[] get_i_ = DataBaseScript.instance.Get_Quest_Level_Item(Level_This);
		Get_Item_Type = get_i_[0];
		Get_item_index = get_i_[1];
		Elemental_This = DataTableManager.Instance.refMergemon [Get_item_index].MM_ELEMENTAL; 

		Reward_Yet.SetActive(true);
		// Reward_Yet is activated and told Level_This before the state below decides whether it
		// stays visible.
		Reward_Yet.SendMessage("GetNumb_", Level_This, SendMessageOptions.DontRequireReceiver);

		Label_Lv.text = "Lv." + Level_This;
		Label_Name.text = DataTableManager.Instance.GetLanguageData(382) + " (Lv." + Level_This +")";
		Sprite_Reward.spriteName = "mm_" + Get_item_index;
		Sprite_Flame_Reward[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb (Elemental_This);
		Sprite_Flame_Reward[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb (Elemental_This);








		

		if(UNLOCK_Item)
		{
			Bar_Value.value = 1.0f;
			Label_Value.text = string.Empty;
			Label_Value.text = DataTableManager.Instance.GetLanguageData(383);
			Label_Value.color = Color.green;
			if(!End_Get_Item)
			{
				Reward_Yet.SetActive(true);
				Reward_End.SetActive(false);
				Sprite_Get_Btn.alpha = 1.0f;
				Collider_Get_Btn.enabled = true;
			}
			else
			{
				Reward_Yet.SetActive(false);
				Reward_End.SetActive(true);
				Sprite_Get_Btn.alpha = 1.0f;
				Collider_Get_Btn.enabled = false;
			}
		}
		else
		{
			// In this branch Level_This is above Now_Lv, so the fraction stays below 1: a player
			// at level 7 looking at the Lv.10 reward sees 0.7 and "7 / 10".
			Bar_Value.value = (float)Now_Lv / (float)Level_This;
			Label_Value.text = "" + Now_Lv+ " / " + Level_This; 
			Label_Value.color = Color.white;
			Reward_Yet.SetActive(true);
			Reward_End.SetActive(false);
			Sprite_Get_Btn.alpha = 0.4f;
			Collider_Get_Btn.enabled = false;
		}
	}
}
