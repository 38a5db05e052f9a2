/*
 * Flings the pickup on spawn. After timer seconds it either collects itself at once or, when the
 * "goldef" preference is 0, becomes kinematic and homes in on "GoldFormPos" until an "Itembox"
 * trigger collects it. Collecting calls GetItems, which credits GETGOLD to the currency chosen by
 * ITEM_TYPE, and then destroys the object. Spawners send Set_Gold to replace the default amount of
 * 10.
 */
using UnityEngine;
using System.Collections;

public class Item_Gold : MonoBehaviour
{
    public enum Type_Item
    {
        GOLD,
        GEM,
        RUBY,
        SOULSTONE
    }

    public Type_Item ITEM_TYPE;

    Vector3 pos = new Vector3(0, 0, 0);

    public float timer = 1.0f;
    [HideInInspector]
    public bool magnet;
    GameObject playerob;

    public int GETGOLD = 10;

    // Use this for initialization
    void Start()
    {
        playerob = GameObject.Find("GoldFormPos");

        Vector2 Thorw = new Vector2(Random.Range(-200, -100), Random.Range(0, 250));
        gameObject.GetComponent<Rigidbody2D>().AddForce(Thorw);


        StartCoroutine("WaitGetGold");
    }

    IEnumerator WaitGetGold()
    {
        yield return new WaitForSeconds(timer);

        // PlayerPrefs.GetInt returns 0 for a missing key, so homing is what happens when the
        // preference was never stored.
        if (PlayerPrefs.GetInt("goldef") == 0)
        {
            MagActive();
        } else
        {
            GetItems();

            Destroy(gameObject);
        }
    }



    public void MagActive()
    {
        GetComponent<Rigidbody2D>().isKinematic = true;
        magnet = true;
    }

    // Update is called once per frame
    void Update()
    {


        if (magnet == true)
        {
            pos = playerob.transform.position;

            timer += Time.deltaTime;

            // The pickup moves a fifth of the remaining distance each frame, a little slower than
            // Gold_mag2's quarter.
            transform.position = Vector3.Lerp(gameObject.transform.position, pos, 0.2f);
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Itembox")
        {                                                                                                                                               //콜라이더가 플레이어 몸체가 아니라 아이템 획득 범위이므로
            
                GetItems();

                Destroy(gameObject);
          
        }
    }

    void GetItems()
    {
        switch (ITEM_TYPE)
        {
            case Type_Item.GOLD:
                // Only gold goes through GetGold; the other currencies use the _NotSave calls.
                GameScript_Lobby_RENVATEC.instance.GetGold(GETGOLD);
                break;

            case Type_Item.RUBY:
                GameScript_Lobby_RENVATEC.instance.GetRuby_NotSave(GETGOLD);
                break;

            case Type_Item.SOULSTONE:
                GameScript_Lobby_RENVATEC.instance.GetSoulstone_NotSave(GETGOLD);
                break;

            case Type_Item.GEM:

                GameScript_Lobby_RENVATEC.instance.GetGem_NotSave(GETGOLD);
                break;

            default:
                break;
        }
    }


    public void Set_Gold(int gold_int)
    {
        GETGOLD = gold_int;
    }


}
