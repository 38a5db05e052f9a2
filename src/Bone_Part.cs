/*
 * On start, pushes thisrid once with a random force: x between -Pow and Pow and y between 0 and
 * Pow, so the part flies upward and to either side.
 */
using UnityEngine;

public class Bone_Part : MonoBehaviour {

    public Rigidbody2D thisrid;

    Vector2 Bone_Vec2;
    public float Pow;
    // Use this for initialization
    void Start()
    {
        Added_Bone_Push();
    }


    void Added_Bone_Push()
    {
        Bone_Vec2 = new Vector2(Random.Range(-1 * Pow, Pow), Random.Range(0, Pow));
        thisrid.AddForce(Bone_Vec2);


    }
}
