/*
 * Plays a Bgm_Clip by index through thisaudio, muted while the saved "bgmoff" PlayerPrefs value is
 * nonzero; Bgm_Off mutes it.
 */
using UnityEngine;

public class BGM_MANAGER : MonoBehaviour
{
    public static BGM_MANAGER instance;

    public AudioClip[] Bgm_Clip;
    public AudioSource thisaudio;

    void Awake()
    {
        instance = this;
    }

    public void SetBgm(int numb_)
    {
        thisaudio.clip = Bgm_Clip[numb_];
        thisaudio.Play();
        thisaudio.mute = PlayerPrefs.GetInt("bgmoff") != 0;
    }

    public void Bgm_Off()
    {
        thisaudio.mute = true;
    }
}
