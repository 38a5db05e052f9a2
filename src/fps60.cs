/*
 * Requests 60 frames per second once at start; the empty Update does nothing.
 */
using UnityEngine;

public class fps60 : MonoBehaviour
{
	void Start()
	{
		Application.targetFrameRate = 60;
	}

	void Update()
	{
	}
}
