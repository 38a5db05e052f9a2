/*
 * Plays sound effects by clip index through the attached AudioSource unless the "effectoff"
 * preference is nonzero; Awake publishes the static instance.
 */
using UnityEngine;

public class SfxManager_InGame_GSM : MonoBehaviour {
    public static SfxManager_InGame_GSM instance;

    public AudioClip[] AudioSound_;

    void Awake()
    {
        instance = this;
    }
    public void AudioPlay(int AN)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
        }
    }
	
}
