/*
 * On click, plays sound 0 and loads the scene named in NEXTSCENE.
 */
using UnityEngine;

public class Button_ToScene : MonoBehaviour
{
    public string NEXTSCENE;

    void OnClick()
    {
        EffectManager.instance.AudioPlay(0);
        Application.LoadLevel(NEXTSCENE);
    }
}
