/*
 * Initialises Tapjoy and requests one placement, and restarts init and the request whenever that
 * placement is found unavailable. ShowTapjoy shows the content if it is loaded and otherwise
 * retries. GetGold spends the given amount on the Tapjoy side and adds the same amount to the
 * lobby's GEM, then saves, closes the UI and shows a gain message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class Tapjoy_Script : MonoBehaviour
{
	public static Tapjoy_Script instance;
	public string SdkName;
	public string PlacementName;

	// Use this for initialization
	void Start ()
    {
		instance = this;
		Prime31.Tapjoy.init(SdkName, true, null);
        StartCoroutine("InitTapjoyADS");
    }

	IEnumerator InitTapjoyADS(){
		yield return new WaitForSeconds(0.2f);
		Prime31.Tapjoy.requestPlacement(PlacementName);
	}
		
	public void Set_Tapjoy(){
		if(Prime31.Tapjoy.isPlacementContentAvailable(PlacementName) == false){
			Prime31.Tapjoy.init(SdkName, true, null);
        	StartCoroutine("InitTapjoyADS");
		}
	}

	void GetGold(int getpoint)
	{
		// A zero amount skips everything, so no save, UI change or message happens.
		if(getpoint != 0)
		{
			Prime31.Tapjoy.spendCurrency(getpoint);
			GameScript_Lobby_RENVATEC.instance.GEM += getpoint;
            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
			GameScript_Lobby_RENVATEC.instance.CloseUI();
			EffectManager.instance.SystemMessage_Gem("+"+getpoint, 1);
		}
	}

	void ShowTapjoy(){
		if(Prime31.Tapjoy.isPlacementContentAvailable(PlacementName) == true){
			Prime31.Tapjoy.showPlacementContent(PlacementName);
		}
		else{
			Prime31.Tapjoy.init(SdkName, true, null);
        	StartCoroutine("InitTapjoyADS");
		}
	}

	void GetAvailGem(){
		Prime31.Tapjoy.getCurrencyBalance();
	}
}
