/*
 * Shows skin numb_ by switching to the sprite named c_<numb_>, e.g. c_3.
 */
using UnityEngine;

public class Trainer_Skin : MonoBehaviour
{
    public UISprite Sprite_Skin;

    void SetSkin(int numb_)
    {
        Sprite_Skin.spriteName = "c_" + numb_;
    }
}
