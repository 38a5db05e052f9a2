/*
 * Enemy projectile that damages objects tagged "PLAYERMM". Start launches it along its local right
 * axis and schedules its removal after Des_Time seconds. If With_Wait_Collider_Off is set, Start
 * also begins a coroutine that later turns ThisCollider off, so hits can only happen before then.
 * SET_DAMAGE fills the five-value payload that each hit forwards through "GetDam_Array". A hit may
 * also spawn FX_HIT and may apply a condition, then destroys the projectile unless PASS is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bim_Trigger_Enemy : MonoBehaviour {

	public bool PASS;
	public GameObject FX_HIT;
	public bool Skill_Not_move_Bool;
	public int Elemental;
	public int Damage;
	public int Cri_Persent;
	public int Cri_Damage;
    public int TrueDamage_Persent;
    public float Speed;
    public float Des_Time = 2f;
    float[] send_bim_data = new float[5];

	public Rigidbody2D rg;
    public bool  With_Wait_Collider_Off;
    public float Wait_Wait_Collider_Off_Time = 0.5f;
public Collider2D ThisCollider;


public float SP_INDEX;
public float SP_TIME;
public int SP_PERSENT;
float[] SP_SEND = new float[2];

    // Use this for initialization
    void Start()
    {

        GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);
        Destroy(gameObject, Des_Time);


        if( With_Wait_Collider_Off == true)
        {
            StartCoroutine("toWait_Collider_Off");
        }


    }
    /// <summary>
    /// Disables the collider after Wait_Wait_Collider_Off_Time seconds and does not enable it
    /// again; the object keeps flying until Des_Time removes it.
    /// </summary>
    IEnumerator toWait_Collider_Off()
    {
        yield return new WaitForSeconds(Wait_Wait_Collider_Off_Time);

        ThisCollider.enabled = false;


    }


    public void SET_DAMAGE(float[] getdam_float_)
    {
		send_bim_data[0] = getdam_float_[0];
		send_bim_data[1] = getdam_float_[1];
		send_bim_data[2] = getdam_float_[2];
		send_bim_data[3] = getdam_float_[3];
        send_bim_data[4] = getdam_float_[4];

    }



    void OnTriggerEnter2D(Collider2D other)
    {
       

        Vector3 FX_MOVE = new Vector3(0, 2, 0);
        Vector3 FX_MOVE_A = new Vector3(0, 2, 0);

        // 충돌한 게임오브젝트의 태그를 판단한다.    

     
        if (other.tag == "PLAYERMM")
        {
            Transform FX_PLUS;

            if (Skill_Not_move_Bool)
            {
                FX_PLUS = other.transform;
            }
            else {
                FX_PLUS = transform;
            }
            if (FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
            {

                Instantiate(FX_HIT, FX_PLUS.position, transform.rotation);

            }


            other.gameObject.SendMessage("GetDam_Array", send_bim_data, SendMessageOptions.DontRequireReceiver);

			if (SP_INDEX != 0) {
				// The roll runs from 1 to 100 because the integer maximum is exclusive. With
				// SP_PERSENT 25, rolls 1 to 25 send the condition, a 25% chance.
				int getpercent = Random.Range (1, 101);
				if(getpercent <= SP_PERSENT)
				{
					SP_SEND[0] = SP_INDEX;
					SP_SEND[1] = SP_TIME;
					other.gameObject.SendMessage ("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);
				}
			}


            if (!PASS)
            {
                Destroy(gameObject);
            }
        }
    }


}
