/*
 * Pushes the projectile forward and upward once at start. After Bomb_Time seconds it spawns FX_HIT
 * at its current position, passes Send_Data on to that effect and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Trainer_Skill_Ball : MonoBehaviour {

    public GameObject FX_HIT;

    public float Speed, Speed_Up, Bomb_Time;


    public Rigidbody2D rg;

    float Send_Data;

	// Use this for initialization
	void Start () {
     
        GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);

        GetComponent<Rigidbody2D>().AddForce(transform.up * Speed_Up);

        StartCoroutine("WaitBomb");
	}

    void Set_Skill_Data ( float getdata_ ){

        Send_Data = getdata_;
    }

    IEnumerator WaitBomb()
    {
        yield return new WaitForSeconds(Bomb_Time);
        BOMB_WAIT();
    }

    void BOMB_WAIT ()
    {
        GameObject Hit_Ob = (GameObject)Instantiate(FX_HIT, transform.position, FX_HIT.transform.rotation);
        // Send_Data holds whatever Set_Skill_Data last received, or zero if it was never sent; an
        // effect with no Set_Skill_Data receiver is accepted without error.
        Hit_Ob.gameObject.SendMessage("Set_Skill_Data", Send_Data, SendMessageOptions.DontRequireReceiver);

        Destroy(gameObject);
    }
}
