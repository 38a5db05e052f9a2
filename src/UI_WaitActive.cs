/*
 * Each time the object is enabled, hides both UI objects, then shows UI_FIRST after WaitTime_Start
 * and swaps to UI_SEC after WaitTime. After WaitTime_End it hides both, unless EndNothing keeps
 * UI_SEC shown.
 */
using UnityEngine;
using System.Collections;

public class UI_WaitActive : MonoBehaviour {


    public GameObject UI_FIRST;
    public GameObject UI_SEC;


    public bool EndNothing;

    public float WaitTime_Start = 0.1f;
    public float WaitTime = 2.0f;
    public float WaitTime_End = 2.0f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnEnable()
    {
        // Unity stops the coroutine when the object is disabled, so every re-enable restarts the
        // sequence from the all-hidden state.
        StartCoroutine("WaitActive");
    }


    IEnumerator WaitActive()
    {
        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(false);

        yield return new WaitForSeconds(WaitTime_Start);

        UI_FIRST.SetActive(true);
        UI_SEC.SetActive(false);

        yield return new WaitForSeconds(WaitTime);


        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(true);
 
        yield return new WaitForSeconds(WaitTime_End);

        if(!EndNothing)
        {
            UI_FIRST.SetActive(false);
            UI_SEC.SetActive(false);
        }
        


    }

}
