/*
 * UI feedback helper reached through its static instance. It spawns click effects at the pointer
 * and upgrade effects under fixed anchors, fires the 'UPGRADE' trigger on Animators set in the
 * Inspector, and shows a coloured text pop-up. TextUP starts a four-second countdown; Update runs
 * it down and keeps OB_InforText_Up visible until it reaches zero, then hides it.
 */
using UnityEngine;

public class UIEF_W_Script : MonoBehaviour {


   public static UIEF_W_Script instance;


    public GameObject POS_UP;
    public GameObject POS_EFFECT;
    public GameObject[] UI_EFFECT;

    public Animator[] EF_LVUP_NORMAL_MM;
    public Animator EF_LVUP_RARE_MM;
    public Animator[] EF_UPGRADE_RARE_PLUS;

    public Animator[] EF_UPGRADE_LAB;
    public Animator[] EF_UPGRADE_TRAINER_SKILL;

    public Animator EF_UPGRADE_RUNE;


    public UILabel Label_Infor_up;
    public UISprite Sprite_Infor_up;
    public GameObject OB_InforText_Up;
    float Time_Popupdes_Stream;
    /// <summary>
    /// True while a pop-up countdown is running; when false, Update leaves the pop-up alone.
    /// </summary>
    bool NowViewed_Popup;

    public GameObject[] FX_NGUI_2D_UPGRADE;

    public GameObject POS_RUNE_UPGRADE;
    public GameObject POS_MERGEMON_UPGRADE;
    
    /// <summary>
    /// Spawns FX_NGUI_2D_UPGRADE[numb_] under POS_RUNE_UPGRADE, at local zero with unit scale;
    /// numb_ must be a valid index into the array.
    /// </summary>
    public void MAKE_NGUI_EF_UPGRADE_RUNE(int numb_)
    {
        GameObject MMR_EffectObj = (GameObject)Instantiate(FX_NGUI_2D_UPGRADE[numb_], POS_RUNE_UPGRADE.transform.position, transform.rotation);
        MMR_EffectObj.transform.parent = POS_RUNE_UPGRADE.transform;
        MMR_EffectObj.transform.localPosition = new Vector3(0, 0, 0);
        MMR_EffectObj.transform.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// Same as the rune version, but parented under POS_MERGEMON_UPGRADE.
    /// </summary>
    public void MAKE_NGUI_EF_UPGRADE_MERGEMON(int numb_)
    {
        GameObject MMR_EffectObj = (GameObject)Instantiate(FX_NGUI_2D_UPGRADE[numb_], POS_MERGEMON_UPGRADE.transform.position, transform.rotation);
        MMR_EffectObj.transform.parent = POS_MERGEMON_UPGRADE.transform;
        MMR_EffectObj.transform.localPosition = new Vector3(0, 0, 0);
        MMR_EffectObj.transform.localScale = new Vector3(1, 1, 1);
    }

    void Awake()
    {
        instance = this;
        // Hidden on load so no pop-up shows until TextUP is called.
        OB_InforText_Up.SetActive(false);

    }

    void Update()
    {
        if (NowViewed_Popup == true)
        {
            // Subtracts the frame time each frame; at 60 frames a second the 4-second timer ends
            // after about 240 frames, and then the pop-up is hidden and the flag cleared.
            if (Time_Popupdes_Stream > 0)
            {
                Time_Popupdes_Stream -= Time.deltaTime;
                OB_InforText_Up.SetActive(true);

            }
            else
            {
                NowViewed_Popup = false;
                OB_InforText_Up.SetActive(false);
            }


        }




    }



    /// <summary>
    /// Same pointer-placed effect as UIEF_Battle_Script: placed under POS_EFFECT for local zero and
    /// unit scale, then moved to POS_UP keeping its world position.
    /// </summary>
    public void Make_UI_Effect(int efnum_)
    {
        POS_EFFECT.transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);

        GameObject MMR_EffectObj = Instantiate(UI_EFFECT[efnum_]);
        MMR_EffectObj.transform.parent = POS_EFFECT.transform;
        MMR_EffectObj.transform.localPosition = new Vector3(0, 0, 0);
        MMR_EffectObj.transform.localScale = new Vector3(1, 1, 1);
        MMR_EffectObj.transform.parent = POS_UP.transform;

    }

    public void LVUP_MM_Normal(int index_)
    {

        // The index must fall inside the array, and each Animator needs an 'UPGRADE' trigger
        // parameter; the same holds for the trigger methods below.
        EF_LVUP_NORMAL_MM[index_].SetTrigger("UPGRADE");

    }

    public void LVUP_MM_Rare()
    {
        EF_LVUP_RARE_MM.SetTrigger("UPGRADE");
    }

    public void UPGRADE_PLUS_Rare(int index_)
    {
        EF_UPGRADE_RARE_PLUS[index_].SetTrigger("UPGRADE");
    }

    public void UPGRADE_LAB(int index_)
    {
        EF_UPGRADE_LAB[index_].SetTrigger("UPGRADE");
    }

    public void UPGRADE_TRAINER_SKILL(int index_)
    {
        EF_UPGRADE_TRAINER_SKILL[index_].SetTrigger("UPGRADE");
    }

    public void UPGRADE_RUNE()
    {
        EF_UPGRADE_RUNE.SetTrigger("UPGRADE");
    }

    public void TextUP(string textup_, Color getcolor_)
    {
        // Turning the object off and on restarts whatever runs on enable, so a second text
        // replaces the first and the four seconds begin again.
        OB_InforText_Up.SetActive(false);
        OB_InforText_Up.SetActive(true);

        Label_Infor_up.text = string.Empty + textup_;
        Label_Infor_up.color = getcolor_;
        Sprite_Infor_up.color = getcolor_;
        NowViewed_Popup = true;
        Time_Popupdes_Stream = 4;

    }
}
