/*
 * Flings the rune on spawn. After three seconds it freezes in place: the body becomes kinematic
 * and the collider is switched off, so the rune stops moving and no longer collides.
 */
using UnityEngine;
using System.Collections;

public class Item_Rune : MonoBehaviour {
    public Rigidbody2D RIGI;

    public Collider2D COLLIDER;
	
	// Use this for initialization
	void Start () {
	    Vector2 Thorw = new Vector2 ( Random.Range ( -200 , -100 ) , Random.Range ( 0 , 250 ) );
		gameObject.GetComponent<Rigidbody2D>().AddForce( Thorw );

        StartCoroutine("WaitColliderOff");
	}

    IEnumerator WaitColliderOff()
    {
        yield return new WaitForSeconds(3.0f);

        RIGI.isKinematic = true;
        COLLIDER.enabled = false;
    }
}
