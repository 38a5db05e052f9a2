/*
 * A dropped coin, gem or purple item. Three seconds after spawning, it turns kinematic and glides
 * toward the object named GoldFormPos. On touching a collider tagged Itembox, it sends GoldNum
 * there under a message chosen by Type_This and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Gold_mag : MonoBehaviour {

	float timer;
	public bool magnet=false;
	GameObject playerob;

    public int GoldNum; //젬 숫자

    public bool Gem_true;

    /// <summary>
    /// 0 sends GETGOLD, 1 GETGEM, 2 GETPUPPLE; any other value sends nothing, but the pickup is
    /// still destroyed.
    /// </summary>
    public int Type_This; // 0골드 1 젬 2 보라색


    Vector3 pos = new Vector3(0,0,0);
    void Start () {

		playerob = GameObject.Find ("GoldFormPos");


        StartCoroutine("WaitGetItme");




	}

    IEnumerator WaitGetItme()
    {
        yield return new WaitForSeconds(3.0f);

        if (magnet == false)
        {

            MagActive();

        }


    }

    /// <summary>
    /// Stores twice the given amount in GoldNum, e.g. 25 becomes 50.
    /// </summary>
    void Setgold(int goldnumber_)
    {
        GoldNum = goldnumber_ * 2;
    }
	
	// Update is called once per frame
	void Update () {

		if (magnet == true) 
		{
			pos = playerob.transform.position;

			timer += Time.deltaTime;
           

			// Closes a quarter of the remaining distance each frame, so it slows near the target,
			// and its speed depends on frame rate.
			transform.position = Vector3.Lerp (this.gameObject.transform.position, pos, 0.25f);
		}
	}


	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag == "Itembox")
		{
            switch(Type_This)
            {
                case 0:
                    other.gameObject.SendMessage("GETGOLD", GoldNum, SendMessageOptions.DontRequireReceiver);

                    break;
                case 1:
                    other.gameObject.SendMessage("GETGEM", GoldNum, SendMessageOptions.DontRequireReceiver);

                    break;
                case 2:
                    other.gameObject.SendMessage("GETPUPPLE", GoldNum, SendMessageOptions.DontRequireReceiver);

                    break;


            }







			Destroy (gameObject);
		}

	}



	public void MagActive()
	{
		// Kinematic, so physics no longer moves it while Update pulls it along.
		this.GetComponent<Rigidbody2D> ().isKinematic = true;
		magnet = true;
	}
}
