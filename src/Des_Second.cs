/*
 * Destroys its object DesTime seconds after Start, 1.5 by default.
 */
using UnityEngine;

public class Des_Second : MonoBehaviour {


    public float DesTime = 1.5f;
	// Use this for initialization
	void Start ()
    {

        Destroy(gameObject, DesTime);

    }

    

}
