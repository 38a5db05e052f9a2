/*
 * Stores which shop tab was chosen in the PlayerPrefs key SHOP, from 0 to 3 in enum order, then
 * plays click sound 0 and loads 4_Shop. Because each case writes its own literal, reordering the
 * enum does not change the stored numbers.
 */
using UnityEngine;

public class Button_ToShop : MonoBehaviour
{
    public enum State_Toshop
    {
        GOLD,
        GEM,
        FREE,
        SPEACIAL
    }
    public State_Toshop STATE_IGAWDA;
    void OnClick()
	{      
　　　　  switch (STATE_IGAWDA)
　　　　　{
            case State_Toshop.GOLD:
                PlayerPrefs.SetInt("SHOP", 0);
　　　　    break;
　　　　　case State_Toshop.GEM:
                PlayerPrefs.SetInt("SHOP", 1);
　　　　       break;
　　　　　case State_Toshop.FREE:
                PlayerPrefs.SetInt("SHOP", 2);
            break;
            case State_Toshop.SPEACIAL:
                PlayerPrefs.SetInt("SHOP", 3);
            break;
　　　　　}

        EffectManager.instance.AudioPlay(0);
        Application.LoadLevel("4_Shop");
    }
}
