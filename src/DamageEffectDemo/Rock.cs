/*
 * Records the start position in Start. Whenever the object falls below y = -5, moves it back there
 * and zeroes its Rigidbody2D velocity, so every reset starts from rest.
 */
using UnityEngine;

namespace DamageEffectDemo
{
    public class Rock : MonoBehaviour
    {
        Vector3 _position;

        // Use this for initialization
        void Start()
        {
            _position = transform.position;
        }

        // Update is called once per frame
        void Update()
        {
            if (transform.position.y < -5f)
            {
                transform.position = _position;
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            }
        }
    }
}
