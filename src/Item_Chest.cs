/*
 * On start, flings the chest with a random leftward and upward push so that drops scatter.
 */
using UnityEngine;

public class Item_Chest : MonoBehaviour
{

    // Use this for initialization
    void Start()

    {
        Vector2 Thorw = new Vector2(Random.Range(-200, -100), Random.Range(0, 250));
        gameObject.GetComponent<Rigidbody2D>().AddForce(Thorw);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
