/*
 * Shows a levelled quest Numb. Its stored level in QuestLv_Normal picks the current target and
 * progress from DataBaseScript, and both numbers are formatted through Get_String_Number_Gold. The
 * title shows the level plus one, and quests 1 to 5 add an element name in brackets. Once the
 * level reaches MAX_QUEST_LV, the reward and video buttons give way to Btn_AllClear with a full
 * bar. SetUI runs on first Start and on every later enable.
 */
using UnityEngine;

public class Btn_Quest_Normal : MonoBehaviour
{
	public int Numb;

	private bool StartBool = false;

	public UILabel Label_Name;
	public UILabel Label_Value;
	public UILabel Label_GetGem;
	public UISlider Bar_Value;

	private float Stream_Time = 0.0f;
	private float Time_Repeat = 1.0f;

	public UISprite Sprite_Btn_Reward;
	public UISprite Sprite_Btn_Video;

	public GameObject Btn_Reward;
	public GameObject Btn_Video;

	public GameObject Btn_AllClear;

	private int Value_Need;
	private int Value_Now;
	private int Value_GetGem;
	private int Quest_Lv;

	private float Float_Value; 
    /// <summary>
    /// This is only a default; SetUI replaces it with DataBaseScript.MAX_QUEST_LV on every pass
    /// before the comparison.
    /// </summary>
    private int Max_Quest_Lv = 10;

    void Start()
    {
        if (!StartBool)
        {
			SetUI();

			StartBool = true;
		}
	}
	/// <summary>
	/// Start has already built the view by the time this refresh runs, because StartBool skips the
	/// first OnEnable, which comes before Start.
	/// </summary>
	void OnEnable()
	{
		if(StartBool)
		{
			SetUI();
		}
	}

	void SetUI()
	{


		Btn_Reward.SetActive(true);
		Btn_Video.SetActive(true);
		Btn_Reward.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
		Btn_Video.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);

		Quest_Lv =	Singleton<DataManager>.Instance.gameData.QuestLv_Normal[Numb];


		Value_Need = DataBaseScript.instance.Quest_Data_Normal(Numb, Quest_Lv)[0];
		Value_Now = DataBaseScript.instance.Quest_Data_Normal(Numb, Quest_Lv)[1];
		Value_GetGem =	DataBaseScript.instance.Quest_Get_Gem_Normal(Numb);

		Max_Quest_Lv = DataBaseScript.instance.MAX_QUEST_LV;

		CheckBtn();

		// Progress is capped at 1, so 1500 of 1000 shows a full bar.
		Float_Value = ((float)Value_Now) / ((float)Value_Need); 
		if(Float_Value > 1.0f)
		{
			Float_Value = 1.0f;
		}
		Bar_Value.value = Float_Value;
		Label_Value.text = DataBaseScript.instance.Get_String_Number_Gold(Value_Now) + " / " + DataBaseScript.instance.Get_String_Number_Gold(Value_Need);

        Label_GetGem.text = "" + Value_GetGem; 
		// The shown level is the stored one plus 1, so a stored 2 reads as 3.
		Label_Name.text = DataBaseScript.instance.Quest_Text_Normal (Numb) + " " + (Quest_Lv +1);

        // Quests 1 to 5 replace the plain title with one that names the element for that number.
        if(1 <= Numb && Numb <= 5)
        {
            string st_name = string.Empty;
            st_name = DataBaseScript.instance.Get_Name_Elemental(Numb);
            Label_Name.text = DataBaseScript.instance.Quest_Text_Normal(Numb) + "[" + st_name + "] " + (Quest_Lv + 1);
        }
			



        // At or past the maximum, the title switches to Quest_Text, the same source Btn_Quest
        // uses, and the value label is cleared.
        if(Quest_Lv < Max_Quest_Lv)
        {
            Btn_Reward.SetActive(true);
            Btn_Video.SetActive(true);
            Btn_AllClear.SetActive(false);
        }
        else
        {
            Btn_Reward.SetActive(false);
            Btn_Video.SetActive(false);
            Btn_AllClear.SetActive(true);
            Bar_Value.value = 1.0f;
            Label_Value.text = string.Empty;
            Label_Name.text = DataBaseScript.instance.Quest_Text(Numb) + " ";
        }


		
	}

	void Update()
	{
		if(Time_Repeat < Stream_Time)
		{
			Stream_Time = 0.0f;
		}
		else
		{
			Stream_Time += Time.deltaTime;
		}
	}

	void CheckBtn()
	{
		if(Value_Need <= Value_Now)
		{
			Sprite_Btn_Reward.alpha = 1.0f;
			Sprite_Btn_Video.alpha = 1.0f;
		}
		else
		{
			// An unmet target dims both buttons to 0.4 alpha; Btn_Quest uses 0.3.
			Sprite_Btn_Reward.alpha = 0.4f;
			Sprite_Btn_Video.alpha = 0.4f;
		}
	}

}
