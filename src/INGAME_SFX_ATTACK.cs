/*
 * Plays attack sound ATTACK_SOUND_NUM through FxManager_GamePlay once, when the object starts.
 */
using UnityEngine;

public class INGAME_SFX_ATTACK : MonoBehaviour {

    public int ATTACK_SOUND_NUM;

    // Use this for initialization
    void Start()
    {
        FxManager_GamePlay.instance.AudioPlay_ATTACK(ATTACK_SOUND_NUM);
    }
}
