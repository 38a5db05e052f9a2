/*
 * Renders digits the same way as Img_Text, with the least significant digit in slot 0: up to six
 * digits whole, seven to nine abbreviated with OB_K, and all nines beyond that. It also moves
 * CRI_TEXT_POS left as the number gets longer.
 */
using UnityEngine;

public class Img_Text_Cri : MonoBehaviour
{
    public SpriteRenderer[] NumberRender;
    /// <summary>
    /// Indexed by digit value 0 to 9, so it needs ten sprites.
    /// </summary>
    public Sprite[] Sprite;
    public UnityEngine.GameObject CRI_TEXT_POS;
	public GameObject OB_K;

    public void SetTextData(int GetNumber)
    {
        //이미지 전체 비활성화
        for (int i = 0; i < NumberRender.Length; i++)
        {
            NumberRender[i].gameObject.SetActive(false);
        }
		OB_K.SetActive(false);

        // Digits come from integer division by powers of ten followed by remainder 10. For 58 this
        // gives D0=8, D1=5 and 0 for the rest.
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

        // 위치조절
        CRI_TEXT_POS.transform.localPosition = new Vector3((0.225f - (CharNumber - 1) * 0.037f), 0.108f, 0.0f);

        if (CharNumber <= 6)
        {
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
            // For 9876543, slots 0 to 3 take D3 to Num_3_D0, which are 6, 7, 8, 9, so the display
            // reads 9876 with OB_K on.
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
