/*
 * Gives the crystal one random leftward and upward push when it spawns.
 */
using UnityEngine;

public class Item_Cristal : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector2 Thorw = new Vector2 ( Random.Range ( -200 , -100 ) , Random.Range ( 0 , 250 ) );
		gameObject.GetComponent<Rigidbody2D>().AddForce( Thorw );
	}
}
