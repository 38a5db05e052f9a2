/*
 * On an NGUI click, branches on STATE_TOGO; only SOULSTONE does anything, calling ToPlus_Btn(0) on
 * the lobby script.
 */
using UnityEngine;

public class Button_ToPlus : MonoBehaviour {
	
	/// <summary>
	/// Chosen per button in the Inspector.
	/// </summary>
	public State_Toshop STATE_TOGO;

	void OnClick () {

		switch(STATE_TOGO)
		{
			
			case State_Toshop.SOULSTONE :
				GameScript_Lobby_RENVATEC.instance.ToPlus_Btn (0);
			
				break;
			case State_Toshop.GOLD :
			
				break;
			case State_Toshop.GEM :
  
				break;
			case State_Toshop.FREE :
				
				break;
			
			
			
			case State_Toshop.SPEACIAL :
				
				break;
		}
	}

	public enum State_Toshop{SOULSTONE,GOLD,GEM,FREE,SPEACIAL}
}
