/*
 * Heal projectile that touches objects tagged "ENEMYMM". Start launches it along transform.right,
 * schedules its removal after Des_Time and can keep Collider_This off for Wait_Collider seconds.
 * Each hit sends SP_PERSENT as the argument of "GetHeal" and may then spawn FX_HIT. Hits do not
 * destroy it, so every target it enters before Des_Time receives the message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bim_Trigger_Skill_Heal_Enemy : MonoBehaviour
{

    public bool PASS;
    public bool EXPLOSION;
    public bool Skill_Not_move_Bool;
    public GameObject FX_HIT;
	public int Type_This;
    int Pass_Number;
    int Critical_Bool;
    int Damage;
    public float Speed;
    public float Des_Time = 3f;

    public bool Wait_Collider_On;
    public float Wait_Collider;
    public Collider2D Collider_This;

    float[] outfloat = new float[6];

    float[] SP_SEND = new float[2];
    float[] send_bim_data = new float[5];

    public Rigidbody2D rg;
    public float SP_INDEX;
    public float SP_TIME;
    public int SP_PERSENT;


    // Use this for initialization
    void Start()
    {// 일정한 속도로 포물선을 이동한다.

        GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);
        Destroy(gameObject, Des_Time);

        if (Wait_Collider_On)
        {
            StartCoroutine("Wait_Collider_Active");

        }
    }

    IEnumerator Wait_Collider_Active()
    {


        Collider_This.enabled = false;

        yield return new WaitForSeconds(Wait_Collider);

        Collider_This.enabled = true;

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
        // 충돌한 게임오브젝트의 태그를 판단한다.    


        if (other.tag == "ENEMYMM")
        {
            Transform FX_PLUS;

            if (Skill_Not_move_Bool)
            {
                FX_PLUS = other.transform;
            }
            else
            {
                FX_PLUS = transform;
            }

             // SP_PERSENT is sent as the heal value itself, not used as a chance. The message is
             // dropped silently if the target has no GetHeal receiver.
             other.gameObject.SendMessage ("GetHeal", SP_PERSENT, SendMessageOptions.DontRequireReceiver);
		
		


				// The effect is placed at the target or at the projectile, depending on
				// Skill_Not_move_Bool, and only while the "effect2d_on" preference reads 0.
				if (FX_HIT && PlayerPrefs.GetInt ("effect2d_on") == 0) {


					Instantiate (FX_HIT, FX_PLUS.position, transform.rotation);

				}
        }
    }
}
