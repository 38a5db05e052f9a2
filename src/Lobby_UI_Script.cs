/*
 * Drives the lobby's notification dots and its level-based button locks. On Start it runs
 * Check_Red_Icon, which clears every flag and icon, reads saved game data, the currencies held by
 * GameScript_Lobby_RENVATEC.instance and table lookups on DataBaseScript.instance to decide which
 * actions can be taken now, then shows each icon whose flag was raised and passes on to
 * Quest_Script.instance.Check_Red_Icon. Check_Btn_Unlock locks every bottom-bar and tab button,
 * then unlocks each one whose threshold on Unlock_Lv_Manager.instance the player level has
 * reached. Both methods start from a full reset, so they can be called again after level, currency
 * or selection changes and their result depends only on the state at that moment. Each bool array
 * is paired with the GameObject array declared just above it, and the bool array's length decides
 * how many inspector entries are read.
 */
using UnityEngine;

using System.Runtime.CompilerServices;


public class Lobby_UI_Script : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the lobby UI without holding a reference; if several
    /// instances exist, the one whose Awake ran last is kept.
    /// </summary>
    public static Lobby_UI_Script instance;

    /// <summary>
    /// Bottom-bar buttons come in collider and lock-image pairs: Check_Btn_Unlock disables the
    /// collider and shows the lock image to lock a button, and reverses both to unlock it.
    /// </summary>
    public BoxCollider BTN_BOT_COLLIDER_MONSTER;
    public GameObject BTN_BOT_LOCKIMG_MONSTER;
    public BoxCollider BTN_BOT_COLLIDER_LAB;
    public GameObject BTN_BOT_LOCKIMG_LAB;
    public BoxCollider BTN_BOT_COLLIDER_TRAINER;
    public GameObject BTN_BOT_LOCKIMG_TRAINER;
    public BoxCollider BTN_BOT_COLLIDER_SHOP;
    public GameObject BTN_BOT_LOCKIMG_SHOP;
    public BoxCollider BTN_BOT_COLLIDER_BATTLE;
    public GameObject BTN_BOT_LOCKIMG_BATTLE;
    /// <summary>
    /// Has no lock image or collider pair; it is simply hidden until the player reaches LV_RETURN.
    /// </summary>
    public GameObject BTN_BOT_RETURN;

    /// <summary>
    /// Shown at the LV_RUSH threshold, in the same step that unlocks the rush tab.
    /// </summary>
    public GameObject BTN_SKILL_RUSH;

    /// <summary>
    /// Tab buttons inside the panels use the same collider and lock-image pairing as the bottom
    /// bar, each with its own unlock level.
    /// </summary>
    public BoxCollider BTN_TAP_COLLIDER_RUSH;
    public GameObject BTN_TAP_LOCKIMG_RUSH;
    public BoxCollider BTN_TAP_COLLIDER_RUNE;
    public GameObject BTN_TAP_LOCKIMG_RUNE;
    public BoxCollider BTN_TAP_COLLIDER_TRAINBOOK;
    public GameObject BTN_TAP_LOCKIMG_TRAINBOOK;
    public BoxCollider BTN_TAP_COLLIDER_SKILL;
    public GameObject BTN_TAP_LOCKIMG_SKILL;
    public BoxCollider BTN_TAP_COLLIDER_SHOP_ITEM;
    public GameObject BTN_TAP_LOCKIMG_SHOP_ITEM;
    public BoxCollider BTN_TAP_COLLIDER_SHOP_MONSTER;
    public GameObject BTN_TAP_LOCKIMG_SHOP_MONSTER;
    public BoxCollider BTN_TAP_COLLIDER_BATTLE_GOLEM;
    public GameObject BTN_TAP_LOCKIMG_BATTLE_GOLEM;
    public BoxCollider BTN_TAP_COLLIDER_BATTLE_DRAGON;
    public GameObject BTN_TAP_LOCKIMG_BATTLE_DRAGON;
    public BoxCollider BTN_TAP_COLLIDER_BATTLE_EVENT;
    public GameObject BTN_TAP_LOCKIMG_BATTLE_EVENT;
    public BoxCollider BTN_TAP_COLLIDER_BATTLE_TOWER;
    public GameObject BTN_TAP_LOCKIMG_BATTLE_TOWER;

    // Red_Icon 관련 모음.
    public GameObject RedIcon_Monster;
    /// <summary>
    /// Each bool field or array mirrors the icon declared just above it. Flags are raised during
    /// evaluation and copied onto the icons only at the end of Check_Red_Icon, so several
    /// independent checks can raise the same icon without clearing each other.
    /// </summary>
    bool Bool_RI_Monster;
    public GameObject[] RedIcon_Monster_Tap;
    /// <summary>
    /// Only index 1 (team level-up, evolution, rune upgrade and rune holdings) and index 5 (eggs
    /// and warehouse) are ever raised; the other entries stay false after the reset.
    /// </summary>
    bool[] Bool_RI_Monster_Tap = new bool[6];
    public GameObject[] RedIcon_Monster_Team;
    /// <summary>
    /// Indexed by team slot 0 to 5, matching the six entries of Index_MM_Rare read in the team
    /// loop.
    /// </summary>
    bool[] Bool_RI_Monster_Team = new bool[6];
    public GameObject[] RedIcon_Monster_Btn;
    /// <summary>
    /// Index 0 is raised by evolution, rune upgrade or rune holdings, and index 1 by an affordable
    /// level-up. The team-based raises apply only to the slot and mergemon that are currently
    /// selected.
    /// </summary>
    bool[] Bool_RI_Monster_Btn = new bool[2];
    public GameObject[] RedIcon_Monster_Upgrade_In;
    /// <summary>
    /// Index 0 marks an available evolution for the selected mergemon. Index 1 marks that at least
    /// one red_rune key holds a count above zero.
    /// </summary>
    bool[] Bool_RI_Monster_Upgrade_In = new bool[2];
    public GameObject[] RedIcon_Monster_Upgrade_Rune;
    /// <summary>
    /// Index k is raised when PlayerPrefs key red_rune_(k+1) holds a positive count, for k from 0
    /// to 3.
    /// </summary>
    bool[] Bool_RI_Monster_Upgrade_Rune = new bool[4];
    public GameObject[] RedIcon_Monster_Bag;
    /// <summary>
    /// Index 0 covers warehouse entries and index 1 covers held eggs.
    /// </summary>
    bool[] Bool_RI_Monster_Bag = new bool[2];
    public GameObject RedIcon_Lab;
    bool Bool_RI_Lab;
    public GameObject[] RedIcon_Lab_Tap;
    /// <summary>
    /// Index 0 is raised by lab upgrades and index 2 by skill upgrades; index 1 is never raised in
    /// this method.
    /// </summary>
    bool[] Bool_RI_Lab_Tap = new bool[3];
    public GameObject[] RedIcon_Lab_Production_Tap;
    /// <summary>
    /// Only index 2 is raised, by the same lab upgrade checks that raise Lab_Tap[0].
    /// </summary>
    bool[] Bool_RI_Lab_Production_Tap = new bool[3];
    public GameObject RedIcon_Trainer;
    bool Bool_RI_Trainer;
    public GameObject[] RedIcon_Trainer_Tap;
    bool[] Bool_RI_Trainer_Tap = new bool[4];
    public GameObject[] RedIcon_Trainer_Bot;
    /// <summary>
    /// Index k follows PlayerPrefs key red_trainer_(k+1), for k from 0 to 4.
    /// </summary>
    bool[] Bool_RI_Trainer_Bot = new bool[5];
    public GameObject RedIcon_Shop;
    bool Bool_RI_Shop;
    public GameObject[] RedIcon_Shop_Tap;
    /// <summary>
    /// Index 0 goes with the Shop_Tap_1 entries and index 1 with the Shop_Tap_2 entries.
    /// </summary>
    bool[] Bool_RI_Shop_Tap = new bool[3];
    public GameObject[] RedIcon_Shop_Tap_1;
    bool[] Bool_RI_Shop_Tap_1 = new bool[4];
    public GameObject[] RedIcon_Shop_Tap_2;
    bool[] Bool_RI_Shop_Tap_2 = new bool[4];
    public GameObject RedIcon_Advanture;
    bool Bool_RI_Advanture;
    public GameObject[] RedIcon_Advanture_Tap;
    /// <summary>
    /// One entry per ticket kind: indexes 0 to 3 follow Ticket[0] to Ticket[3], and index 4 follows
    /// Ticket_Tower.
    /// </summary>
    bool[] Bool_RI_Advanture_Tap = new bool[5];
    public GameObject RedIcon_Book;
    bool Bool_RI_Book;
    public GameObject[] RedIcon_Book_Tap;
    /// <summary>
    /// Index 0 is raised by unclaimed mergemon entries and index 1 by unclaimed skin entries.
    /// </summary>
    bool[] Bool_RI_Book_Tap = new bool[4];
    public GameObject[] RedIcon_Book_Tap_mergemon;
    /// <summary>
    /// Indexed by the MM_ELEMENTAL value from the mergemon table, so that value has to stay within
    /// 0 to 5.
    /// </summary>
    bool[] Bool_RI_Book_Tap_mergemon = new bool[6];
    public GameObject[] RedIcon_Book_Tap_skin;
    /// <summary>
    /// Indexed by S_STAR minus 1 from the skin table, so star values 1 to 5 map to entries 0 to 4.
    /// </summary>
    bool[] Bool_RI_Book_Tap_skin = new bool[5];

    /// <summary>
    /// Unity runs every Awake in the scene before any Start, so instance is assigned before other
    /// scripts' Start methods read it.
    /// </summary>
    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Builds both UI states once the scene is running. Check_Red_Icon reads instance fields of
    /// several other scripts, so those fields must already be assigned by the time this runs.
    /// </summary>
    void Start()
    {
        Check_Red_Icon();
        Check_Btn_Unlock();
    }

    /// <summary>
    /// Works in three phases: clear every flag and icon, evaluate game state and raise flags, then
    /// activate each icon whose flag is set. Because of the initial clear, an icon whose condition
    /// no longer holds goes dark on the next call. An icon array shorter than its bool array, or a
    /// referenced instance that is null, makes the method throw part way through.
    /// </summary>
    public void Check_Red_Icon ()
    {
        // Read once; every level gate below compares against this value.
        int _LevelUp = Singleton<DataManager>.Instance.gameData.playerLevel;

        // Reset phase: each flag is cleared and its icon hidden in the same step, so the
        // evaluation phase always starts from all-false.
        Bool_RI_Monster = false;
        RedIcon_Monster.SetActive(false);
        for (int i = 0; i < Bool_RI_Monster_Tap.Length; i++) {
            Bool_RI_Monster_Tap[i] = false;
            RedIcon_Monster_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Team.Length; i++) {
            Bool_RI_Monster_Team[i] = false;
            RedIcon_Monster_Team[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Btn.Length; i++) {
            Bool_RI_Monster_Btn[i] = false;
            RedIcon_Monster_Btn[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Upgrade_In.Length; i++) {
            Bool_RI_Monster_Upgrade_In[i] = false;
            RedIcon_Monster_Upgrade_In[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Bag.Length; i++) {
            Bool_RI_Monster_Bag[i] = false;
            RedIcon_Monster_Bag[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Upgrade_Rune.Length; i++) {
            Bool_RI_Monster_Upgrade_Rune[i] = false;
            RedIcon_Monster_Upgrade_Rune[i].SetActive(false);
        }
        Bool_RI_Lab = false;
        RedIcon_Lab.SetActive(false);
        for (int i = 0; i < Bool_RI_Lab_Tap.Length; i++) {
            Bool_RI_Lab_Tap[i] = false;
            RedIcon_Lab_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Lab_Production_Tap.Length; i++) {
            Bool_RI_Lab_Production_Tap[i] = false;
            RedIcon_Lab_Production_Tap[i].SetActive(false);
        }
        Bool_RI_Trainer = false;
        RedIcon_Trainer.SetActive(false);
        for (int i = 0; i < Bool_RI_Trainer_Tap.Length; i++) {
            Bool_RI_Trainer_Tap[i] = false;
            RedIcon_Trainer_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Trainer_Bot.Length; i++) {
            Bool_RI_Trainer_Bot[i] = false;
            RedIcon_Trainer_Bot[i].SetActive(false);
        }
        Bool_RI_Shop = false;
        RedIcon_Shop.SetActive(false);
        for (int i = 0; i < Bool_RI_Shop_Tap.Length; i++) {
            Bool_RI_Shop_Tap[i] = false;
            RedIcon_Shop_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Shop_Tap_1.Length; i++) {
            Bool_RI_Shop_Tap_1[i] = false;
            RedIcon_Shop_Tap_1[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Shop_Tap_2.Length; i++) {
            Bool_RI_Shop_Tap_2[i] = false;
            RedIcon_Shop_Tap_2[i].SetActive(false);
        }
        Bool_RI_Advanture = false;
        RedIcon_Advanture.SetActive(false);
        for (int i = 0; i < Bool_RI_Advanture_Tap.Length; i++) {
            Bool_RI_Advanture_Tap[i] = false;
            RedIcon_Advanture_Tap[i].SetActive(false);
        }
        Bool_RI_Book = false;
        RedIcon_Book.SetActive(false);
        for (int i = 0; i < Bool_RI_Book_Tap.Length; i++) {
            Bool_RI_Book_Tap[i] = false;
            RedIcon_Book_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Book_Tap_mergemon.Length; i++) {
            Bool_RI_Book_Tap_mergemon[i] = false;
            RedIcon_Book_Tap_mergemon[i].SetActive(false);
        }
        for (int i=0;i< Bool_RI_Book_Tap_skin.Length; i++) {
            Bool_RI_Book_Tap_skin[i] = false;
            RedIcon_Book_Tap_skin[i].SetActive(false);
        }

        // 팀 병력 체크하기.
        for (int i = 0; i < 6; i++) {
            int _Numb_Index = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i];
            if (_Numb_Index != 0) {
                int _lv_Mergemon = Singleton<DataManager>.Instance.gameData.MergeMon_Lv[_Numb_Index]; // 머지몬 레벨.
                int _Mergemon_Grade = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[_Numb_Index]; // 머지몬 성급.
                int _Elemental_Type = DataTableManager.Instance.refMergemon[_Numb_Index].MM_ELEMENTAL; // 원소 속성.
                // The level cap depends on grade, while the level-up price depends on current
                // level.
                int _Max_Lv_Mergemon = DataBaseScript.instance.MAX_Lv_Mergemon_Rare(_Mergemon_Grade);
                double _Price_Lvup_Mergemon = DataBaseScript.instance.Get_Price_Lvup_Mergemon_Rare(_lv_Mergemon);
                // 레벨업 체크.
                if (GameScript_Lobby_RENVATEC.instance.GOLD >= _Price_Lvup_Mergemon && _lv_Mergemon < _Max_Lv_Mergemon) {
                    Bool_RI_Monster = true;
                    Bool_RI_Monster_Tap[1] = true;
                    Bool_RI_Monster_Team[i] = true;
                    // 조합하기 버튼 슬롯 체크.
                    if ( i == GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Team &&
                        GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb == _Numb_Index ) {
                        Bool_RI_Monster_Btn[1] = true;
                    }
                }
                // 진화 가능한지 체크.
                double[] _Need_Price_Evolution = DataBaseScript.instance.Get_Need_Price_Evolution(_Mergemon_Grade);
                if ( Singleton<DataManager>.Instance.gameData.MergeMon_Have[_Numb_Index] >= _Need_Price_Evolution[0] &&
                    _Need_Price_Evolution[1] <= Singleton<DataManager>.Instance.gameData.SoulStone ) {                    
                    Bool_RI_Monster = true;
                    Bool_RI_Monster_Tap[1] = true; 
                    Bool_RI_Monster_Team[i] = true; 
                    // 진화창 슬롯 체크
                    if ( GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Team == i &&
                        GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb == _Numb_Index ) {
                        Bool_RI_Monster_Btn[0] = true;
                        Bool_RI_Monster_Upgrade_In[0] = true;
                    }
                }

                // 룬석 강화 가능한지 체크.
                int _lv_Rune = 0;
                double _Price_Upgrade_Mergemon = 0;
                bool _CheckStone = false;
                if (_Mergemon_Grade >= 1) {
                    _lv_Rune = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_1[_Numb_Index];
                    _Price_Upgrade_Mergemon = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(_lv_Rune);
                    if (GameScript_Lobby_RENVATEC.instance.Elemental_Stone[_Elemental_Type] >= _Price_Upgrade_Mergemon) {
                        _CheckStone = true;
                    }
                    _lv_Rune = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_2[_Numb_Index];
                    _Price_Upgrade_Mergemon = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(_lv_Rune);
                    if (GameScript_Lobby_RENVATEC.instance.Elemental_Stone[_Elemental_Type] >= _Price_Upgrade_Mergemon) {
                        _CheckStone = true;
                    }
                }
                if (_Mergemon_Grade >= 2) {
                    _lv_Rune = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_3[_Numb_Index];
                    _Price_Upgrade_Mergemon = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(_lv_Rune);
                    if (GameScript_Lobby_RENVATEC.instance.Elemental_Stone[_Elemental_Type] >= _Price_Upgrade_Mergemon) {
                        _CheckStone = true;
                    }
                }
                if (_Mergemon_Grade >= 3) {
                    _lv_Rune = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_4[_Numb_Index];
                    _Price_Upgrade_Mergemon = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(_lv_Rune);
                    if (GameScript_Lobby_RENVATEC.instance.Elemental_Stone[_Elemental_Type] >= _Price_Upgrade_Mergemon) {
                        _CheckStone = true;
                    }
                }
                if (_Mergemon_Grade >= 4) {
                    _lv_Rune = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_5[_Numb_Index];
                    _Price_Upgrade_Mergemon = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(_lv_Rune);
                    if (GameScript_Lobby_RENVATEC.instance.Elemental_Stone[_Elemental_Type] >= _Price_Upgrade_Mergemon) {
                        _CheckStone = true;
                    }
                }
                if (_Mergemon_Grade >= 5) {
                    _lv_Rune = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_6[_Numb_Index];
                    _Price_Upgrade_Mergemon = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(_lv_Rune);
                    if (GameScript_Lobby_RENVATEC.instance.Elemental_Stone[_Elemental_Type] >= _Price_Upgrade_Mergemon) {
                        _CheckStone = true;
                    }
                }
                // 체크 결과보고 RedIcon 챙겨주기.
                if (_CheckStone) {
                    Bool_RI_Monster = true;
                    Bool_RI_Monster_Tap[1] = true; 
                    Bool_RI_Monster_Team[i] = true; 
                    // 슬롯창 체크.
                    if (GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Team == i &&
                        GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb == _Numb_Index ) {
                        Bool_RI_Monster_Btn[0] = true;
                    }
                }
            }
        }
        // 룬석 뽑기(룬석 보유중이면) 체크.
        if ( PlayerPrefs.GetInt("red_rune_1") > 0 ) { 
            Bool_RI_Monster = true; 
            Bool_RI_Monster_Tap[1] = true; 
            Bool_RI_Monster_Upgrade_In[1] = true; 
            Bool_RI_Monster_Upgrade_Rune[0] = true; 
            Bool_RI_Monster_Btn[0] = true;
        }
        if ( PlayerPrefs.GetInt("red_rune_2") > 0 ) { 
            Bool_RI_Monster = true; 
            Bool_RI_Monster_Tap[1] = true; 
            Bool_RI_Monster_Upgrade_In[1] = true; 
            Bool_RI_Monster_Upgrade_Rune[1] = true; 
            Bool_RI_Monster_Btn[0] = true;
        }
        if ( PlayerPrefs.GetInt("red_rune_3") > 0 ) { 
            Bool_RI_Monster = true; 
            Bool_RI_Monster_Tap[1] = true; 
            Bool_RI_Monster_Upgrade_In[1] = true; 
            Bool_RI_Monster_Upgrade_Rune[2] = true; 
            Bool_RI_Monster_Btn[0] = true;
        }
        if ( PlayerPrefs.GetInt("red_rune_4") > 0 ) { 
            Bool_RI_Monster = true; 
            Bool_RI_Monster_Tap[1] = true; 
            Bool_RI_Monster_Upgrade_In[1] = true; 
            Bool_RI_Monster_Upgrade_Rune[3] = true; 
            Bool_RI_Monster_Btn[0] = true;
        }
        // 알 보유 체크.
        for (int i=0;i<=5;i++) {
            if (Singleton<DataManager>.Instance.gameData.Rare_Egg[i] > 0 ) {
                Bool_RI_Monster = true; 
                Bool_RI_Monster_Tap[5] = true; 
                Bool_RI_Monster_Bag[1] = true;
            }
        }
        // 조수 보유 체크.
        for (int i=11;i >= 1;i--) {
            if (Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[i] > 0 ) {
                if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[i]) {
                Bool_RI_Monster = true; 
                Bool_RI_Monster_Tap[5] = true; 
                Bool_RI_Monster_Bag[0] = true;
                }
            }
        }

        // 연구소 관련 계산.    // 가능한지만 체크하면 되기에 연산을 줄이기 위해 이렇게.
        double _boost = GameScript_Lobby_RENVATEC.instance.RUBY; 
        float[] _Cal_Value_1 = DataBaseScript.instance.Get_Data_Lab_Value(4, Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[4]);
        // Lab entry 4 is checked on its own, with no hatch prerequisite.
        if (Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[4] < (int)_Cal_Value_1[2] && _Cal_Value_1[1] <= _boost) {
            Bool_RI_Lab = true; Bool_RI_Lab_Tap[0] = true; Bool_RI_Lab_Production_Tap[2] = true;
        }
        // Entries 40 to 44, five in all, also need a prerequisite: Get_Data_Lab_Hatch returns a
        // lab index and the level that index must reach. Example: if it returns {4, 3}, entry i
        // lights up only when Lab_Upgrade_Lv[4] is at least 3, in addition to being affordable and
        // below its cap.
        for (int i = 40; i < 45; i++) {
            float[] _Cal_Value_2 = DataBaseScript.instance.Get_Data_Lab_Value(i, Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[i]);
            if (Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[i] < (int)_Cal_Value_2[2] && _Cal_Value_2[1] <= _boost) {
                // 부화기 해금 여부도 판단.
                int _Cal_boost_1 = DataBaseScript.instance.Get_Data_Lab_Hatch(i)[0]; // 해당 조건 인덱스.
                int _Cal_boost_2 = DataBaseScript.instance.Get_Data_Lab_Hatch(i)[1]; // 해당 조건 인덱스의 레벨.
                if ( Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[_Cal_boost_1] >= _Cal_boost_2 ) {
                    Bool_RI_Lab = true; Bool_RI_Lab_Tap[0] = true; Bool_RI_Lab_Production_Tap[2] = true;
                }
            }   
        }
        // 스킬 해금.
        if (_LevelUp >= Unlock_Lv_Manager.instance.LV_SKILL_TAP) {
            for (int i = 1; i < 6; i++) {
                int _Lv = Singleton<DataManager>.Instance.gameData.Skill_Lv[i];

                float[] _Skill_Value = DataBaseScript.instance.Get_Data_Trainer_Skill_Value(i, _Lv);

                // Elements 4 and 5 name a prerequisite skill and the level it needs. The skill
                // itself must also be below MAX_LV_SKILL.
                int _Index_Boost = (int)_Skill_Value[4];
                int _Index_Lv = (int)_Skill_Value[5];
                if (Singleton<DataManager>.Instance.gameData.Skill_Lv[_Index_Boost] >= _Index_Lv && _Lv < DataBaseScript.instance.MAX_LV_SKILL(i)) {
                    // Skill_Bool selects which price applies: element 3 when true, element 2 when
                    // false. Both are truncated to int before being compared with RUBY.
                    if (Singleton<DataManager>.Instance.gameData.Skill_Bool[i]) {
                        if (_boost >= (int)_Skill_Value[3]) {
                            Bool_RI_Lab = true;  Bool_RI_Lab_Tap[2] = true;
                        }
                    } else {
                        if (_boost >= (int)_Skill_Value[2]) {
                            Bool_RI_Lab = true;  Bool_RI_Lab_Tap[2] = true;
                        }
                    }
                }
            }
        }

        // 트레이너 관련 계산.
        if ( PlayerPrefs.GetInt("red_trainer_1") > 0 ) { Bool_RI_Trainer = true; Bool_RI_Trainer_Tap[0] = true; Bool_RI_Trainer_Bot[0] = true;}
        if ( PlayerPrefs.GetInt("red_trainer_2") > 0 ) { Bool_RI_Trainer = true; Bool_RI_Trainer_Tap[0] = true; Bool_RI_Trainer_Bot[1] = true;}
        if ( PlayerPrefs.GetInt("red_trainer_3") > 0 ) { Bool_RI_Trainer = true; Bool_RI_Trainer_Tap[0] = true; Bool_RI_Trainer_Bot[2] = true;}
        if ( PlayerPrefs.GetInt("red_trainer_4") > 0 ) { Bool_RI_Trainer = true; Bool_RI_Trainer_Tap[0] = true; Bool_RI_Trainer_Bot[3] = true;}
        if ( PlayerPrefs.GetInt("red_trainer_5") > 0 ) { Bool_RI_Trainer = true; Bool_RI_Trainer_Tap[0] = true; Bool_RI_Trainer_Bot[4] = true;}
          
        // 상점 관련 체크.
        if (_LevelUp >= Unlock_Lv_Manager.instance.LV_3_SHOP_BTN) {
            // A false BuffBool[0] raises tab 0 and Shop_Tap_1[3].
            if (!DataStreamManager.instance.BuffBool[0]) {
                Bool_RI_Shop = true;  Bool_RI_Shop_Tap[0] = true; Bool_RI_Shop_Tap_1[3] = true;
            }
            if (_LevelUp >= Unlock_Lv_Manager.instance.LV_SHOP_ITEM_TAP) {
                // A positive Gift[0] or a false BuffBool[2] raises the same three flags; either
                // one is enough.
                if ( Singleton<DataManager>.Instance.gameData.Gift[0] > 0 ) {
                    Bool_RI_Shop = true;  Bool_RI_Shop_Tap[1] = true; Bool_RI_Shop_Tap_2[0] = true;
                }
                if (!DataStreamManager.instance.BuffBool[2]) {
                    Bool_RI_Shop = true;  Bool_RI_Shop_Tap[1] = true; Bool_RI_Shop_Tap_2[0] = true;
                }
            }
            // Goal rewards are considered only when INAPP[7] is positive. Each of the five GOAL_LV
            // thresholds that the player has reached, and whose GOALPACK_END is still false,
            // raises Shop_Tap_1[1].
            if ( Singleton<DataManager>.Instance.gameData.INAPP[7] >  0 ) {
                for (int i = 0; i < 5; i++) {
                    if ( _LevelUp >= Shop_Script.instance.GOAL_LV[i] && !Singleton<DataManager>.Instance.gameData.GOALPACK_END[i] ) {
                        Bool_RI_Shop = true;  Bool_RI_Shop_Tap[0] = true; Bool_RI_Shop_Tap_1[1] = true;
                    }
                }
            }
        }
        // 모험 관련 체크.
        if ( GameScript_Lobby_RENVATEC.instance.Ticket[0] > 0 && _LevelUp >= Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN ) {
            Bool_RI_Advanture = true; Bool_RI_Advanture_Tap[0] = true;
        }
        if ( GameScript_Lobby_RENVATEC.instance.Ticket[1] > 0 && _LevelUp >= Unlock_Lv_Manager.instance.LV_BATTLE_2_TAP ) {
            Bool_RI_Advanture = true; Bool_RI_Advanture_Tap[1] = true;
        }
        if ( GameScript_Lobby_RENVATEC.instance.Ticket[2] > 0 && _LevelUp >= Unlock_Lv_Manager.instance.LV_BATTLE_3_TAP ) {
            Bool_RI_Advanture = true; Bool_RI_Advanture_Tap[2] = true;
        }
        if ( GameScript_Lobby_RENVATEC.instance.Ticket[3] > 0 && _LevelUp >= Unlock_Lv_Manager.instance.LV_BATTLE_4_TAP ) {
            Bool_RI_Advanture = true; Bool_RI_Advanture_Tap[3] = true;
        }
        if ( GameScript_Lobby_RENVATEC.instance.Ticket_Tower > 0 && _LevelUp >= Unlock_Lv_Manager.instance.LV_BATTLE_5_TOWER ) {
            Bool_RI_Advanture = true; Bool_RI_Advanture_Tap[4] = true;
        }
        // 도감 관련 체크.
        for (int i=1;i<DataBaseScript.instance.MAX_MERGEMON_INDEX+1;i++) {
            if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[i] && !Singleton<DataManager>.Instance.gameData.MergeMon_Book_Reward[i]) {
                Bool_RI_Book = true; Bool_RI_Book_Tap[0] = true; int _E_Index = DataTableManager.Instance.refMergemon[i].MM_ELEMENTAL; Bool_RI_Book_Tap_mergemon[_E_Index] = true;
            }
        }
        for (int i=1;i<DataBaseScript.instance.MAX_SKIN_INDEX+1;i++) {
            if (Singleton<DataManager>.Instance.gameData.Trainer_Bool[i] && !Singleton<DataManager>.Instance.gameData.Trainer_Book_Reward[i]) {
                // The skin's star value selects which of the five skin sub-icons to raise; S_STAR
                // of 1 maps to entry 0.
                Bool_RI_Book = true; Bool_RI_Book_Tap[1] = true; int _Index_Type = DataTableManager.Instance.refSkin[i].S_STAR - 1; Bool_RI_Book_Tap_skin[_Index_Type] = true;
            }
        }

        // 몬스터 버튼
        if (Bool_RI_Monster) {
            if (_LevelUp >= Unlock_Lv_Manager.instance.LV_0_MONSTER_BTN) { RedIcon_Monster.SetActive(true);}
            else { RedIcon_Monster.SetActive(false); }
        } else { RedIcon_Monster.SetActive(false); }
        // These fixed loop counts must match the bool array lengths set in the field declarations.
        for (int i = 0; i < 6; i++) {
            if (Bool_RI_Monster_Tap[i]) { RedIcon_Monster_Tap[i].SetActive(true);}
            else { RedIcon_Monster_Tap[i].SetActive(false); }
        }
        for (int i = 0; i < 6; i++) {
            if (Bool_RI_Monster_Team[i]) { RedIcon_Monster_Team[i].SetActive(true);}
            else { RedIcon_Monster_Team[i].SetActive(false); }
        }
        for (int i = 0; i < 2; i++) {
            if (Bool_RI_Monster_Btn[i]) { RedIcon_Monster_Btn[i].SetActive(true);}
            else { RedIcon_Monster_Btn[i].SetActive(false); }
        }
        for (int i = 0; i < 2; i++) {
            if (Bool_RI_Monster_Upgrade_In[i]) {RedIcon_Monster_Upgrade_In[i].SetActive(true);}
            else { RedIcon_Monster_Upgrade_In[i].SetActive(false); }
        }
        for (int i = 0; i < 2; i++) {
            if (Bool_RI_Monster_Bag[i]) {RedIcon_Monster_Bag[i].SetActive(true);}
            else { RedIcon_Monster_Bag[i].SetActive(false); }
        }
        for (int i = 0; i < 4; i++) {
            if (Bool_RI_Monster_Upgrade_Rune[i]) {RedIcon_Monster_Upgrade_Rune[i].SetActive(true);}
            else { RedIcon_Monster_Upgrade_Rune[i].SetActive(false); }
        }
        // 연구소 버튼
        if (Bool_RI_Lab) { 
            if (_LevelUp >= Unlock_Lv_Manager.instance.LV_1_LAB_BTN) {RedIcon_Lab.SetActive(true);}
            else {RedIcon_Lab.SetActive(false);}
        } else { RedIcon_Lab.SetActive(false); }
        for (int i = 0; i < Bool_RI_Lab_Tap.Length; i++) {
            if (Bool_RI_Lab_Tap[i]) {RedIcon_Lab_Tap[i].SetActive(true);}
            else {RedIcon_Lab_Tap[i].SetActive(false);}
        }
        for (int i = 0; i < Bool_RI_Lab_Production_Tap.Length; i++) {
            if (Bool_RI_Lab_Production_Tap[i]) {RedIcon_Lab_Production_Tap[i].SetActive(true);}
            else {RedIcon_Lab_Production_Tap[i].SetActive(false);}
        }
        // 트레이너 버튼. 
        if (Bool_RI_Trainer) { 
            if (_LevelUp >= Unlock_Lv_Manager.instance.LV_2_TRAINER_BTN) {RedIcon_Trainer.SetActive(true);}
            else {RedIcon_Trainer.SetActive(false);}
        } else {RedIcon_Trainer.SetActive(false);}
        for (int i = 0; i < Bool_RI_Trainer_Tap.Length; i++) {
            if (Bool_RI_Trainer_Tap[i]) {RedIcon_Trainer_Tap[i].SetActive(true);}
            else {RedIcon_Trainer_Tap[i].SetActive(false);}
        }
        for (int i = 0; i < Bool_RI_Trainer_Bot.Length; i++) {
            if (Bool_RI_Trainer_Bot[i]) {RedIcon_Trainer_Bot[i].SetActive(true);}
            else {RedIcon_Trainer_Bot[i].SetActive(false);}
        }
        // 상점 버튼
        if (Bool_RI_Shop) { 
            if (_LevelUp >= Unlock_Lv_Manager.instance.LV_3_SHOP_BTN) {RedIcon_Shop.SetActive(true);}
            else {RedIcon_Shop.SetActive(false);}
        } else {RedIcon_Shop.SetActive(false);}
        // The shop loops only switch icons on. The reset phase already switched every one of them
        // off, so the end result matches the other groups.
        for (int i = 0; i < Bool_RI_Shop_Tap.Length; i++) {
            if (Bool_RI_Shop_Tap[i]) {RedIcon_Shop_Tap[i].SetActive(true);}
        }
        for (int i = 0; i < Bool_RI_Shop_Tap_1.Length; i++) {
            if (Bool_RI_Shop_Tap_1[i]) {RedIcon_Shop_Tap_1[i].SetActive(true);}
        }
        for (int i = 0; i < Bool_RI_Shop_Tap_2.Length; i++) {
            if (Bool_RI_Shop_Tap_2[i]) {RedIcon_Shop_Tap_2[i].SetActive(true);}
        }
        // 모험 버튼.
        if (Bool_RI_Advanture) { RedIcon_Advanture.SetActive(true); }
        else {RedIcon_Advanture.SetActive(false);}
        for (int i = 0; i < Bool_RI_Advanture_Tap.Length; i++) {
            if (Bool_RI_Advanture_Tap[i]) {RedIcon_Advanture_Tap[i].SetActive(true);}
            else {RedIcon_Advanture_Tap[i].SetActive(false);}
        }
        // 도감 버튼.
        if (Bool_RI_Book) { RedIcon_Book.SetActive(true); }
        else {RedIcon_Book.SetActive(false);}
        // Only Book_Tap entries 0 to 2 are updated here; entry 3 keeps the hidden state set in the
        // reset phase.
        for (int i = 0; i < 3; i++) {
            if (Bool_RI_Book_Tap[i]) {RedIcon_Book_Tap[i].SetActive(true);}
            else {RedIcon_Book_Tap[i].SetActive(false);}
        }
        // As with the shop, these loops only switch icons on and rely on the earlier reset for the
        // off state.
        for (int i = 0; i < Bool_RI_Book_Tap_mergemon.Length; i++) {
            if (Bool_RI_Book_Tap_mergemon[i]) {RedIcon_Book_Tap_mergemon[i].SetActive(true);}
        }
        for (int i=0;i<Bool_RI_Book_Tap_skin.Length;i++) {
            if (Bool_RI_Book_Tap_skin[i]) {RedIcon_Book_Tap_skin[i].SetActive(true);}
        }
        // Quest icons are refreshed last, every time this method runs.
        Quest_Script.instance.Check_Red_Icon();

    }

    /// <summary>
    /// Locks all buttons first and then unlocks each one whose level threshold is met, so a repeat
    /// call after a level change rebuilds the whole state from scratch. A lock is shown by the lock
    /// image together with a disabled collider, which raycasts do not hit.
    /// </summary>
    public void Check_Btn_Unlock () 
    {
        int _playerLevel = Singleton<DataManager>.Instance.gameData.playerLevel;
        BTN_BOT_LOCKIMG_MONSTER.SetActive(true);    BTN_BOT_COLLIDER_MONSTER.enabled = false; 
        BTN_BOT_LOCKIMG_LAB.SetActive(true);        BTN_BOT_COLLIDER_LAB.enabled = false; 
        BTN_BOT_LOCKIMG_TRAINER.SetActive(true);    BTN_BOT_COLLIDER_TRAINER.enabled = false; 
        BTN_BOT_LOCKIMG_SHOP.SetActive(true);       BTN_BOT_COLLIDER_SHOP.enabled = false; 
        BTN_BOT_LOCKIMG_BATTLE.SetActive(true);     BTN_BOT_COLLIDER_BATTLE.enabled = false; 
        BTN_BOT_RETURN.SetActive(false); 
        
        // The rush skill button stays hidden until LV_RUSH; it unlocks together with the rush tab
        // below.
        BTN_SKILL_RUSH.SetActive(false); 

        BTN_TAP_LOCKIMG_RUSH.SetActive(true);       BTN_TAP_COLLIDER_RUSH.enabled = false; 
        BTN_TAP_LOCKIMG_RUNE.SetActive(true);       BTN_TAP_COLLIDER_RUNE.enabled = false; 
        BTN_TAP_LOCKIMG_TRAINBOOK.SetActive(true);  BTN_TAP_COLLIDER_TRAINBOOK.enabled = false; 
        BTN_TAP_LOCKIMG_SKILL.SetActive(true);      BTN_TAP_COLLIDER_SKILL.enabled = false; 
        BTN_TAP_LOCKIMG_SHOP_ITEM.SetActive(true);  BTN_TAP_COLLIDER_SHOP_ITEM.enabled = false; 
        BTN_TAP_LOCKIMG_SHOP_MONSTER.SetActive(true);   BTN_TAP_COLLIDER_SHOP_MONSTER.enabled = false; 
        BTN_TAP_LOCKIMG_BATTLE_GOLEM.SetActive(true);   BTN_TAP_COLLIDER_BATTLE_GOLEM.enabled = false; 
        BTN_TAP_LOCKIMG_BATTLE_DRAGON.SetActive(true);  BTN_TAP_COLLIDER_BATTLE_DRAGON.enabled = false; 
        BTN_TAP_LOCKIMG_BATTLE_EVENT.SetActive(true);   BTN_TAP_COLLIDER_BATTLE_EVENT.enabled = false; 
        BTN_TAP_LOCKIMG_BATTLE_TOWER.SetActive(true);   BTN_TAP_COLLIDER_BATTLE_TOWER.enabled = false; 

        // Each threshold compares the same player level independently, so the order of these
        // checks does not matter.
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_0_MONSTER_BTN) {
            BTN_BOT_LOCKIMG_MONSTER.SetActive(false);    BTN_BOT_COLLIDER_MONSTER.enabled = true; 
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_1_LAB_BTN) {
            BTN_BOT_LOCKIMG_LAB.SetActive(false);        BTN_BOT_COLLIDER_LAB.enabled = true; 
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_2_TRAINER_BTN) {
            BTN_BOT_LOCKIMG_TRAINER.SetActive(false);    BTN_BOT_COLLIDER_TRAINER.enabled = true; 
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_3_SHOP_BTN) {
            BTN_BOT_LOCKIMG_SHOP.SetActive(false);       BTN_BOT_COLLIDER_SHOP.enabled = true; 
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN) {
            BTN_BOT_LOCKIMG_BATTLE.SetActive(false);     BTN_BOT_COLLIDER_BATTLE.enabled = true; 
        }
        // The return button has no collider to toggle; only its visibility changes.
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_RETURN) {
            BTN_BOT_RETURN.SetActive(true);
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_RUSH) {
            BTN_SKILL_RUSH.SetActive(true);
            BTN_TAP_LOCKIMG_RUSH.SetActive(false);       BTN_TAP_COLLIDER_RUSH.enabled = true;
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_RUNE_TAP) {
            BTN_TAP_LOCKIMG_RUNE.SetActive(false);       BTN_TAP_COLLIDER_RUNE.enabled = true;
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_TRAININGBOOK_TAP) {
            BTN_TAP_LOCKIMG_TRAINBOOK.SetActive(false);  BTN_TAP_COLLIDER_TRAINBOOK.enabled = true;
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_SKILL_TAP) {
            BTN_TAP_LOCKIMG_SKILL.SetActive(false);      BTN_TAP_COLLIDER_SKILL.enabled = true;
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_SHOP_ITEM_TAP){
            BTN_TAP_LOCKIMG_SHOP_ITEM.SetActive(false);  BTN_TAP_COLLIDER_SHOP_ITEM.enabled = true;

        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_SHOP_MONSTER_TAP) {
            BTN_TAP_LOCKIMG_SHOP_MONSTER.SetActive(false);    BTN_TAP_COLLIDER_SHOP_MONSTER.enabled = true;
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_BATTLE_2_TAP) {
            BTN_TAP_LOCKIMG_BATTLE_GOLEM.SetActive(false);    BTN_TAP_COLLIDER_BATTLE_GOLEM.enabled = true;
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_BATTLE_3_TAP) {
            BTN_TAP_LOCKIMG_BATTLE_DRAGON.SetActive(false);    BTN_TAP_COLLIDER_BATTLE_DRAGON.enabled = true;
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_BATTLE_4_TAP) {
            BTN_TAP_LOCKIMG_BATTLE_EVENT.SetActive(false);    BTN_TAP_COLLIDER_BATTLE_EVENT.enabled = true;
        }
        if (_playerLevel >= Unlock_Lv_Manager.instance.LV_BATTLE_5_TOWER) {
            BTN_TAP_LOCKIMG_BATTLE_TOWER.SetActive(false);    BTN_TAP_COLLIDER_BATTLE_TOWER.enabled = true;
        }
    }


}
