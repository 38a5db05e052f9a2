/*
 * Checks every frame for Escape, which Unity reports for the Android back button, then plays sound
 * 0 and loads BackScene.
 */
using UnityEngine;

public class ToBackBtn : MonoBehaviour
{
    public string BackScene;
    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {
            EffectManager.instance.AudioPlay(0);
            Application.LoadLevel(BackScene);
        }
    }
}
