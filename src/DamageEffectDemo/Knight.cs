/*
 * On any 2D collision, plays the attached AudioSource and starts a blink through the
 * DamageEffectScript fetched in Start. Both components must be on the same GameObject.
 */
using UnityEngine;
using DamageEffect;

namespace DamageEffectDemo
{
    public class Knight : MonoBehaviour
    {
        DamageEffectScript damageEffectScript;

        // Use this for initialization
        void Start()
        {
            damageEffectScript = GetComponent<DamageEffectScript>();
        }

        void OnCollisionEnter2D(Collision2D coll)
        {
            GetComponent<AudioSource>().Play();
            damageEffectScript.Blink(0f, 0.25f);
        }
    }
}
