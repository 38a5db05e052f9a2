/*
 * Area skill whose lifetime and strength come from Set_Skill_Data, the only place in this class
 * that schedules its destruction. With Buff set, it affects only "PLAYERMM" objects. In Heal mode
 * it sends "GetHeal" with SP_PERSENT plus a fixed condition; otherwise it sends a condition from
 * SP_INDEX and SP_TIME. With Buff clear, it sends that condition to "ENEMYMM" objects only. Hits
 * may spawn FX_HIT at the target, and Collider_This can be held off for Wait_Collider seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trainer_Skill : MonoBehaviour {
	public bool Buff;
	public bool Heal;

	public bool Wait_Collider_On;
	public float Wait_Collider;
	public Collider2D Collider_This;
	public GameObject FX_HIT;
	public Rigidbody2D rg;
	public float SP_INDEX;
	public float SP_TIME = 3f;
	[HideInInspector]
	int SP_PERSENT = 100;
	float[] SP_SEND = new float[2];

	// Use this for initialization
	void Start () {

		if (Wait_Collider_On) {
			StartCoroutine ("Wait_Collider_Active");

		}
	}

	IEnumerator Wait_Collider_Active()
	{


		Collider_This.enabled = false;

		yield return new WaitForSeconds (Wait_Collider);

		Collider_This.enabled = true;

	}

	/// <summary>
	/// In Heal mode the value becomes the heal amount and the lifetime is fixed at 8 seconds.
	/// Otherwise it becomes both the lifetime and the condition time: 5 keeps the object for 5
	/// seconds and sends 5 with each condition.
	/// </summary>
	void Set_Skill_Data(float getdata_)
	{
		if (Heal) {
			SP_PERSENT = (int)getdata_;
			SP_TIME = 8f;
		}
		else
		SP_TIME = getdata_;

		Destroy (gameObject, SP_TIME);
	}




	void OnTriggerEnter2D(Collider2D other)
	{
		
		Transform FX_PLUS =other.transform;


		if (other.tag == "PLAYERMM" )
		{


			if(Buff)
			{
				if (Heal) {

					other.gameObject.SendMessage ("GetHeal", SP_PERSENT, SendMessageOptions.DontRequireReceiver);
					SP_SEND[0] = 24;
					SP_SEND[1] = 1;
					other.gameObject.SendMessage ("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);

				}
				else
				if (SP_INDEX != 0) {
					int getpercent = Random.Range (1, 101);
					// SP_PERSENT starts at 100 and only Heal mode changes it, so outside Heal mode
					// a roll of 1 to 100 always passes.
					if (getpercent <= SP_PERSENT) {
						SP_SEND [0] = SP_INDEX;
						SP_SEND [1] = SP_TIME;
						other.gameObject.SendMessage ("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);
					}
				}
				if (FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
				{


					Instantiate(FX_HIT, FX_PLUS.position, transform.rotation);

				}
			}
		}

		else if (other.tag == "ENEMYMM" && Buff==false)
		{
			if (SP_INDEX != 0) {
				int getpercent = Random.Range (1, 101);
				if(getpercent <= SP_PERSENT)
				{
					SP_SEND[0] = SP_INDEX;
					SP_SEND[1] = SP_TIME;
					other.gameObject.SendMessage ("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);
				}
			}

			if (FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
			{


				Instantiate(FX_HIT, FX_PLUS.position, transform.rotation);

			}
		}
			

	}



}
