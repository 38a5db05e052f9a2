/*
 * Background music player reached through a static instance; its mute state follows the stored
 * "bgmoff" flag at start and the ON/OFF calls afterwards.
 */
using UnityEngine;

public class InGameBgm : MonoBehaviour
{
    public AudioSource thisaudio;

    public static InGameBgm instance;

    void Start()
    {
        instance = this;
        SetBgm();
    }

    public void OFFBGM()
    {
        thisaudio.mute = true;
    }

    public void ONBGM()
    {
        thisaudio.mute = false;
    }

    public void SetBgm()
    {
		if(PlayerPrefs.GetInt("bgmoff") == 0)
		{
			thisaudio.Play ();
			thisaudio.mute = false;
		}else{
			// The track starts even when muted, so ONBGM later only has to unmute it.
			thisaudio.Play ();
			thisaudio.mute = true;
		}
    }
}
