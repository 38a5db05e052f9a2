/*
 * Shows exactly one enemy object from OB_ENEMY by index after hiding all the others.
 */
using UnityEngine;

public class Monster_Taming : MonoBehaviour
{
    public GameObject[] OB_ENEMY;
    void Start()
    {

    }

    void Set_Ob_Enemy(int index_)
    {
        for (int i = 0; i < OB_ENEMY.Length; i++)
        {
            OB_ENEMY[i].SetActive(false);
        }
        // An index outside the array throws only after the loop has already hidden every enemy.
        OB_ENEMY[index_].SetActive(true);
    }

    void Update()
    {

    }
}
