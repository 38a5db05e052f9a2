/*
 * Level-up popup. Start closes other lobby UI, clears UI_ACTIVE and schedules DesThis after 7 s.
 * GetNum_ shows the old and new levels and the unlock texts for the new level. DesThis, from the
 * timer or Escape, plays a click, restores UI_ACTIVE, passes the new level to Open_New_Lv and
 * destroys the popup.
 */
using UnityEngine;
using System.Collections;

public class UI_LV_Up : MonoBehaviour {
	
	int Numb_now;
	int Numb_next;

	public UILabel Label_value;
	public UILabel Label_Map_All_Charge;
	public UILabel[] Label_Unlock_Data = new UILabel[3];
	
	string[] getstring_ = new string[3];	


	void Start () {
		GameScript_Lobby_RENVATEC.instance.CloseUI();
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = false;
		
		StartCoroutine("WaitDelete");
	}

	private IEnumerator WaitDelete(){
		yield return new WaitForSeconds(7f); //지연되는 시간
		DesThis();
	}	
	
	public void GetNum_(int lv_ins_){
		Numb_now = lv_ins_;
		Numb_next = lv_ins_ + 1;
		SetUI();
	}
	void SetUI(){
		// For example, 4 gives "LV.4 ->  [99ff00]LV.5", where the bracketed hex is an NGUI color
		// tag tinting the second part.
		Label_value.text = "LV." + Numb_now+" ->  [99ff00]LV." +  Numb_next;
		Label_Map_All_Charge.gameObject.SetActive(false);
		// The all-charge label shows once the next level reaches the LV_8_BATTLE_BTN threshold.
		if (Numb_next >= Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN)
		{
			Label_Map_All_Charge.gameObject.SetActive(true);
		}
		// Expects at least three strings for the three unlock labels.
		getstring_ =Unlock_Lv_Manager.instance.Get_Unlock_String_By_Level(Numb_next);
		Label_Unlock_Data[0].text = "" + getstring_[0];
		Label_Unlock_Data[1].text = "" + getstring_[1];
		Label_Unlock_Data[2].text = "" + getstring_[2];
	}
	
	public void DesThis(){
		EffectManager_Click.instance.AudioPlay_Click(0);
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = true;
		Check_New_Tap(Numb_next);
		Destroy(this.gameObject);
	}	
	
	public void Check_New_Tap(int nowlv_){
		GameScript_Lobby_RENVATEC.instance.Open_New_Lv(nowlv_);
	}	
	
	public void Unlock_NguiEF(){
		int Check_Lv_NguiEF = Numb_next;
	}
	
	void Update () {
		// On Android the back button arrives as KeyCode.Escape, so it closes the popup early.
		if (Input.GetKeyDown (KeyCode.Escape)){ DesThis();}		
	}
	
}
