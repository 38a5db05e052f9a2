/*
 * Draws a non-negative integer with digit sprites, placing the least significant digit in
 * NumberRender[0]. Values of up to six characters are shown whole. Seven to nine characters drop
 * the lowest three digits and switch OB_K on. Anything longer shows all sixes slots as 9.
 */
using UnityEngine;

public class Img_Text : MonoBehaviour
{
    public SpriteRenderer[] NumberRender;
    /// <summary>
    /// Indexed by digit value, so it needs at least ten sprites, for 0 to 9. It also assumes
    /// NumberRender has at least six entries.
    /// </summary>
    public Sprite[] Sprite;
	public GameObject OB_K;

    public void SetTextData(int GetNumber)
    {
        //이미지 전체 비활성화
        for (int i = 0; i < NumberRender.Length; i++)
        {
            NumberRender[i].gameObject.SetActive(false);
        }
		OB_K.SetActive(false);

        // Each digit comes from dividing by a power of ten and taking the remainder. For 1234 this
        // gives D0=4, D1=3, D2=2, D3=1 and 0 for the rest.
        int Num_D0 = GetNumber % 10;
        int Num_D1 = (GetNumber / 10) % 10;
        int Num_D2 = (GetNumber / 100) % 10;
        int Num_D3 = (GetNumber / 1000) % 10;
        int Num_D4 = (GetNumber / 10000) % 10;
        int Num_D5 = (GetNumber / 100000) % 10;
        int Num_3_D0 = (GetNumber / 1000000) % 10;
        int Num_3_D1 = (GetNumber / 10000000) % 10;
        int Num_3_D2 = (GetNumber / 100000000) % 10;

        int CharNumber = GetNumber.ToString().Length;

        if (CharNumber <= 6)
        {
            // Only the first CharNumber slots are shown, but all six get a sprite. For 42, slots 2
            // to 5 hold sprite 0 while hidden.
            for (int i = 0; i < CharNumber; i ++)
            {
                NumberRender[i].gameObject.SetActive(true);
            }
            NumberRender[0].sprite = Sprite[Num_D0];
            NumberRender[1].sprite = Sprite[Num_D1];
            NumberRender[2].sprite = Sprite[Num_D2];
            NumberRender[3].sprite = Sprite[Num_D3];
            NumberRender[4].sprite = Sprite[Num_D4];
            NumberRender[5].sprite = Sprite[Num_D5];
        }
        else if (6 < CharNumber && CharNumber <= 9)
        {
            // For 1234567 (seven characters), four slots are shown. They take D3 to Num_3_D0,
            // which are 4, 3, 2, 1, so the display reads 1234 with OB_K on.
            for (int i = 0; i < (CharNumber-3); i++)
            {
                NumberRender[i].gameObject.SetActive(true);
            }
            NumberRender[0].sprite = Sprite[Num_D3];
            NumberRender[1].sprite = Sprite[Num_D4];
            NumberRender[2].sprite = Sprite[Num_D5];
            NumberRender[3].sprite = Sprite[Num_3_D0];
            NumberRender[4].sprite = Sprite[Num_3_D1];
            NumberRender[5].sprite = Sprite[Num_3_D2];
			OB_K.SetActive(true);
        }
        else
        {
            for (int i = 0; i < NumberRender.Length; i ++)
            {
                NumberRender[i].gameObject.SetActive(true);
            }

            NumberRender[0].sprite = Sprite[9];
            NumberRender[1].sprite = Sprite[9];
            NumberRender[2].sprite = Sprite[9];
            NumberRender[3].sprite = Sprite[9];
            NumberRender[4].sprite = Sprite[9];
            NumberRender[5].sprite = Sprite[9];
        }
    }

}
