/*
 * Thrown ball launched by two forces at start. If it touches an object tagged "Taming" first, it
 * spawns effects and the next-egg object, then destroys both itself and the target. If nothing is
 * hit within Bomb_Time seconds, it bursts into an FX_HIT instance and passes on the value stored
 * by Set_Skill_Data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trainer_Taming_Ball : MonoBehaviour
{
    public GameObject FX_HIT;
    public GameObject FX_OTHER;
    public GameObject FX_NEXT_EGG;
    public float Speed;
    public float Speed_Up;
    public float Bomb_Time;
    public Rigidbody2D rg;

    float Send_Data;

    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);
        GetComponent<Rigidbody2D>().AddForce(transform.up * Speed_Up);

        StartCoroutine("WaitBomb");
    }

    /// <summary>
    /// The stored value is used only on the timeout path, where it is sent on to the spawned
    /// FX_HIT.
    /// </summary>
    void Set_Skill_Data(float getdata_)
    {
        Send_Data = getdata_;
    }

    IEnumerator WaitBomb()
    {
        yield return new WaitForSeconds(Bomb_Time);
        BOMB_WAIT();

    }

    void BOMB_WAIT()
    {
        GameObject Hit_Ob = Instantiate(FX_HIT, transform.position, FX_HIT.transform.rotation) as GameObject;
        // DontRequireReceiver keeps SendMessage from raising an error if the effect has no
        // Set_Skill_Data method.
        Hit_Ob.gameObject.SendMessage("Set_Skill_Data", Send_Data, SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Taming")
        {
            // Both visual effects are skipped when "effect2d_on" is nonzero, but FX_NEXT_EGG is
            // spawned either way.
            if (FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
            {
                Instantiate(FX_HIT, transform.position, transform.rotation);
            }

            if (PlayerPrefs.GetInt("effect2d_on") == 0)
            {
                Instantiate(FX_OTHER, other.gameObject.transform.position, transform.rotation);
            }

            Instantiate(FX_NEXT_EGG, transform.position, transform.rotation);
            Destroy(other.gameObject);

            Destroy(gameObject);
        }
    }
}
