/*
 * Unlock tutorial popup. Start closes other lobby UI and clears UI_ACTIVE; DesThis then runs after
 * 20 s or on Escape. It plays click sound 0, restores UI_ACTIVE and destroys the object. GetNum_
 * stores the level and refreshes Label_value.
 */
using UnityEngine;
using System.Collections;

public class UI_UNLOCK_TUTO : MonoBehaviour {
	
	int Numb_LV;		
	public  UILabel Label_Name;
	public UILabel Label_value;
	string getstring_;
	
	void Start () {					
		GameScript_Lobby_RENVATEC.instance.CloseUI();
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = false;
		
		StartCoroutine("WaitDelete");
	}

	private IEnumerator WaitDelete(){				
		yield return new WaitForSeconds(20f); //지연되는 시간
		DesThis();
	}	
	
	public void GetNum_(int lv_ins_){		
		Numb_LV = lv_ins_;
	 
		SetUI();
	}
	void SetUI(){
		getstring_ = "";
		Label_value.text = "" + getstring_;
	}
	
	
	public void DesThis(){
		EffectManager_Click.instance.AudioPlay_Click(0);
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = true;
		Destroy(this.gameObject);
	}	
	
	public void Check_New_Tap(int nowlv_){
	}	
	
	void Update () {
		// The Android back button maps to KeyCode.Escape, so it closes the popup before the timer.
		if (Input.GetKeyDown (KeyCode.Escape)){ DesThis();}		
	}
	
}
