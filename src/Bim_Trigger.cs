/*
 * Launches a projectile that damages objects tagged "ENEMYMM" on contact. Start pushes the body
 * once along its local right axis and schedules its removal after two seconds. SET_DAMAGE must be
 * called before a hit to fill the five-value payload that every hit forwards. On a hit it either
 * sends that payload straight to the target, or, when EXPLOSION is set, spawns FX_HIT and hands
 * the payload on to it. It then destroys itself unless PASS is set.
 */
using UnityEngine;

public class Bim_Trigger : MonoBehaviour
{

	public bool PASS;
	public bool EXPLOSION;
	public GameObject FX_HIT;
	public bool Skill_Not_move_Bool;
	public int Elemental;
	public int Damage;
	public int Cri_Persent;
	public int Cri_Damage;
    public int TrueDamage_Persent;
	public float Speed;
	private float[] send_bim_data = new float[5];

	public Rigidbody2D rg;

    // Use this for initialization
    void Start()
    {// 일정한 속도로 포물선을 이동한다.

        GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);
        Destroy(gameObject, 2.0f);
    }


    /// <summary>
    /// Copies entries 0 to 4 of the caller's array. A shorter array throws
    /// IndexOutOfRangeException, and any entries after the fifth are ignored.
    /// </summary>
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


            if (other.tag == "ENEMYMM" )
            {
                Transform FX_PLUS;

                if (Skill_Not_move_Bool)
                {
                    FX_PLUS = other.transform;
                }
                else {
                    FX_PLUS = transform;
                }

			if (!EXPLOSION)
			{
				other.gameObject.SendMessage ("GetDam_Array", send_bim_data, SendMessageOptions.DontRequireReceiver);

				if (FX_HIT && PlayerPrefs.GetInt ("effect2d_on") == 0) {


					Instantiate (FX_HIT, FX_PLUS.position, transform.rotation);

				}

			}

            else
			{
				
				GameObject damageEffet = Instantiate (FX_HIT,FX_PLUS.position , transform.rotation ) as GameObject;

				damageEffet.SendMessage ("SET_DAMAGE", send_bim_data, SendMessageOptions.DontRequireReceiver);

			}

                if (!PASS)
                {
                    Destroy(gameObject);
                }
            }
        }

    
}
