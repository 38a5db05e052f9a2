/*
 * Shows a value's lowest two digits with sprites, turning the units digit red when the value is 5
 * or less and white otherwise, and replays AniThis on every call.
 */
using UnityEngine;

public class Img_Text_Timer : MonoBehaviour
{
    public SpriteRenderer[] NumberRender;
    public Sprite[] Sprite;
    public Animation AniThis;
	
    public void SetTextData(int GetNumber)
    {
        int Num_D0 = GetNumber % 10;
        int Num_D1 = (GetNumber / 10) % 10;
        int Num_D2 = (GetNumber / 100) % 10;
        int Num_D3 = (GetNumber / 1000) % 10;
        int Num_D4 = (GetNumber / 10000) % 10;
        int Num_D5 = (GetNumber / 100000) % 10;


        int CharNumber = GetNumber.ToString().Length;

        // Capping at the renderer count keeps the activation loop inside the array. Only slots 0
        // and 1 ever get new sprites, so any further active slots keep their old ones.
        if(CharNumber > NumberRender.Length)
        {
            CharNumber = NumberRender.Length;
        }

        //이미지 전체 비활성화
        int i;
        for (i = 0; i < NumberRender.Length; i++)
        {
            NumberRender[i].gameObject.SetActive(false);
        }

        for (i = 0; i < CharNumber; i++)
        {
            NumberRender[i].gameObject.SetActive(true);
        }

        NumberRender[0].sprite = Sprite[Num_D0];
        NumberRender[1].sprite = Sprite[Num_D1];

        if (GetNumber <= 5)
        {
            NumberRender[0].color = Color.red;
        }
        else
        {
            NumberRender[0].color = Color.white;
        }
        AniThis.Play();
    }

}
