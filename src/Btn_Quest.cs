/*
 * Shows one quest, chosen by Numb, as a progress bar, a value label, a gem reward and a name, all
 * read from DataBaseScript. SetUI rebuilds the view on first Start, on every later enable, and
 * about once a second from Update, so progress made while the panel is open appears within a
 * second. The reward and video buttons receive Numb through a GetNumb_ message and stay dimmed
 * until the target is met.
 */
using UnityEngine;

public class Btn_Quest : MonoBehaviour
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

	private float Float_Value; 

	void Start()
	{
		// OnEnable runs before Start on the first activation, so StartBool stops that first pass
		// from building the view twice; later enables refresh it.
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
		Btn_Reward.SetActive(true);
		Btn_Video.SetActive(true);
		Btn_Reward.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
		Btn_Video.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);

		Value_Need = DataBaseScript.instance.Quest_Data(Numb)[0];
		Value_Now = DataBaseScript.instance.Quest_Data(Numb)[1];
		Value_GetGem =	DataBaseScript.instance.Quest_Get_Gem(Numb);

		CheckBtn();

		// Progress is capped at 1, so 150 of 100 fills the bar; a target of 0 with progress above
		// 0 gives infinity, which the cap also turns into 1.
		Float_Value = ((float)Value_Now) / ((float)Value_Need); 
		if(Float_Value > 1.0f)
		{
			Float_Value = 1.0f;
		}
		Bar_Value.value = Float_Value;
		Label_Value.text = "" + Value_Now + " / " + Value_Need;

        // Quest 1 counts seconds, so both of its numbers go through SecondToTime_3 instead of
        // being shown raw.
        if (Numb == 1)
        {
            Label_Value.text = DataBaseScript.instance.SecondToTime_3(Value_Now) +" / " + DataBaseScript.instance.SecondToTime_3(Value_Need);
        }

		Label_GetGem.text = "" + Value_GetGem; 
		Label_Name.text = DataBaseScript.instance.Quest_Text (Numb);

		Btn_Reward.SetActive(true);
		Btn_Video.SetActive(true);
		Btn_AllClear.SetActive(false);
	}

	void Update()
	{
		// Stream_Time adds up frame time; once it passes 1 s the view is rebuilt and the count
		// restarts, which at 60 fps is about every 61 frames.
		if(Time_Repeat < Stream_Time)
		{
			SetUI();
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
			Sprite_Btn_Reward.alpha = 0.3f;
			Sprite_Btn_Video.alpha = 0.3f;
		}
	}

}
