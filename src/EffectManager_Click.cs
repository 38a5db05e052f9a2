/*
 * Plays a click sound by index from its clip array through the object's AudioSource, unless the
 * "effectoff" setting is non-zero.
 */
using UnityEngine;

public class EffectManager_Click : MonoBehaviour
{
    public static EffectManager_Click instance;

    public AudioClip[] AudioSound_Click;

    void Awake()
    {
        instance = this;
    }

    public void AudioPlay_Click(int AN)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(AudioSound_Click[AN]);
        }
    }
}
