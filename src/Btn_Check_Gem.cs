/*
 * Dims the buy sprite to 0.4 alpha while the lobby's GEM total is below NeedGem and shows it fully
 * otherwise. For example, NeedGem 300 with 250 gems dims it. The check reruns on Start, on
 * re-enable and about every second from Update.
 */
using UnityEngine;

public class Btn_Check_Gem : MonoBehaviour {
	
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
		Value_Now = GameScript_Lobby_RENVATEC.instance.GEM;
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
