/*
 * Stores the selected upgrade page in the PlayerPrefs key UPGRADE, from 0 to 3 matching the enum
 * order, then plays click sound 0 and loads 11_Upgrade. Because each case writes its own literal,
 * reordering or renaming enum members leaves the stored values unchanged.
 */
using UnityEngine;

public class Button_ToUpgrade : MonoBehaviour
{
    public enum State_Toshop
    {
        MINE,
        UP2,
        UP3,
        UP4
    }
    public State_Toshop STATE_IGAWDA;
    void OnClick()
	{      
　　　　  switch (STATE_IGAWDA)
　　　　　{
            case State_Toshop.MINE:
                PlayerPrefs.SetInt("UPGRADE", 0);
　　　　    break;
　　　　　case State_Toshop.UP2:
                PlayerPrefs.SetInt("UPGRADE", 1);
　　　　       break;
　　　　　case State_Toshop.UP3:
                PlayerPrefs.SetInt("UPGRADE", 2);
            break;
            case State_Toshop.UP4:
                PlayerPrefs.SetInt("UPGRADE", 3);
            break;
　　　　　}

        EffectManager.instance.AudioPlay(0);
        Application.LoadLevel("11_Upgrade");
    }
}
