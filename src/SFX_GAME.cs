/*
 * Mutes the attached AudioSource on Awake unless the saved "effectoff" preference is 0 or unset.
 */
using UnityEngine;

public class SFX_GAME : MonoBehaviour {

	AudioSource thisaudio;

	void Awake () {
		thisaudio = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("effectoff") == 0){
			thisaudio.mute = false;
		}else{
			thisaudio.mute = true;
		}
	}
}
