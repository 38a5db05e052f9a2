/*
 * Spawns a UI effect at the current pointer position on NGUI screens, reachable through a static
 * instance.
 */
using UnityEngine;

public class UIEF_Battle_Script : MonoBehaviour {

	public static UIEF_Battle_Script instance;

	public GameObject POS_UP;

	public GameObject POS_EFFECT;
	public GameObject[] UI_EFFECT;

	void Awake()
	{ 
		instance =this;
	}

	/// <summary>
	/// Moves POS_EFFECT to the world point under Input.mousePosition, using NGUI's
	/// UICamera.currentCamera. It parents the effect there to zero its local position at unit
	/// scale, then reparents it to POS_UP, which keeps that spot but stops it following POS_EFFECT.
	/// </summary>
	public void Make_UI_Effect(int efnum_)
	{
		POS_EFFECT.transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);

		GameObject MMR_EffectObj = Instantiate(UI_EFFECT[efnum_]);
		MMR_EffectObj.transform.parent = POS_EFFECT.transform;
		MMR_EffectObj.transform.localPosition = new Vector3(0,0,0);
		MMR_EffectObj.transform.localScale = new Vector3(1,1,1);
		MMR_EffectObj.transform.parent = POS_UP.transform;

	}

}
