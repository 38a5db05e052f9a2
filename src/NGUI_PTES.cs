/*
 * Each frame moves this object so it sits over OB_OBB on screen: the world camera gives viewport
 * coordinates, and the UI camera turns them back into a world position.
 */
using UnityEngine;

public class NGUI_PTES : MonoBehaviour
{

    public GameObject OB_OBB;
    public Camera Worldcam; // your 3d camera
    public Camera UIcam;    // your ngui camera
	void Start ()
    {
	}
	

	void Update ()
    {
        Vector3 pos = Worldcam.WorldToViewportPoint(OB_OBB.transform.position);
        transform.position = UIcam.ViewportToWorldPoint(pos);
        Debug.Log("position 3d: " + OB_OBB.transform.position);
        Debug.Log("position ui: " + pos);
	}
}
