/*
 * Tutorial popup that keeps lobby UI_ACTIVE false until it closes after 13 s or when DesThis is
 * called. On closing it plays sound 0 and passes Type_This to ViewTutorial_Set.
 */
using UnityEngine;
using System.Collections;

public class UI_Tuto_Popup : MonoBehaviour {

	public int Type_This;

	void Start () {		
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = false;		
		StartCoroutine("WaitDelete");
	}

	private IEnumerator WaitDelete(){
		yield return new WaitForSeconds(13f); //지연되는 시간
		DesThis();
	}
	
	
	public void DesThis(){
		EffectManager.instance.AudioPlay(0);
		GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = true;
		GameScript_Lobby_RENVATEC.instance.ViewTutorial_Set(Type_This);
		Destroy(this.gameObject);
	}	
	
}
