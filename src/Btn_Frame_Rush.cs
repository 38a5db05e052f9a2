/*
 * Fills three labels with the fast-move limits read from DataBaseScript: the ticket maximum, the
 * cooldown followed by language entry 250, and the stage count written as a base plus a range. It
 * fills them on the first Start and again on each later enable.
 */
using UnityEngine;

public class Btn_Frame_Rush : MonoBehaviour {
	public bool StartBool;
	public UILabel Label_Max; public UILabel Label_Cooltime; public UILabel Label_Stage;
	int Max_Rush;
	int Time_Rush;
	int Stage_Rush;
	int Added_Stage_Rush;

	// Use this for initialization
	void Start () {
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
			SetUI ();
		}
	}

	void SetUI()
	{
		Max_Rush = DataBaseScript.instance.MAX_FASTMOVE_TICKET();
		Time_Rush = DataBaseScript.instance.MAX_TIME_FASTMOVE();
		Stage_Rush =DataBaseScript.instance.GetData_FastMove_Stage();
		Added_Stage_Rush = DataBaseScript.instance.GetData_FastMove_Stage_Added();
		
		Label_Max.text = ""+Max_Rush;
		Label_Cooltime.text = ""+Time_Rush+""+DataTableManager.Instance.GetLanguageData(250);
		// With a base of 5 and an added value of 3, the label reads "5 + (0 ~ 3)".
		Label_Stage.text = ""+Stage_Rush +" + (0 ~ "+Added_Stage_Rush+")";
	}
}
