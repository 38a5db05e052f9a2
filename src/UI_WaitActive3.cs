/*
 * The same timed swap as UI_WaitActive, with three objects. All start hidden, then UI_FIRST
 * appears after WaitTime_Start, UI_SEC after WaitTime and UI_THIRD after WaitTime_End. UI_THIRD
 * stays shown; with the defaults it appears about 4.1 seconds (0.1 + 2 + 2) after enabling.
 */
using UnityEngine;
using System.Collections;

public class UI_WaitActive3 : MonoBehaviour {


    public GameObject UI_FIRST;
    public GameObject UI_SEC;
    public GameObject UI_THIRD;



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
        // Restarts on every enable; disabling the object ends a running sequence.
        StartCoroutine("WaitActive");
    }


    IEnumerator WaitActive()
    {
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
