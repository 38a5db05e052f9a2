/*
 * Lobby screen controller for a Unity scene. It holds the Inspector-wired UI references, the
 * integer state fields that pick which panel and tab is shown, the player's currencies and
 * counters, and the trainer-skill cooldowns. Awake publishes the static instance, reads the
 * selected trainer from saved game data, starts the lobby music and loads skill data. Start then
 * calls PlayerData_Load, draws the UI and runs the first-level tutorial check, the adventure-tab
 * choice and a one-time review prompt. Firing a skill triggers the trainer attack animation and
 * spawns the skill object half a second later through a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class GameScript_Lobby_RENVATEC : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other scripts can reach the lobby through
    /// GameScript_Lobby_RENVATEC.instance; if several copies exist, the last one to run Awake wins.
    /// </summary>
    public static GameScript_Lobby_RENVATEC instance;
    public GameObject BLACK_UI;
    public Animator Ani_Cam;
    public GameObject[] EnemyOb;
    public Transform Enemy_Pos;
    [HideInInspector]
    public int MonsterNumb;
    public Animator Ani_Egg;
    public GameObject POS_EF_MAKE_EGG;

    public GameObject[] OB_LV_0_FINGER;
    /// <summary>
    /// Chooses which tutorial finger Check_Lv_0_Finger shows at level 0: 0 shows the first, 1 the
    /// second, 2 hides both, and any other value leaves both as they are. Start resets it to 0.
    /// </summary>
    public int OB_LV_0_FINGER_STATE = 0;
    [HideInInspector]
    public int State_All;

    public GameObject[] UI_ALL;
    [HideInInspector]
    public int State_UI;

    public GameObject[] UI_INVEN;

    public GameObject UI_ONOFF_PLUS;

    [HideInInspector]
    public int State_Rune_T_Top;
    [HideInInspector]
    public int State_Rune_T_Select_Numb;
    public GameObject[] Rune_Selected_Type_Top = new GameObject[4];
    public UISprite[] Sprite_Btn_Rune_Selected_Type_Middle = new UISprite[4];
    public GameObject[] UI_INVEN_RUNE = new GameObject[4];
    public GameObject[] All_Rune_Inven_1;
    public GameObject[] All_Rune_Inven_2;
    public GameObject[] All_Rune_Inven_3;
    public GameObject[] All_Rune_Inven_4;
    [HideInInspector]
    public int State_Rune_T_Select_Popup;
    public GameObject[] UI_INVEN_RUNE_POPUP;

    public GameObject[] UI_INVEN_MERGEMON_WAREHOUSE;
    public UISprite[] SPRITE_INVEN_MERGEMON_WAREHOUSE;
    [HideInInspector]
    public int State_UI_MERGEMON_WAREHOUSE;

    public GameObject[] UI_INVEN_TRAINER;
    public UISprite[] SPRITE_INVEN_TRAINER;
    [HideInInspector]
    public int State_UI_TRAINER;

    public GameObject[] UI_INVEN_TRAINER_1_Lab;
    public UISprite[] SPRITE_INVEN_TRAINER_1_Lab;
    [HideInInspector]
    public int State_UI_TRAINER_1_Lab;

    public GameObject[] UI_INVEN_TRAINER_4_Lab_Rush;
    public UISprite[] SPRITE_INVEN_TRAINER_4_Lab_Rush;
    [HideInInspector]
    public int State_UI_TRAINER_4_Lab_Rush;

    public GameObject[] UI_INVEN_SKIN;
    public UISprite[] SPRITE_INVEN_SKIN;
    [HideInInspector]
    public int State_UI_SKIN;

    public GameObject[] UI_INVEN_SKIN_1_Skin;
    public UISprite[] SPRITE_INVEN_SKIN_1_Skin;
    [HideInInspector]
    public int State_UI_SKIN_1_Skin;

    public UISprite[] SPRITE_INVEN_SKIN_2_star;
    [HideInInspector]
    public int State_UI_SKIN_2_star;
    public UISprite Sprite_Trainer_Icon;

    public GameObject[] UI_INVEN_SKIN_2_mix;
    public UISprite[] SPRITE_INVEN_SKIN_2_mix;
    [HideInInspector]
    public int State_UI_SKIN_2_mix;
    

    public GameObject[] UI_INVEN_BATTLE;
    public UISprite[] SPRITE_INVEN_BATTLE;
    [HideInInspector]
    public int State_UI_BATTLE;

    public GameObject[] UI_INVEN_BATTLE_1_MIDDLE;
    public UISprite[] SPRITE_INVEN_BATTLE_1_MIDDLE;
    [HideInInspector]
    public int State_UI_BATTLE_1_MIDDLE;


    public GameObject[] UI_INVEN_BATTLE_2_MIDDLE;
    public UISprite[] SPRITE_INVEN_BATTLE_2_MIDDLE;
    [HideInInspector]
    public int State_UI_BATTLE_2_MIDDLE;

    public GameObject[] UI_INVEN_BATTLE_3_MIDDLE;
    public UISprite[] SPRITE_INVEN_BATTLE_3_MIDDLE;
    [HideInInspector]
    public int State_UI_BATTLE_3_MIDDLE;

    public GameObject[] UI_INVEN_BATTLE_5_MIDDLE;
    public UISprite[] SPRITE_INVEN_BATTLE_5_MIDDLE;
    [HideInInspector]
    public int State_UI_BATTLE_5_MIDDLE;

    public UILabel Label_Tower_Label;
    public UILabel Label_Tower_Difficult;
    public UILabel Label_Tower_Lv;
    /// <summary>
    /// Three tower stage values kept alongside the three cleared-tower values below.
    /// </summary>
    public int[] NowStage_Tower = new int[3];
    public int[] NowCleared_Tower = new int[3];
    public GameObject[] OB_CLEARED_TOWER = new GameObject[2];
    public GameObject OB_TOWER_BTN_RIGHT;
    public GameObject OB_TOWER_BTN_LEFT;
    public GameObject OB_TOWER_BTN_GO;
    public UISprite Sprite_Tower_Btn_Go;
    public GameObject OB_TOWER_BTN_LOCK;

    public GameObject[] Ob_Get_Items_Tower_Reward = new GameObject[3];
    public UISprite[] Sprite_Get_Items_Tower_Reward = new UISprite[3];
    public UISprite[] Sprite_Get_Items_Tower_Reward_Flame_Round = new UISprite[3];
    public UISprite[] Sprite_Get_Items_Tower_Reward_Flame_Bg = new UISprite[3];
    public UILabel[] Label_Get_Items_Tower_Reward = new UILabel[3];
    public UI2DSprite[] Sprite_Glow_Ani_Tower_Reward = new UI2DSprite[3];

    public GameObject[] UI_INVEN_BOOK;
    public UISprite[] SPRITE_INVEN_BOOK;
    [HideInInspector]
    public int State_UI_BOOK;
    [HideInInspector]
    public int Selected_Mergemon_Book_Index = 1;
    [HideInInspector]
    public int Selected_Mergemon_Book_Index_Star;

    public GameObject[] UI_INVEN_BOOK_1_MIDDLE;
    public UISprite[] SPRITE_INVEN_BOOK_1_MIDDLE;
    [HideInInspector]
    public int State_UI_BOOK_1_MIDDLE;

    public GameObject[] UI_INVEN_BOOK_2_MIDDLE;
    public UISprite[] SPRITE_INVEN_BOOK_2_MIDDLE;
    [HideInInspector]
    public int State_UI_BOOK_2_MIDDLE;

    public GameObject[] UI_INVEN_OPTION;
    public UISprite[] SPRITE_INVEN_OPTION;
    [HideInInspector]
    public int State_UI_OPTION;

    [HideInInspector]
    public int State_Mergemon_T_Top;
    [HideInInspector]
    public int State_Mergemon_T_Team;
    [HideInInspector]
    public int State_Mergemon_T_Select_Inven;
    [HideInInspector]
    public int State_Mergemon_T_Select_Numb;

    public GameObject[] UI_INVEN_INFOR;
    public UISprite[] SPRITE_INVEN_INFOR;
    [HideInInspector]
    public int State_UI_INFOR;

    public GameObject[] UI_INVEN_SHOP;
    public UISprite[] SPRITE_INVEN_SHOP;
    [HideInInspector]
    public int State_UI_SHOP;

    public GameObject[] UI_INVEN_SHOP_1_GEMSHOP;
    public UISprite[] SPRITE_INVEN_SHOP_1_GEMSHOP;
    [HideInInspector]
    public int State_UI_SHOP_1_GEMSHOP;

    public GameObject[] UI_INVEN_SHOP_2_ITEMSHOP;
    public UISprite[] SPRITE_INVEN_SHOP_2_ITEMSHOP;
    [HideInInspector]
    public int State_UI_SHOP_2_ITEMSHOP;

    public GameObject[] UI_INVEN_SHOP_3_MM;
    public UISprite[] SPRITE_INVEN_SHOP_3_MM;
    [HideInInspector]
    public int State_UI_SHOP_3_MM;

    public GameObject[] UI_INVEN_SHOP_4_Mileage;
    public UISprite[] SPRITE_INVEN_SHOP_4_Mileage;
    [HideInInspector]
    public int State_UI_SHOP_4_Mileage;

     public GameObject[] UI_INVEN_QUEST;
    public UISprite[] SPRITE_INVEN_QUEST;
    [HideInInspector]
    public int State_UI_QUEST;

    public GameObject[] UI_INVEN_QUEST_1_MIDDLE;
    public UISprite[] SPRITE_INVEN_QUEST_1_MIDDLE;
    [HideInInspector]
    public int State_UI_QUEST_1_MIDDLE;


    [HideInInspector]
    public int State_Skin_T_Select_Numb;



    public GameObject[] UI_INVEN_MERGEMON;

    public GameObject[] UI_INVEN_MERGEMON_IN_INVEN;

    public UISprite[] SPRITE_INVEN_MERGEMON;

    public UISprite[] SPRITE_INVEN_MERGEMON_IN_INVEN;


    public GameObject[] UI_INVEN_MERGEMON_TEAM_SELECT;

    public UILabel TEAM_Label_Team_Power;
    public UILabel[] TEAM_Label_Lv_Rare_MM = new UILabel[6];
    public UILabel[] TEAM_Label_Plus_Rare_MM = new UILabel[6];
    public GameObject[] TEAM_OB_LOCK_ = new GameObject[6];
    public Collider[] TEAM_COLLIDER_LOCK_ = new Collider[6];
    public GameObject[] TEAM_OB_STAR = new GameObject[6];
    public UISprite[] TEAM_SPRITE_MERGEMON = new UISprite[6];
    public UISprite[] TEAM_SPRITE_FLAME = new UISprite[6];
    public UISprite[] TEAM_SPRITE_FLAME_ROUND = new UISprite[6];


    public UISprite[] TEAM_SPRITE_MERGEMON_CLOSE = new UISprite[6];
    public UISprite[] TEAM_SPRITE_FLAME_CLOSE = new UISprite[6];
    public UISprite[] TEAM_SPRITE_FLAME_ROUND_CLOSE = new UISprite[6];

    public GameObject[] TEAM_OB_LOCK_CLOSE = new GameObject[6];
    public GameObject[] TEAM_OB_LOCK_CLOSE_PLUS = new GameObject[6];


    public UISprite SELECTED_SPRITE_MERGEMON;
    public UISprite[] SELECTED_SPRITE_FLAME = new UISprite[2];

    public GameObject SELECTED_OB_MERGEMON_LOCK;
    public GameObject SELECTED_OB_STAR;
    public UILabel SELECTED_Label_Lv_Rare_MM;
    public UILabel SELECTED_Label_Plus_Rare_MM;
    public UILabel SELECTED_Label_NAME;
    public UILabel SELECTED_Label_RARE;

    public UILabel SELECTED_Label_DAMAGE;
    public UILabel SELECTED_Label_HP;
    public UILabel SELECTED_Label_DEFENSE;

    public UILabel SELECTED_Label_TYPE;
    public UILabel SELECTED_Label_ELEMENTAL;
    public UISprite SELECTED_Sprite_ELEMENTAL;
    public UILabel SELECTED_Label_SKILL;

    public GameObject SELECTED_BTN_EQUIP;
    public GameObject SELECTED_BTN_EQUIPED;
    public GameObject SELECTED_BTN_UNEQUIP;

    public GameObject SELECTED_BTN_UPGRADE;
    public GameObject SELECTED_BTN_LVUP;
    public GameObject SELECTED_BTN_MAXLV;

    public GameObject SELECTED_BTN_TOLOCK;
    public GameObject SELECTED_BTN_TOUNLOCK;
    public UISprite SPRITE_BTN_LVUP;
    public UILabel Label_Price_Lvup;



    public UISprite UPGRADE_SPRITE_MERGEMON;
    public UISprite[] UPGRADE_SPRITE_FLAME = new UISprite[2];
    public GameObject UPGRADE_OB_STAR;
    public UILabel UPGRADE_Label_Lv_Rare_MM;
    public UILabel UPGRADE_Label_Plus_Rare_MM;
    public UILabel UPGRADE_Label_NAME;
    public UILabel UPGRADE_Label_RARE;

    public UILabel UPGRADE_Label_DAMAGE;
    public UILabel UPGRADE_Label_HP;
    public UILabel UPGRADE_Label_DEFENSE;

    public UILabel UPGRADE_Label_TYPE;
    public UILabel UPGRADE_Label_ELEMENTAL;
    public UILabel UPGRADE_Label_CRI_PER;
    public UILabel UPGRADE_Label_CRI_DAM;
    public UILabel UPGRADE_Label_TRUE_DAMAGE;
    public UILabel UPGRADE_Label_SKILL;


    public UISprite[] UPGRADE_SPRITE_ELE_STONE_ALPHA;
    public UILabel Evol_Label_Name;
    public UISprite Evol_Sprite_Now_MM;
    public UISprite Evol_Sprite_Next_MM;
    public UISprite Evol_Sprite_Mat_MM;
    public UILabel Evol_Label_RARE;
    public UILabel Evol_Label_RARE_Next;
    public GameObject Evol_OB_STAR_Now;
    public GameObject Evol_OB_STAR_Next;
    public UILabel Evol_Label_Need_Mergemon;
    public UILabel Evol_Label_Need_Material;
    public UISprite Evol_Sprite_Btn;
    public UILabel Label_Evolv_Price;
    public UISprite[] Evol_Sprite_Flame_All;
    public GameObject Evol_OB_Can;
    public GameObject Evol_OB_Max;

    public UISprite Rune_Mergemon_Sprite;
    public UISprite[] Rune_Mergemon_Sprite_Flame_All;
    public UILabel Rune_Mergemon_Label_RARE;
    public GameObject Rune_Mergemon_OB_STAR;

    public UISprite[] Rune_Equiped_Sprite = new UISprite[4];
    public UISprite[] Rune_Frame_1_Equiped_Sprite = new UISprite[4];
    public UISprite[] Rune_Frame_2_Equiped_Sprite = new UISprite[4];
    public GameObject[] Rune_OB_STAR_Equiped = new GameObject[4];
    public UILabel[] Rune_Equiped_Label_Level = new UILabel[4];
    public UILabel Label_Selected_Rune_Name;
    public UILabel Label_Selected_Rune_Text;
    public UILabel Label_Selected_Rune_Value;
    public UILabel Rune_Selected_Rare;
    public UILabel Label_Selected_Rune_Text_popup;
    public UILabel Label_Selected_Rune_Value_popup;
    public UISprite Sprite_Selected_Rune;
    public UILabel Label_Selected_Rune_Lv;
    public UISprite[] Sprite_Selected_Rune_Flame = new UISprite[2];
    public GameObject OB_STAR_Selected_Rune;
    public GameObject BTN_Selected_Rune_TOLOCK;
    public GameObject BTN_Selected_Rune_TOUNLOCK;
    public GameObject BTN_Selected_Rune_UNEQUIP;
    public GameObject BTN_Selected_Rune_EQUIP;
    public GameObject BTN_Selected_Rune_EQUIPED;
    public GameObject BTN_Selected_Rune_SELL;
    public GameObject BTN_Selected_Rune_UPGRADE;
    public GameObject BTN_Selected_Rune_UPGRADE_POPUP;
    public GameObject BTN_Selected_Rune_MAX;
    public GameObject BTN_Selected_Rune_MAX_POPUP;
    public UISprite Sprite_Selected_Rune_Upgrade;
    public UILabel Label_Selected_Rune_Upgrade_Price;
    public UILabel Label_Selected_Rune_Sell_Price;
    public UILabel Label_Selected_Rune_Unequip_Price;
    public UISprite Sprite_Selected_Rune_Unequip;

    public UILabel Label_Selected_Rune_Upgrade_Persent;








    public UILabel Label_Selected_Skin_Name;
    public UILabel Label_Selected_Skin_No;
    public UILabel Label_Selected_Skin_Num;
    public GameObject Ob_Selected_Skin_Star;
    public UISprite Sprite_Selected_Skin_Icon;
    public GameObject Ob_Selected_Skin_Lock;
    public UISprite[] Sprite_Selected_Skin_Flame;
    public GameObject BTN_OB_SKIN_SELECTED_EQUIP;
    public GameObject BTN_OB_SKIN_SELECTED_EQUIPPED;
    public GameObject BTN_OB_SKIN_SELECTED_LOCKED;

    public UILabel Label_Selected_Skin_Damage;
    public UILabel Label_Selected_Skin_Hp;
    public UILabel Label_Selected_Skin_Defense;
    public UILabel Label_Selected_Skin_Attack_speed;
    public UILabel Label_Selected_Skin_Get_Gold;
    public UILabel Label_Selected_Skin_Get_Item;
    public UILabel Label_Selected_Skin_Sp_name;
    public UILabel Label_Selected_Skin_Sp;

    /// <summary>
    /// Holds four skin indexes for the 4x mix; it is private, so only this class fills it.
    /// </summary>
    private int[] Index_Skin_Mix_4x_Array = new int[4];
    public GameObject[] Ob_Skin_Mix_4x_Lock;
    public UISprite[] Sprite_Skin_Mix_4x;
    public UISprite[] Sprite_Skin_Mix_4x_Frame_Back;
    public UISprite[] Sprite_Skin_Mix_4x_Frame_Round;
    public GameObject FX_ON_Skin_Mix_4x;
    public UISprite Sprite_Btn_Mix_4x;
    /// <summary>
    /// Flag for whether the 4x skin mix may run; the 44x flag below works the same way for the
    /// 44-slot array.
    /// </summary>
    bool Can_Mix_Skin_4x;
    public GameObject[] Ob_Skin_Mix_44x_On = new GameObject[2];
    public UISprite[] Sprite_Skin_Mix_44x_Frame;
    /// <summary>
    /// Forty-four skin slots for the 44x mix.
    /// </summary>
    private int[] Index_Skin_Mix_44x_Array = new int[44];
    public UILabel Label_numb_Mix_44x;
    public GameObject FX_ON_Skin_Mix_44x;
    public UISprite Sprite_Btn_Mix_44x;
    bool Can_Mix_Skin_44x;
    public UILabel[] Label_Elemental_Stone = new UILabel[5];
    public UILabel Label_Lv;
    public UISprite Sprite_Bar_Exp;
    /// <summary>
    /// Current and required experience kept as floats, next to the Label_Lv, Sprite_Bar_Exp and
    /// Label_Gold display references declared with them.
    /// </summary>
    float Now_Exp;
    float Need_Exp;
    public UILabel Label_Gold;
    public UILabel Label_Gem;
    public UILabel Label_Ruby;
    public Animation Ani_Gold;
    public Animation Ani_Gem;
    public UILabel[] Label_Ticket = new UILabel[4];
    public UILabel Label_Cristal_3;
    public UILabel Label_Cristal_4;
    public UILabel Label_Cristal_5;
    public UILabel Label_Mileage;
    public UILabel Label_Ticket_Tower;
    public UILabel Label_Ticket_FastMove;
    public UISprite Sprite_Bar_FastMove;
    public GameObject EF_FastMove_On;
    public UILabel Label_FastMove_Stage;
    public UILabel Label_Stage;
    public UISprite Sprite_Color_Frame_Now_Stage;
    public UILabel Label_Stage_Best;
    [HideInInspector]
    public int LV;
    [HideInInspector]
    public double EXP;
    [HideInInspector]
    public double GOLD;
    [HideInInspector]
    public int GEM;
    [HideInInspector]
    public int MILEAGE;
    [HideInInspector]
    public double SOULSTONE;
    [HideInInspector]
    public double RUBY;
    public int Ticket_Tower;
    public int Ticket_FastMove;
    [HideInInspector]
    public double[] Elemental_Stone = new double[6];
    [HideInInspector]
    public double[] Cristacl = new double[10];
    public int[] Ticket = new int[4];
    [HideInInspector]
    public float Stream_Time;
    [HideInInspector]
    public int NOW_STAGE;

    [HideInInspector]
    public int MAX_MERGEMON_NORMAL;
    [HideInInspector]
    public int MAX_MERGEMON_RARE;
    [HideInInspector]
    public int NOW_MERGEMON_NORMAL;
    [HideInInspector]
    public int NOW_MERGEMON_RARE;


    /// <summary>
    /// Fifty normal-monster slots; each index pairs with the position at the same index in
    /// Pos_MM_Normal.
    /// </summary>
    public int[] Index_MM_Normal = new int[50];
    public Vector3[] Pos_MM_Normal = new Vector3[50];
    /// <summary>
    /// Six rare-monster slots, where 0 means empty. Set_Egg_Bar_Start walks this array by its
    /// length and uses the same index into Sprite_Trainer_Egg, so that array must be at least as
    /// long.
    /// </summary>
    public int[] Index_MM_Rare = new int[6];
    public UILabel Label_Egg;
    public UISprite Bar_Egg_Make;
    public UISlider Bar_Egg;
    public UILabel Label_Normal_MM;
    public UILabel Label_Rare_MM;

   


    Ray ray;
    RaycastHit2D hit;
    GameObject Drag_Ob;

    [HideInInspector]
    public bool isClick;
    Vector2 clickCursor;
    Vector2 spawnPosition;

    [HideInInspector]
    public int Star_Selected_Rare_Mergemon;

    [HideInInspector]
    public int Rare_Selected_Rare_Mergemon;
    [HideInInspector]
    public int Elemental_Selected_Rare_Mergemon;
    /// <summary>
    /// Starts at 1, the same as the rune and book selection indexes.
    /// </summary>
    [HideInInspector]
    public int Index_Selected_Rare_Mergemon = 1;

    public int Selected_Runes_Index = 1;
    /// <summary>
    /// These six arrays run in parallel, one entry per rune slot 0–3, so the same index always
    /// means the same equipped rune.
    /// </summary>
    public int[] Equiped_Runes_index = new int[4];
    public int[] Equiped_Runes_img_type = new int[4];
    public int[] Equiped_Runes_img_numb = new int[4];
    public int[] Equiped_Runes_lv = new int[4];
    public int[] Equiped_Runes_star = new int[4];
    public bool[] Equiped_Runes_Lock = new bool[4];
    public int Selected_Runes_Lv;
    public int Selected_Runes_Star;
    public int Selected_Runes_Ab_Type;
    public int Selected_Runes_Type;
    public int Selected_Runes_Value_Now;
    public int Selected_Runes_Value_Next;
    public bool Selected_Runes_Locked;
    public bool Selected_Runes_Equiped_Locked;
    double Selected_Runes_Price_Upgrade;
    double Selected_Runes_Price_Sell;
    int Selected_Runes_Price_Unequip;
    public int Selected_Runes_Name_Int = 1;
    /// <summary>
    /// Private flag; only this class can change it.
    /// </summary>
    bool Ing_Upgrade_Rune;

    [HideInInspector]
    public bool UI_ACTIVE = true;

    [HideInInspector]
    public int isSelected_Tier = 1;


    /// <summary>
    /// Loads skill slots 1–5 and leaves index 0 of each six-element array unused. For each slot it
    /// copies the cooldown and effect value from DataBaseScript, then shows the slot's button only
    /// when the matching Skill_Bool flag in saved game data is true. It runs from Awake, so
    /// BTN_TRAINER_SKILL entries 1–5 must already be assigned in the Inspector.
    /// </summary>
    public void Set_Trainer_Skill_Data()
    {
        for (int t = 1; t < 6; t++)
        {
            Coldtime_Skill[t] = DataBaseScript.instance.Get_Trainer_Skill_Coldtime(t);
            Trainer_Skill_Val[t] = DataBaseScript.instance.Get_Trainer_Skill_Val(t);
            if (Singleton<DataManager>.Instance.gameData.Skill_Bool[t] == true)
                BTN_TRAINER_SKILL[t].SetActive(true);
            else
                BTN_TRAINER_SKILL[t].SetActive(false);
        }

    }
    /// <summary>
    /// Time counted toward each skill's cooldown; touse_skill compares it with Coldtime_Skill and
    /// sets it back to 0 when the skill fires.
    /// </summary>
    public float[] Coldtime_Skill_Stream = new float[6];
    /// <summary>
    /// Private cooldown lengths, filled only by Set_Trainer_Skill_Data.
    /// </summary>
    float[] Coldtime_Skill = new float[6];
    [HideInInspector]
    public float[] Trainer_Skill_Val = new float[6];
    public GameObject[] BTN_TRAINER_SKILL = new GameObject[6];
    public GameObject[] TRAINER_SKILL_ON = new GameObject[6];
    public UISprite[] Sprite_Bar_Trainer_Skill = new UISprite[6];
    public UISprite[] Sprite_Trainer_Skill_Icon = new UISprite[6];
    /// <summary>
    /// A skill fires only when its counter has reached its cooldown. For example, with a cooldown
    /// of 10 and a counter of 10.2 it fires and the counter drops to 0; with a counter of 9.9 the
    /// call does nothing. The index is not range-checked, so it must be 0–5 and in practice 1–5.
    /// </summary>
    public void touse_skill(int skill_index_)
    {
        if (Coldtime_Skill_Stream[skill_index_] >= Coldtime_Skill[skill_index_])
        {
            Coldtime_Skill_Stream[skill_index_] = 0;

            GameScript_Lobby_Battle.instance.Animator_Trainer.SetTrigger("attack");
            // The coroutine is started by name with one argument, so
            // StopCoroutine("Wait_Trainer_Skill") can cancel a pending shot.
            StartCoroutine("Wait_Trainer_Skill", skill_index_);

            UIEF_W_Script.instance.Make_UI_Effect(0);
            EffectManager.instance.AudioPlay_Skill(0);
        }
    }
    /// <summary>
    /// Waits 0.5 seconds after the attack trigger, then spawns the skill prefab for this index at
    /// the trainer's skill position, using this object's rotation. The value is passed by
    /// SendMessage with DontRequireReceiver, so a prefab without Set_Skill_Data gets no value and
    /// raises no error.
    /// </summary>
    IEnumerator Wait_Trainer_Skill(int sk_index_)
    {
        yield return new WaitForSeconds(0.5f);
        GameObject SKILL_OB_SHOT = Instantiate(ItemManager.instance.OB_TRAINER_SKILL[sk_index_], GameScript_Lobby_Battle.instance.Pos_Trainer_Skill.position, transform.rotation) as GameObject;
        SKILL_OB_SHOT.SendMessage("Set_Skill_Data", Trainer_Skill_Val[sk_index_], SendMessageOptions.DontRequireReceiver);
    }


    /// <summary>
    /// Redraws the six egg icons from Index_MM_Rare. Each icon is first enabled and its GameObject
    /// turned off and on again, which makes Unity run its OnDisable and OnEnable once more. An
    /// empty slot (0) then hides the icon; any other slot looks up the monster's element and names
    /// the sprite from it, so element 3 gives "Egg_3".
    /// </summary>
    public void Set_Egg_Bar_Start()
    {
        for (int i = 0; i < Index_MM_Rare.Length; i++)
        {
            Sprite_Trainer_Egg[i].enabled = true;
            Sprite_Trainer_Egg[i].gameObject.SetActive(false);
            Sprite_Trainer_Egg[i].gameObject.SetActive(true);
            int elemental_nu_ = 0;
            if (Index_MM_Rare[i] == 0)
            {
                Sprite_Trainer_Egg[i].enabled = false;
            }
            else
            {
                elemental_nu_ = (DataTableManager.Instance.refMergemon[Index_MM_Rare[i]].MM_ELEMENTAL);
                Sprite_Trainer_Egg[i].spriteName = "Egg_" + elemental_nu_;
            }
        }
    }


    /// <summary>
    /// Hides the egg icon for one slot; the slot must be 0–5, because there is no bounds check.
    /// </summary>
    public void Set_Egg_Bar_Death(int numb_)
    {
        Sprite_Trainer_Egg[numb_].enabled = false;
    }



public UISprite[] Sprite_Trainer_Egg = new UISprite[6];





    /// <summary>
    /// The instance is assigned before anything else, so other scripts' Start methods can use it.
    /// Set_Trainer_Skill_Data runs here, so the cooldowns are ready before the first frame.
    /// </summary>
    void Awake()
    {
        instance = this;
        UI_ACTIVE = true;
        State_Skin_T_Select_Numb = Singleton<DataManager>.Instance.gameData.Selected_Trainer;

        BGM_MANAGER.instance.SetBgm(1);

        Set_Trainer_Skill_Data();
        
    }
    void Start()
    {
        // Runs before the UI setup and the level checks below, so they see whatever values this
        // load leaves in fields such as LV.
        PlayerData_Load();

        BLACK_UI.SetActive(true);

        MonsterNumb = 0;

        // Both tab states are set before SetUI, so the first draw uses them.
        State_Mergemon_T_Top = 1;
        State_UI_QUEST_1_MIDDLE = 1;
        SetUI_Material();
        SetUI();
        SetUI_View_Stage_Text();


        Check_Lv_0_First();
        OB_LV_0_FINGER_STATE = 0;
        Check_Advanture();
        Check_Review();


    }


    /// <summary>
    /// Shows the review screen at most once per device. PlayerPrefs.GetInt returns 0 when the key
    /// is missing, so a new install qualifies once Max_Mode_Clear[2] is at least 2; the flag is
    /// then stored as 1 and the check never passes again.
    /// </summary>
    void Check_Review()
    {
        if (PlayerPrefs.GetInt("REVIEW") == 0)
        {
            if (Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[2] >= 2)
            {
                instance.State_All = 7;
                instance.SetUI();
                PlayerPrefs.SetInt("REVIEW", 1);
            }
        }
    }

    /// <summary>
    /// Picks the adventure sub-tab from the best clear of mode 0, in steps of ten: 27 gives tab 2,
    /// anything below 10 (negatives included) gives 0, and 40 or higher gives 4, because the last
    /// two branches both choose 4.
    /// </summary>
    void Check_Advanture()
    {

        int max_clear = Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[0];
        if (max_clear < 10)
        {
            State_UI_BATTLE_1_MIDDLE = 0;
        }
        else if (10 <= max_clear && max_clear < 20)
        {
            State_UI_BATTLE_1_MIDDLE = 1;
        }

        else if (20 <= max_clear && max_clear < 30)
        {
            State_UI_BATTLE_1_MIDDLE = 2;
        }
        else if (30 <= max_clear && max_clear < 40)
        {
            State_UI_BATTLE_1_MIDDLE = 3;
        }
        else if (40 <= max_clear && max_clear < 50)
        {
            State_UI_BATTLE_1_MIDDLE = 4;
        }
        else
        {
            State_UI_BATTLE_1_MIDDLE = 4;
        }
    }
    /// <summary>
    /// At level 0 it shows tutorial system message 0 once per Start.
    /// </summary>
    void Check_Lv_0_First()
    {
        if (LV == 0)
        {
            EffectManager.instance.SystemMessage_Tuto_View(0);
        }
    }
    /// <summary>
    /// Only at level 0 does OB_LV_0_FINGER_STATE decide which finger hint shows; at any other level
    /// both hints are hidden, whatever the state is.
    /// </summary>
    void Check_Lv_0_Finger()
    {
        if (LV == 0)
        {

            switch (OB_LV_0_FINGER_STATE)
            {
                case 0:
                    OB_LV_0_FINGER[0].SetActive(true);
                    OB_LV_0_FINGER[1].SetActive(false);
                    break;
                case 1:
                    OB_LV_0_FINGER[0].SetActive(false);
                    OB_LV_0_FINGER[1].SetActive(true);

                    break;
                case 2:
                    OB_LV_0_FINGER[0].SetActive(false);
                    OB_LV_0_FINGER[1].SetActive(false);
                    break;
            }

        }
        else
        {
            OB_LV_0_FINGER[0].SetActive(false);
            OB_LV_0_FINGER[1].SetActive(false);
        }
    }
}
