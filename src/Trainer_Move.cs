/*
 * While Move is set, slides the object along +x at Speed units per second.
 */
using UnityEngine;

public class Trainer_Move : MonoBehaviour
{
    public bool Move;
    public float Speed = 2f;

    void Update()
    {
        if (Move)
        {
            transform.position += new Vector3(Speed * Time.deltaTime, 0, 0);
        }
    }
}
