/*
 * Dims the buy sprite to 0.4 alpha while the lobby's MILEAGE is below the required amount, which
 * is read from the field named NeedGem. Otherwise the sprite is fully visible. The check reruns on
 * Start, on re-enable and about every second from Update.
 */
using UnityEngine;

public class Btn_Check_Mileage : MonoBehaviour {
	
	public int NeedGem;
	public bool Bool_Repeat;
	bool StartBool = false;

	public UISprite Sprite_Btn_Buy;
	float Time_Repeat = 1f;
	float Stream_Time = 0;
	int Value_Need;
	int Value_Now;
	int index_need;
	
	void Start () {
		if(!StartBool) { SetUI(); StartBool = true; }
	}
	void OnEnable () {
		if(StartBool) { SetUI(); }
	}	
	void SetUI(){
		Value_Need = NeedGem;
		Value_Now = GameScript_Lobby_RENVATEC.instance.MILEAGE;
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
