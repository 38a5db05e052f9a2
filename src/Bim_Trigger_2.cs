/*
 * Launches a projectile that hits objects tagged "ENEMY" and can pierce a set number of them.
 * SET_DAMAGE stores damage, pierce count, critical flag and type from an int array. Each hit packs
 * those values into a six-float message together with an effect position, may spawn FX_HIT and
 * rolls a chance to apply a condition. It then spends one pierce, or destroys itself when none are
 * left.
 */
using UnityEngine;

public class Bim_Trigger_2 : MonoBehaviour {
	public GameObject FX_HIT;
	public bool Skill_Not_move_Bool;
	[HideInInspector]public int Type_This;
	[HideInInspector]public int Pass_Number;
	[HideInInspector]public int Critical_Bool;
	[HideInInspector]public int Damage;
	public float Speed;
	public float SP_INDEX;
	public float SP_TIME;
	public int SP_PERSENT;
	float[] outfloat = new float[6];
	float[] SP_SEND = new float[2];
	public Rigidbody2D rg;
	// Use this for initialization
	void Start () {

		GetComponent<Rigidbody2D> ().AddForce (transform.right * Speed);
		Destroy (gameObject, 2.0f);
	}


	public void SET_DAMAGE(int[] getdam_int_)
	{

		Damage = getdam_int_ [0];
		Pass_Number = getdam_int_ [1];
		Critical_Bool = getdam_int_ [2];
		Type_This = getdam_int_ [3];

	}




	void OnTriggerEnter2D(Collider2D other)
	{

		Vector3 MOVE = new Vector3(0, 2, 0);
        Vector3 FX_POS = new Vector3(0, 0, 0);


		if (other.tag == "ENEMY" )
		{


			Transform FX_PLUS;

			if (Skill_Not_move_Bool) {
				FX_PLUS = other.transform;
			} else {
				FX_PLUS = transform;
			}

            // The anchor is the target when Skill_Not_move_Bool is set, otherwise the projectile;
            // MOVE lifts the sent position two units on y.
            FX_POS = FX_PLUS.transform.position + MOVE;

            outfloat[0] = Damage;
            outfloat[1] = Critical_Bool;
			outfloat [2] = Type_This;
            outfloat[3] = FX_POS.x;
            outfloat[4] = FX_POS.y;
            outfloat[5] = FX_POS.z;

            other.gameObject.SendMessage("GetDamage_All", outfloat, SendMessageOptions.DontRequireReceiver);

			if (FX_HIT && PlayerPrefs.GetInt ("effect2d_on") == 0) {
			

				Instantiate (FX_HIT, FX_PLUS.position, transform.rotation);

			}

			if (SP_INDEX != 0) {
				// Integer Random.Range excludes its maximum, so the roll is 1 to 100. SP_PERSENT
				// 30 passes on rolls 1 to 30, a 30% chance, and 0 never passes.
				int getpercent = Random.Range (1, 101);
				if(getpercent <= SP_PERSENT)
				{
					SP_SEND[0] = SP_INDEX;
					SP_SEND[1] = SP_TIME;
					other.gameObject.SendMessage ("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);
				}
			}

			// With Pass_Number 2 the projectile survives two hits and is destroyed on the third.
			if (Pass_Number > 0) {
				Pass_Number--;

			} else {
				Destroy (gameObject);
			}


		}




		}

}
