/*
 * Shows the merge quest for monster Index_This. It unlocks once MergeMon_Bool marks that monster,
 * and Quest_LV_Quest_End_Build records whether it has been claimed. The first reward sprite is the
 * monster itself and the second is the reward monster from DataBaseScript. Progress is all or
 * nothing, and the get button responds only when the quest is unlocked and not yet claimed. SetUI
 * runs on first Start and on every later enable.
 */
using UnityEngine;

public class Btn_Quest_Merge : MonoBehaviour
{
	public int Index_This = 0;

	private bool StartBool = false;

	public GameObject Reward_Yet;
	public GameObject Reward_End;

	public Collider Collider_Get_Btn;
	public UISprite Sprite_Get_Btn;
	public UISprite[] Sprite_Reward;
	public UISprite[] Sprite_Flame_Reward;
	public UILabel Label_Name;
	public UILabel Label_Value;
	public UISlider Bar_Value;
	private float Float_Value; 
	private bool UNLOCK_Item = false;
	private bool End_Get_Item = false;
	private int Get_item_index = 1;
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

		// Both flags are read directly by Index_This, so both arrays must cover that index.
		UNLOCK_Item = Singleton<DataManager>.Instance.gameData.MergeMon_Bool[Index_This];

		End_Get_Item = Singleton<DataManager>.Instance.gameData.Quest_LV_Quest_End_Build[Index_This];

		Get_item_index = DataBaseScript.instance.Get_Quest_Merge_Item (Index_This); 



		Reward_Yet.SetActive(true);
		Reward_Yet.SendMessage("GetNumb_", Index_This, SendMessageOptions.DontRequireReceiver);

		Sprite_Reward[0].spriteName = "mm_" + Index_This;
		Sprite_Reward[1].spriteName = "mm_" + Get_item_index;

		// An unlocked quest shows a full bar and the finished text in green; claim state then
		// decides between Reward_Yet and Reward_End.
		if(UNLOCK_Item)
		{
			Bar_Value.value = 1.0f;
			Label_Value.text = "1 / 1"; 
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
			// A locked quest shows "0 / 1" with a button at 0.4 alpha whose collider is off, so it
			// cannot be pressed.
			Bar_Value.value = 0.0f;
			Label_Value.text = "0 / 1"; 
			Label_Value.color = Color.white;
			Reward_Yet.SetActive(true);
			Reward_End.SetActive(false);
			Sprite_Get_Btn.alpha = 0.4f;
			Collider_Get_Btn.enabled = false;
		}
	}
}
