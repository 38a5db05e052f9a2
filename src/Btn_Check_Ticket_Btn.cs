/*
 * Swaps two button objects by ticket count. When Ticket[Type_Ticket] is at least 1, UI_BTN_FULL
 * shows and UI_BTN_BUY hides; otherwise it is the reverse. The check reruns on Start, on re-enable
 * and about once a second from Update.
 */
using UnityEngine;

public class Btn_Check_Ticket_Btn : MonoBehaviour {
	
	public int Type_Ticket;
	public bool Bool_Repeat;
	bool StartBool = false;

	public GameObject UI_BTN_BUY;
	public GameObject UI_BTN_FULL;
	float Time_Repeat = 1f;
	float Stream_Time = 0;
	int Value_Need;
	int Value_Now;
	
	void Start () {
		if(!StartBool) { SetUI(); StartBool = true; }
	}
	void OnEnable () {
		if(StartBool) { SetUI(); }
	}	
	void SetUI(){
		// Only types 1 and 2 set values. For other types both stay 0, and 0 <= 0 shows
		// UI_BTN_FULL.
		switch(Type_Ticket){
			case 1:
				Value_Need = 1;
				Value_Now = Singleton<DataManager>.Instance.gameData.Ticket[Type_Ticket];
				break;
			case 2:
				Value_Need = 1;
				Value_Now = Singleton<DataManager>.Instance.gameData.Ticket[Type_Ticket];
				break;
		}
		CheckBtn();
	}
	void Update () {
		if(Time_Repeat < Stream_Time) { SetUI(); Stream_Time = 0;} else{ Stream_Time += Time.deltaTime; }
	}	
	void CheckBtn(){
		if(Value_Need <= Value_Now ){
			UI_BTN_BUY.SetActive(false);
			UI_BTN_FULL.SetActive(true);
		}else{
			UI_BTN_BUY.SetActive(true);
			UI_BTN_FULL.SetActive(false);
		}
	}
}
