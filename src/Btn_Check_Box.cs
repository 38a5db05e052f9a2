/*
 * Shows the owned count of one gift box type against a fixed need of 1. With at least one box, the
 * buy sprite is full alpha, the red icon is shown and the label is green. Otherwise the sprite
 * dims to 0.4 alpha, the icon hides and the label turns red. SetUI runs on Start, on each
 * re-enable and about once a second from Update.
 */
using UnityEngine;

public class Btn_Check_Box : MonoBehaviour {
	
	public int Needbox;
	public int Box_Type;
	public bool Bool_Repeat;
	bool StartBool = false;
	public GameObject REDICON;
	public UILabel Label_Now;
	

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
		Value_Need = 1;
		// Box_Type indexes the Gift array directly.
		Value_Now = Singleton<DataManager>.Instance.gameData.Gift[Box_Type];
		Label_Now.text = Value_Now + "/" + Value_Need;
		CheckBtn();
	}
	void Update () {
		// Stream_Time adds up frame time; once it exceeds Time_Repeat (1 s) SetUI reruns and the
		// timer restarts at 0, so the interval is slightly over a second.
		if(Time_Repeat < Stream_Time) { SetUI(); Stream_Time = 0;} else{ Stream_Time += Time.deltaTime; }
	}	
	void CheckBtn(){
		if(Value_Need <= Value_Now ){
			Sprite_Btn_Buy.alpha = 1f;
			REDICON.SetActive(true);
			Label_Now.color = Color.green;
		}else{
			Sprite_Btn_Buy.alpha = 0.4f;
			REDICON.SetActive(false);
			Label_Now.color = Color.red;
		}
	}
}
