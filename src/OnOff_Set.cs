/*
 * Every OnOff_Time seconds, deactivates OnOff_Ob and reactivates it in the same frame, which
 * reruns its disable and enable handlers. The timer then restarts from zero.
 */
using UnityEngine;

public class OnOff_Set : MonoBehaviour
{
    public GameObject OnOff_Ob;
    public float OnOff_Time = 1f;
    float OnOff_Time_Stream;

    // Update is called once per frame
    void Update()
    {
        OnOff_Time_Stream += Time.deltaTime;
        if (OnOff_Time <= OnOff_Time_Stream)
        {
            OnOff_Ob.SetActive(false);
            OnOff_Ob.SetActive(true);
            OnOff_Time_Stream = 0;
        }
    }
}
