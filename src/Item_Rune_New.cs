/*
 * Uses the same launch and three-second freeze as Item_Rune. It adds SETGRADE, which hides every
 * grade object and shows only the one at the given index, so that index must fall within Ob_Grade.
 */
using UnityEngine;
using System.Collections;

public class Item_Rune_New : MonoBehaviour {
    public Rigidbody2D RIGI;

    public Collider2D COLLIDER;

    public GameObject[] Ob_Grade;

    // Use this for initialization
    void Start()
    {
        Vector2 Thorw = new Vector2(Random.Range(-200, -100), Random.Range(0, 250));
        gameObject.GetComponent<Rigidbody2D>().AddForce(Thorw);

        StartCoroutine("WaitColliderOff");
    }

    IEnumerator WaitColliderOff()
    {
        yield return new WaitForSeconds(3.0f);

        RIGI.isKinematic = true;
        COLLIDER.enabled = false;
    }

    void SETGRADE(int grade_)
    {
        for (int i = 0; i < Ob_Grade.Length; i++)
        {
            Ob_Grade[i].SetActive(false);
        }

        Ob_Grade[grade_].SetActive(true);
    }
}
