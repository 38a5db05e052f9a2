/*
 * Toggles OB_ACTIVE after a delay. When Active is true, it hides the object at start and shows it
 * after WaitTime seconds. Otherwise it shows the object first and hides it after the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wait_Active : MonoBehaviour
{
    public GameObject OB_ACTIVE;
    public bool Active = true;
    public float WaitTime = 1;
    void Start()
    {
        if (Active == true)
        {
            StartCoroutine("WaitActive");
        }
        else
        {
            StartCoroutine("WaitDeActive");
        }
    }

    IEnumerator WaitActive()
    {
        // Setting the starting state first gives a known state during the wait, whatever the
        // object's state was in the scene.
        OB_ACTIVE.SetActive(false);
        yield return new WaitForSeconds(WaitTime);
        OB_ACTIVE.SetActive(true);
    }

    IEnumerator WaitDeActive()
    {
        OB_ACTIVE.SetActive(true);
        yield return new WaitForSeconds(WaitTime);
        OB_ACTIVE.SetActive(false);
    }
}
