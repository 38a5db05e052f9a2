/*
 * Shows one object of OB_SET by index: SetOb deactivates every entry, then activates the one at
 * numb_.
 */
using UnityEngine;

public class SelectOb : MonoBehaviour {
    public GameObject[] OB_SET;

    // Use this for initialization
    void Start () {
	
	}
	
    void SetOb(int numb_)
    {
        for (int a = 0; a < OB_SET.Length; a++)
        {
            OB_SET[a].SetActive(false);
        }
        OB_SET[numb_].SetActive(true);
    }
}
