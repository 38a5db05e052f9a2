/*
 * Holds effect prefabs and sound clips behind a static instance set in Awake; PlaySfx plays one
 * clip by index unless "effectoff" is nonzero.
 */
using UnityEngine;

public class InGameEFManager : MonoBehaviour
{
    public static InGameEFManager instance;

    public GameObject[] EF_HIT;
    public GameObject[] EF_TEXT;
    public GameObject[] EF_ETC;
    public AudioClip[] SFX_EF;

    void Awake()
    {
        instance = this;
    }

    public void PlaySfx(int SFXNUM)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            // PlayOneShot lets several clips overlap on this object's single AudioSource.
            GetComponent<AudioSource>().PlayOneShot(SFX_EF[SFXNUM]);
        }
    }
}
