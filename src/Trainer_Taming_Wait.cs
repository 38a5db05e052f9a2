/*
 * Egg launched like the ball that resolves a catch after Wait_Time seconds. A premium egg always
 * succeeds. Any other egg rolls against the game's catch percentage. On failure it also spawns
 * dust at the battle's taming position and hands control back to the game script. The egg destroys
 * itself in every case.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trainer_Taming_Wait : MonoBehaviour
{
    public bool Primium_Egg;
    public GameObject FX_SUCCESS;
    public GameObject FX_FAIL;
    public GameObject FX_FAIL_DUST;
    public float Speed;
    public float Speed_Up;
    public float Wait_Time;
    public Rigidbody2D rg;

    float Send_Data;

    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);
        GetComponent<Rigidbody2D>().AddForce(transform.up * Speed_Up);
        StartCoroutine("WaitStart");
    }

    void Set_Skill_Data(float getdata_)
    {
        Send_Data = getdata_;
    }

    IEnumerator WaitStart()
    {
        yield return new WaitForSeconds(Wait_Time);
        RESULT_WAIT();
    }

    void RESULT_WAIT()
    {
        if (Primium_Egg == true)
        {
            Instantiate(FX_SUCCESS, transform.position, transform.rotation);
        }
        else
        {
            // Integer Random.Range excludes its upper bound, so the roll runs from 1 to 100; a
            // catch percentage of 30 succeeds on rolls 1 to 30.
            int random = Random.Range(1, 101); //확률
            if (GameScript_Adv_RENVATEC.instance.Taming_Catch_Persent >= random) //성공 100 , 실패 0
            {
                Instantiate(FX_SUCCESS, transform.position, transform.rotation);
            }
            else
            {
                Instantiate(FX_FAIL, transform.position, transform.rotation);
                Instantiate(FX_FAIL_DUST, GameScript_Adv_Battle.instance.TAMING_POS.position, transform.rotation);

                GameScript_Adv_RENVATEC.instance.Make_Catchble_Mergemon();
                GameScript_Adv_RENVATEC.instance.Check_UI_Taming();
                GameScript_Adv_RENVATEC.instance.State_UI = 11;
            }
        }
        Destroy(gameObject);
    }
}
