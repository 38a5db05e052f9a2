/*
 * Launches a dropped object with a random push, then half a second later makes it home in on a
 * hand: Hand_player, or Hand_player_Enemy when Enemys_Egg is set. On touching a HandCollider, it
 * spawns EF_HIT and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class MMR_Death_Move : MonoBehaviour {


	float timer;
	public bool magnet=false;
    public GameObject playerob;

    public GameObject EF_HIT;

    public bool Enemys_Egg;

    Vector3 pos = new Vector3(0,0,0);
	void Start () {
        if (Enemys_Egg == false)        
            playerob = GameObject.Find("Hand_player");
       
        else
            playerob = GameObject.Find("Hand_player_Enemy");
        

        StartCoroutine("WaitGetItme");

	}
	

    IEnumerator WaitGetItme()
    {
        // Player-side objects are pushed left, enemy-side ones right, both with an upward force
        // between 200 and 250.
        Vector2 ForceVec= new Vector2(Random.Range(-100, -150), Random.Range(200, 250));

        if (Enemys_Egg == false)
        {
            ForceVec = new Vector2(Random.Range(-100, -150), Random.Range(200, 250));
        }
        else
        {

            ForceVec = new Vector2(Random.Range(100, 150), Random.Range(200, 250));
        }

        // One impulse applied while the body is still dynamic; MagActive later stops physics so
        // the Lerp in Update takes over.
        this.GetComponent<Rigidbody2D>().AddForce(ForceVec);
        
        yield return new WaitForSeconds(0.5f);

        if (magnet == false)
        {
            MagActive();
        }


    }
    // Update is called once per frame
    void Update () {

		if (magnet == true) 
		{
			pos = playerob.transform.position;

			timer += Time.deltaTime;
 
			// Closes a quarter of the gap to the hand each frame.
			transform.position = Vector3.Lerp (this.gameObject.transform.position, pos, 0.25f);
		}
	}


	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag == "HandCollider")
		{
            Instantiate(EF_HIT, transform.position, transform.rotation);
 
			Destroy (gameObject);
		}

	}


	public void MagActive()
	{
		this.GetComponent<Rigidbody2D> ().isKinematic = true;
		magnet = true;
	}
}
