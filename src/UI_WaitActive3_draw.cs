/*
 * Each time the object is enabled, hides three UI objects and then shows them one at a time, each
 * replacing the last. The first appears after WaitTime_Start, the second after WaitTime more, and
 * the third after WaitTime_End more. With the defaults that is 0.1 s, 2.1 s and 4.1 s.
 */
using UnityEngine;
using System.Collections;

public class UI_WaitActive3_draw : MonoBehaviour
{
	public GameObject UI_FIRST;	
	public GameObject UI_SEC;	
	public GameObject UI_THIRD;
	
	
	public float WaitTime_Start = 0.1f;
	public float WaitTime = 2f;
	public float WaitTime_End = 2f;
	
	void OnEnable () {
		// Deactivating the GameObject ends the coroutine, and the next OnEnable starts the
		// sequence over from all hidden.
		StartCoroutine("WaitActive");
	}
	IEnumerator WaitActive() {
		UI_FIRST.SetActive(false);	
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
		
		yield return new WaitForSeconds(WaitTime_Start);
		UI_FIRST.SetActive(true);	
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
		
		yield return new WaitForSeconds(WaitTime);
		UI_FIRST.SetActive(false);	
		UI_SEC.SetActive(true);
		UI_THIRD.SetActive(false);
		
		yield return new WaitForSeconds(WaitTime_End);
		UI_FIRST.SetActive(false);	
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(true);
	}
}
