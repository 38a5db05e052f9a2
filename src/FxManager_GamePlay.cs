/*
 * Plays an attack sound by index from its clip array through the object's AudioSource, muted when
 * the "effectoff" setting is non-zero.
 */
using UnityEngine;

public class FxManager_GamePlay : MonoBehaviour
{
    public static FxManager_GamePlay instance;

    public AudioClip[] AudioSound_ATTACK;

    void Awake()
    {
        instance = this;
    }

    public void AudioPlay_ATTACK(int AN)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(AudioSound_ATTACK[AN]);
        }
    }
}
