/*
 * A clickable chest that shows one of the OB_CHEST models, chosen by Type_This, at a random local
 * x from 0 to 10. The first click spawns dust and reads a drop entry from DataBaseScript. It then
 * spawns a random number of items with the same index, each told its amount through Set_Gold.
 * Later clicks are ignored until SetChest runs again.
 */
using UnityEngine;

public class Item_Lobby_Chest : MonoBehaviour
{
    public GameObject[] OB_CHEST;

    public GameObject FX_DUST;

    bool canget = true;

    public int Type_This;

    public void SetChest(int numb_)
    {
        Type_This = numb_;

        SetOb(Type_This);

        canget = true;
    }





    void SetOb(int numbe_)
    {
        for (int i = 0; i < OB_CHEST.Length; i++)
        {
            OB_CHEST[i].SetActive(false);
        }

        // numbe_ must be a valid OB_CHEST index. The same number is also used later as the
        // ItemManager item index.
        OB_CHEST[numbe_].SetActive(true);

        transform.localPosition = new Vector3(Random.Range(0f, 10f), 0, 0);                      //상자 위치를 바꾼다.
    }


    void ResetOb()
    {

        SetChest(DataBaseScript.instance.Get_Chest_Type());
    }

    void Click_Chest()
    {
        if (canget)
        {
            canget = false;
            DropItmes();
            Shop_Script.instance.Clicked_Chest();
        }
    }


    void DropItmes()
    {
        Instantiate( FX_DUST , transform.position, transform.rotation);
        
        int item_numbers_ = Type_This;

        int[] get_drop_int = DataBaseScript.instance.Get_Drop_Chest(item_numbers_);

        int drop_drop_int = get_drop_int[0];
        int drop_drop_min_int = get_drop_int[1];
        int drop_drop_maxd_int = get_drop_int[2];


        // Adding one makes the maximum inclusive: a minimum of 2 and a maximum of 4 yields 2, 3 or
        // 4 items.
        int random_drop_int = UnityEngine.Random.Range(drop_drop_min_int, (drop_drop_maxd_int + 1));

        for (int i = 0; i < random_drop_int; i++)
        {
            GameObject Gold_create_ = (GameObject)Instantiate(ItemManager.instance.Item[item_numbers_], transform.position, transform.rotation);
            Gold_create_.gameObject.SendMessage("Set_Gold", drop_drop_int, SendMessageOptions.DontRequireReceiver);
        }
    }

}
