/*
 * Dims the buy sprite to 0.4 alpha while the lobby's GOLD value is below NeedGold and shows it
 * fully otherwise. For example, NeedGold 1000 with 999 gold dims it. The check reruns on Start, on
 * re-enable and about every second.
 */
using UnityEngine;

public class Btn_Check_Gold : MonoBehaviour {
	
	public int NeedGold;
	public bool Bool_Repeat;
	bool StartBool = false;

	public UISprite Sprite_Btn_Buy;
	float Time_Repeat = 1f;
	float Stream_Time = 0;
	double Value_Need;
	double Value_Now;
	
	void Start () {
		if(!StartBool) { SetUI(); StartBool = true; }
	}
	void OnEnable () {
		if(StartBool) { SetUI(); }
	}	
	void SetUI(){
		// NeedGold is widened to double so it compares with the GOLD value in the same type.
		Value_Need = NeedGold;
		Value_Now = GameScript_Lobby_RENVATEC.instance.GOLD;
		CheckBtn();
	}
	void Update () {
		if(Time_Repeat < Stream_Time) { SetUI(); Stream_Time = 0;} else{ Stream_Time += Time.deltaTime; }
	}	
	void CheckBtn(){
		if(Value_Need <= Value_Now ){
			Sprite_Btn_Buy.alpha = 1f;
		}else{
			Sprite_Btn_Buy.alpha = 0.4f;
		}
	}
}
