/*
 * Shows one drawn skin: its number, the sprite "c_" plus the index, stars filled up to the table's
 * star count, and glows tinted by star color. Without bool_10x it clears lobby UI_ACTIVE on Awake,
 * and DesThis restores it. SetUI_Skin shows the electric effect at 3 stars or more; SetElect sets
 * it from a flag instead.
 */
using UnityEngine;

public class Skin_Draw_Item : MonoBehaviour {
	
	public bool bool_10x;
	public UILabel Label_No;
	public UISprite Sprite_Weapon;
	
	public UISprite[] Sprite_Glow;
	public UISprite[] Sprite_Star;
	public GameObject EF_ELECT;


	public void SetElect(int success_){
		EF_ELECT.SetActive(false);	
		// Zero keeps the effect hidden; any other value shows it.
		if(success_ == 0){
			
		}else{
			EF_ELECT.SetActive(true);
		}
	}

	public void Awake () {
		if(!bool_10x){
			GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = false;
		}
	}
	
	public void SetUI_Skin(int w_num){
		Label_No.text = "no."+w_num;
		int Star_ = DataTableManager.Instance.refSkin[w_num].S_STAR;
		int weaponnamedata = DataTableManager.Instance.refSkin[w_num].S_NAME;
		string Output_ = DataTableManager.Instance.GetData_Name(weaponnamedata);
		
		
		EF_ELECT.SetActive(false);
		// For example, a 3-star skin shows the effect and a 2-star skin doesn't.
		if(Star_ >= 3){
			EF_ELECT.SetActive(true);
		}
		
		
		SetStar(Star_);
		Sprite_Weapon.spriteName = "c_"+w_num;

		Sprite_Glow[0].color = DataBaseScript.instance.Get_Color_By_Star(Star_);
		Sprite_Glow[1].color = DataBaseScript.instance.Get_Color_By_Star(Star_);
		
		
		// The third glow takes the same color but stays faint at 0.2 alpha.
		Sprite_Glow[2].color = DataBaseScript.instance.Get_Color_By_Star(Star_);
		Sprite_Glow[2].alpha = 0.2f;	
	}	
	
	void SetStar(int starnum){
		// Expects five star sprites and starnum from 0 to 5. All five are cleared first, so a
		// lower count never leaves stale full stars.
		for(int i=0; i<5; i++){
			Sprite_Star[i].spriteName = "star_empty";
		}
		for(int i=0; i<starnum; i++){
			Sprite_Star[i].spriteName = "star_full";
		}
	}
	
	void DesThis(){
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = true;
		Destroy(this.gameObject);
	}
}
