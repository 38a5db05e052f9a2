/*
 * Holds effect prefab arrays set in the Inspector, reachable through the static instance set in
 * Awake.
 */
using UnityEngine;

public class EffectManager_Game : MonoBehaviour
{

	public static EffectManager_Game instance;

	public GameObject[] Effect_1;

	public GameObject[] Effect_UI;
	public GameObject[] Effect_UI_ALPHA;

	

	void Awake()
	{ 
        
		instance =this; 
	}
}
