/*
 * Plays sound effects and shows on-screen popups through the static instance that Awake sets. The
 * three AudioPlay methods pick a clip by index and share Play_Sound, which honours the effects
 * setting. SystemMessage and its wrappers build a text and show a short-lived label, and the other
 * methods spawn a prefab and set it up by message.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public static EffectManager instance;

    public AudioClip[] AudioSound_;
    public AudioClip[] AudioSound_Success;
    public AudioClip[] AudioSound_Skill;

    public GameObject OB_GET_Mergemon;
    public GameObject OB_GET_Mergemon_With_Egg;
    public GameObject OB_GET_Mergemon_With_Evol;

    public GameObject OB_LV_Up;
    public GameObject OB_Tuto_Popup;
    public GameObject OB_Skin_Draw;
    public GameObject OB_Skin_Draw_11x;
    public GameObject OB_System_Message;

    void Awake()
    {
        instance = this;
    }

    public void AudioPlay(int AN)
    {
        Play_Sound(AudioSound_[AN]);
    }
    public void AudioPlay_Success(int AN)
    {
        Play_Sound(AudioSound_Success[AN]);
    }
    public void AudioPlay_Skill(int AN)
    {
        Play_Sound(AudioSound_Skill[AN]);
    }
    void Play_Sound(AudioClip clip_)
    {
        // GetInt gives 0 for a missing key, so sound stays on until "effectoff" is set non-zero;
        // PlayOneShot lets clips overlap.
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(clip_);
        }
    }

    public void SystemMessage(string text_, int type_)
    {
        Debug.Log(text_);
        GameObject message_ = Instantiate(OB_System_Message);
        message_.GetComponent<UILabel>().text = text_;
        // The label removes itself two seconds after it appears.
        Destroy(message_, 2f);
    }
    public void SystemMessage_Gem(string text_, int type_) { SystemMessage("GEM " + text_, type_); }
    public void SystemMessage_Gold(string text_, int type_) { SystemMessage("GOLD " + text_, type_); }
    public void SystemMessage_Ruby(string text_, int type_) { SystemMessage("RUBY " + text_, type_); }
    public void SystemMessage_Soulstone(string text_, int type_) { SystemMessage("SOULSTONE " + text_, type_); }
    public void SystemMessage_Cristal(string text_, int rare_)
    {
        // The rarity name goes into the text, and the message type passed on is 0 for every
        // rarity.
        SystemMessage(DataBaseScript.instance.Get_Name_Rare(rare_) + " CRYSTAL " + text_, 0);
    }
    public void SystemMessage_GET_SHOP_PACK(int numb_)
    {
        SystemMessage("PACK " + numb_ + " " + DataTableManager.Instance.GetLanguageData(268), 3);
    }
    public void SystemMessage_GET_GOAL_PACK(int numb_)
    {
        // numb_ counts from zero but is shown from one, so 0 gives "GOAL 1" followed by the
        // language entry.
        SystemMessage("GOAL " + (numb_ + 1) + " " + DataTableManager.Instance.GetLanguageData(383), 3);
    }
    public void SystemMessage_Clear() { SystemMessage("STAGE CLEAR", 0); }
    public void SystemMessage_Fail() { SystemMessage("STAGE FAIL", 0); }
    public void SystemMessage_BossWarning() { SystemMessage("WARNING BOSS", 0); }

    public void SystemMessage_Lvup(int lv_)
    {
        // RequireReceiver logs an error if the spawned popup has no GetNum_ method.
        Instantiate(OB_LV_Up).SendMessage("GetNum_", lv_, SendMessageOptions.RequireReceiver);
    }
    public void SystemMessage_Tuto_View(int type_)
    {
        Instantiate(OB_Tuto_Popup).GetComponent<UI_Tuto_Popup>().Type_This = type_;
    }
    public void SystemMessage_Skin(int skin_)
    {
        Instantiate(OB_Skin_Draw).SendMessage("SetUI_Skin", skin_, SendMessageOptions.RequireReceiver);
    }
    public void SystemMessage_Skin_Mix(int skin_, int plus_star_)
    {
        GameObject draw_ = Instantiate(OB_Skin_Draw);
        // SendMessage calls its receivers at once, so the skin is set before SetElect adds the
        // extra stars.
        draw_.SendMessage("SetUI_Skin", skin_, SendMessageOptions.RequireReceiver);
        draw_.SendMessage("SetElect", plus_star_, SendMessageOptions.RequireReceiver);
    }
    public void SystemMessage_Skin_11x(int[] skin_)
    {
        // The whole array goes to SetSkin_11x as its single argument.
        Instantiate(OB_Skin_Draw_11x).SendMessage("SetSkin_11x", skin_, SendMessageOptions.RequireReceiver);
    }
    public void SystemMessage_Skin_11x_Mix(int[] skin_, int[] plus_star_)
    {
        GameObject draw_ = Instantiate(OB_Skin_Draw_11x);
        draw_.SendMessage("SetSkin_11x", skin_, SendMessageOptions.RequireReceiver);
        draw_.SendMessage("SetElect", plus_star_, SendMessageOptions.RequireReceiver);
    }
}
