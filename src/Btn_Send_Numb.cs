/*
 * On click, sends the number last given to GetNumb_ to target's functionName method through
 * SendMessage.
 */
using UnityEngine;

public class Btn_Send_Numb : MonoBehaviour
{
    public GameObject target;
    public string functionName;
    int Numb;

    void GetNumb_(int numb_)
    {
        Numb = numb_;
    }

    void OnClick()
    {
        target.SendMessage(functionName, Numb, SendMessageOptions.DontRequireReceiver);
    }
}
