/*
 * Destroys its own object the given number of seconds after SetTime is called.
 */
using UnityEngine;


public class Des_Set_Time : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {


    }


    void SetTime(float Des_time_set_)
    {
        Destroy(gameObject, Des_time_set_);

    }


}
