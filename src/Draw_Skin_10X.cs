/*
 * Holds the eleven result slots of a multi skin draw. Lobby UI_ACTIVE stays false from Awake until
 * DesThis restores it and destroys the object. The two setters forward each array entry to its
 * slot.
 */
using UnityEngine;

public class Draw_Skin_10X : MonoBehaviour {
	
	public GameObject[] WEAPONOB;
	
	void Awake(){
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = false;		
	}
	
	public void SetSkin_11x(int[] getintarray){		
		// Always sends 11 entries, so WEAPONOB and the array need at least 11; RequireReceiver
		// logs an error for a slot without the method.
		for(int i=0;i<11;i++){
			WEAPONOB[i].SendMessage("SetUI_Skin",getintarray[i], SendMessageOptions.RequireReceiver);
		}
	}	
	
	public void SetElect(int[] getintarray){		
		for(int i=0;i<11;i++){
			WEAPONOB[i].SendMessage("SetElect",getintarray[i], SendMessageOptions.RequireReceiver);
		}
	}	
	
	void DesThis(){
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = true;
		Destroy(this.gameObject);
	}
}
