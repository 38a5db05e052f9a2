/*
 * Every OnOff_Time seconds, turns the OnOff_Ob collider off and back on within one frame. The
 * timer resets to zero, so any time past the interval is dropped.
 */
using UnityEngine;

public class OnOff_Set_Collider : MonoBehaviour
{
    public Collider2D OnOff_Ob;
    public float OnOff_Time = 1f;
    float OnOff_Time_Stream;

    // Update is called once per frame
    void Update()
    {
        OnOff_Time_Stream += Time.deltaTime;
        if (OnOff_Time <= OnOff_Time_Stream)
        {
            OnOff_Ob.enabled = false;
            OnOff_Ob.enabled = true;
            OnOff_Time_Stream = 0;
        }
    }
}
