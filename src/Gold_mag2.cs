/*
 * After three seconds, unless it is already magnetised, the pickup turns kinematic. From then on
 * it moves each frame toward the "GoldFormPos" object, and touching an "Itembox" trigger destroys
 * it.
 */
using UnityEngine;
using System.Collections;

public class Gold_mag2 : MonoBehaviour {
	Vector3 pos = new Vector3(0, 0, 0);

	float timer;
	public bool magnet;
	GameObject playerob;

	public int GoldNum ;

    public bool Gem_true;

    public int Type_This;

    // Use this for initialization
    void Start()
    {
        playerob = GameObject.Find("GoldFormPos");

        StartCoroutine("WaitGetItme");
    }

    IEnumerator WaitGetItme ()
    {
        yield return new WaitForSeconds(3.0f);
        if ( magnet == false )
        {
            MagActive();

          
        }
    }

    void Setgold ( int goldnumber_  )
    {
        // The received amount is doubled, so 5 becomes a GoldNum of 10.
        GoldNum = goldnumber_ * 2;

      
    }
	
	// Update is called once per frame
	void Update () {

        if (magnet == true)
        {
            pos = playerob.transform.position;

            timer += Time.deltaTime;

            // Each frame closes a quarter of the remaining gap, so the pull slows as it nears the
            // target and depends on frame rate.
            transform.position = Vector3.Lerp(gameObject.transform.position, pos, 0.25f);
        }
    }
	
	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.tag == "Itembox"){
			Destroy (gameObject);
		}
	}



	public void MagActive()
	{
		GetComponent <Rigidbody2D> ().isKinematic = true;
		magnet = true;
	}
}
