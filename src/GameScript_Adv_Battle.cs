/*
 * Runs one adventure-mode battle wave. SetWave_Setting reads the stage row for the game mode from
 * DataTableManager and rolls this wave's rewards (gold, ruby, rune, crystal, eggs and a taming
 * candidate). It then starts two coroutines that spawn the player's and the enemy's monsters one
 * at a time. Each spawn raises a side's out-count, and the Death_Player and Death_Enemy callbacks
 * raise its death count and call Check_Clear_Over, which ends the wave as a clear or a fail and
 * steps GameScript_Adv_RENVATEC's State_UI through a timed sequence. Every frame, Update redraws
 * the HP bars and skill gauges from the spawned player units' cached Player_Mergemon components.
 */
using UnityEngine;
using System.Collections;

public class GameScript_Adv_Battle : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts reach this battle through it only after this component
    /// has woken.
    /// </summary>
    public static GameScript_Adv_Battle instance;

    public  GameObject  Ob_Skin_Trainer;
    public  Animator    Animator_Trainer;

    public  UISprite   Sprite_Trainer_Skin;

    public  GameObject  FX_UI_BLACK_FADE;

    public  GameObject  FX_EMOTE;

    public  Transform   TAMING_POS;
    public  GameObject  TAMING_ENENYOB;

    public  GameObject  TAMING_ENENYOB_Black;

    public GameObject   T_Egg_Normal;
    public GameObject   T_Egg_Rare;

    public Transform    Pos_Trainer_Skill;


    public GameObject OB_BG_IMG;
    public GameObject OB_WEATHER_IMG;
    public GameObject OB_OBSTACLE_IMG;

    /// <summary>
    /// Set by SetWave_Setting and raised to at least 1; compared against Max_Tower in mode 4 to
    /// decide first-clear rewards.
    /// </summary>
    public  int  NowStage;
    /// <summary>
    /// Read from PlayerPrefs in mode 4 only, and used there as the index into Max_Tower.
    /// </summary>
    public  int  Difficult;
    /// <summary>
    /// Row index into the refAdv tables; always equals the clamped NowStage.
    /// </summary>
    private int Csv_Stage;

    public  Transform   Pos_P_MM;
    public  Transform   Pos_E_MM;
    public  Transform   Pos_E_MM_Tower;

    public GameObject OB_ENEMY_TRAINER;
    public Animator Animation_Enemy_Trainer;

	private float		Term_Make_Stream;


    // CONST
    private float Term_Make = 0.5f;

    // FEATURE
    public int LV_PLUS;

    /// <summary>
    /// LV_BOSS_MM, BOSS_INDEX, LV_MM and INDEX_MM are filled from the stage row by SetWave_Setting;
    /// a BOSS_INDEX of 0 means no boss is spawned.
    /// </summary>
    public int LV_BOSS_MM;
    public int BOSS_INDEX;
    public int LV_MM;
    public int BG;
    public int BG_WEATHER;
    public int BG_OBSTACLE;
    public int BG_BGM;
    /// <summary>
    /// Ten enemy monster indices, one per STAGE_M1..STAGE_M10 column; Wait_Make_Enemy_MM skips
    /// slots holding 0 without waiting.
    /// </summary>
    public int[] INDEX_MM = new int[10];

    /// <summary>
    /// Ruby and gold amounts after Get_Random_Drop has replaced the table's base values.
    /// </summary>
    public int GET_MAP_RUBY;
    public int GET_MAP_GOLD;

    public int GET_MAP_TAMING_INDEX;
    /// <summary>
    /// Stage taming chance, tested as GET_MAP_TAMING_PER &gt;= roll with a roll of 1..100; only
    /// mode 0 loads a nonzero value.
    /// </summary>
    public int GET_MAP_TAMING_PER;

    public int GET_MAP_RUNE_INDEX;
    /// <summary>
    /// One counter per egg type; DropItems_View uses each nonzero position as an index into
    /// ItemManager.Item_Eggs.
    /// </summary>
    public int[] GET_EGGS = new int[6];

    /// <summary>
    /// Bonus gold derived from GET_MAP_GOLD and the gold percent at the end of SetWave_Setting.
    /// </summary>
    public int GET_MAP_GOLD_PLUS;

    /// <summary>
    /// Percent bonus applied to drop chances as chance + chance * bonus / 100; for example, chance
    /// 20 with bonus 25 becomes 25.
    /// </summary>
    public float GET_MAP_ITEM_PLUS_PERSENT;    

    /// <summary>
    /// Crystal counts by tier; modes 0 to 2 can set GET_CRISTAL_3 to 1, while mode 4 zeroes all
    /// three and may load one from the row.
    /// </summary>
    public int GET_CRISTAL_3;
    public int GET_CRISTAL_4;
    public int GET_CRISTAL_5;

    /// <summary>
    /// Set to true when a rune roll succeeds in modes 1 or 2, together with the rune star, grade
    /// and index fields below.
    /// </summary>
    public bool Bool_Get_Rune = false;
    public int GET_RUNE_STAR;
    public int GET_RUNE_TYPE;
    public int GET_RUNE_PERSENT;
    public int GET_RUNE_STAR_MIN;
    public int GET_RUNE_STAR_MAX;
    public int GET_RUNE_GRADE= 1;
    /// <summary>
    /// Copy of the mode given to SetWave_Setting; it picks which enemy and boss spawner
    /// Wait_Make_Enemy_MM calls.
    /// </summary>
    int Game_Mode;

    // COUNTER
    [HideInInspector]    public int MAX_OUT_PLAYER;
    /// <summary>
    /// Count of player units spawned; each Make_Player_MM_RARE_By_Index call adds one.
    /// </summary>
    [HideInInspector]    public int NOW_DEATH_PLAYER;
    /// <summary>
    /// Count of enemy units spawned, bosses included; compared with NOW_DEATH_ENEMY to detect a
    /// clear.
    /// </summary>
    [HideInInspector]    public int MAX_OUT_ENEMY;
    [HideInInspector]    public int NOW_DEATH_ENEMY;

    /// <summary>
    /// Turned on only after every player unit has spawned; Check_Clear_Over and to_mm_skill do
    /// nothing while it is false.
    /// </summary>
    [HideInInspector]    public bool InBattle = false;
    /// <summary>
    /// Set once the enemy coroutine has spawned every unit and the boss, so a clear can't fire
    /// between spawns.
    /// </summary>
    bool Enemy_Spawn_End;

    // OB  [ DECK SETTING ]

    public GameObject[] INS_OB_IN_PLAYERMM;
    /// <summary>
    /// Player units indexed by their position in the rare index array; SetHP_Bars and
    /// Stream_Skill_Bar read the first six positions.
    /// </summary>
    public GameObject[] INS_OB_IN_PLAYERMM_RARE;
    /// <summary>
    /// Enemy units stored at the running counter INS_INT_OB_IN_ENEMYMM; the boss has its own field
    /// but still advances that counter.
    /// </summary>
    public GameObject[] INS_OB_IN_ENEMYMM;
    public GameObject INS_OB_IN_ENEMYMM_BOSS;

    /// <summary>
    /// Player_Mergemon components cached at spawn, parallel to INS_OB_IN_PLAYERMM_RARE, so
    /// per-frame UI reads skip GetComponent.
    /// </summary>
    public Player_Mergemon[] INS_OB_IN_PLAYERMM_RARE_Compo= new Player_Mergemon[6];


    private int INS_INT_OB_IN_PLAYERMM_RARE;
    /// <summary>
    /// Next free slot in INS_OB_IN_ENEMYMM; reset to 0 by SetWave_Setting.
    /// </summary>
    private int INS_INT_OB_IN_ENEMYMM;

    private int[] GETDATA_ARRAY_INDEX_NORMAL;

    /// <summary>
    /// Private copy of the caller's rare monster indices, handed to the player spawn coroutine.
    /// </summary>
    private int[] GETDATA_ARRAY_INDEX_RARE;

    // OB  [ UI ASIGN ]
    public UISlider Bar_Player;
    public UISlider Bar_Enemy;
    public UILabel Label_Player_Hp;
    public UILabel Label_Enemy_Hp;

    /// <summary>
    /// All four are set to 1 by SetWave_Setting; this class only reads them in SetHP_Bars, where a
    /// maximum of 0 would give a NaN or infinite bar value.
    /// </summary>
    public double Max_Hp_Player;
    public double Max_Hp_Enemy;
    public double Now_Hp_Player;
    public double Now_Hp_Enemy;


    // UI ASIGN OB
    public UILabel Label_Taming_MM_No;
    public UILabel Label_Taming_MM_Rare;
    public UISprite Sprite_Taming_MM_Img;
    /// <summary>
    /// Both frame sprites receive the same element colour in SetUI_Taming_MM_UI.
    /// </summary>
    public UISprite[] Sprite_Taming_MM_Frame= new UISprite[2];
    public UI2DSprite Sprite_Taming_MM_Frame_Glow;

    /// <summary>
    /// Per-slot HP and skill widgets for the six player slots, driven each frame by SetHP_Bars and
    /// Stream_Skill_Bar.
    /// </summary>
    public UISlider[] Bar_MM_RARE_Hp = new UISlider[6];
    public UILabel[] Label_MM_RARE_Hp = new UILabel[6];

    public GameObject[] OB_MM_RARE_SKILL = new GameObject[6];
    public UISlider[] Bar_MM_RARE_SKILL = new UISlider[6];
    public GameObject[] SKILL_ON_MM_RARE = new GameObject[6];
    /// <summary>
    /// Skill fill ratio per slot, and whether that slot's skill is ready (ratio of 1 or more),
    /// which to_mm_skill requires.
    /// </summary>
    private float[] Skill_MM_Rare_Float = new float[6];
    private bool[] Skill_MM_Rare_On = new bool[6];    


    // FUNCTION  [ START , TIME ]

    private void Awake()
    {
        instance = this;
        // Plays the trainer's walk animation for half a second when the battle scene wakes.
        StartCoroutine("Walk_Wait");
    }
    IEnumerator Walk_Wait()
    {
        Animator_Trainer.SetBool("walk",true);
        yield return new WaitForSeconds(0.5f);
        Animator_Trainer.SetBool("walk", false);
    }

    void Start()
    {
        // Applies the trainer skin saved in the game data.
        SetSkin(Singleton<DataManager>.Instance.gameData.Selected_Trainer);

        ////////////////////
        // 보스전 적 장착
        ////////////////////
        if (GameScript_Adv_RENVATEC.instance.GAME_MODE == 4)
        {
            // In mode 4 an enemy trainer is shown, and its skin is taken from the tower row's
            // STAGE_INDEX_B column.
            OB_ENEMY_TRAINER.SetActive(true);

            // GAME_NUMB serves as the row index into refAdv_4.
            int Stage_Tower_get = DataTableManager.Instance.refAdv_4[GameScript_Adv_RENVATEC.instance.GAME_NUMB].STAGE_INDEX_B;

            // DontRequireReceiver lets the call pass silently when no script on the object has
            // SetSkin.
            Animation_Enemy_Trainer.gameObject.SendMessage("SetSkin", Stage_Tower_get,SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // Other modes hide the enemy trainer, so its animator triggers only have visible
            // effect in mode 4.
            OB_ENEMY_TRAINER.SetActive(false);
        }      
    }

    /// <summary>
    /// Forwards the skin number to the trainer object and names the portrait sprite "c_" plus the
    /// number, so 3 becomes "c_3".
    /// </summary>
    public void SetSkin(int numb_)
    {
        Ob_Skin_Trainer.SendMessage("SetSkin",numb_,SendMessageOptions.DontRequireReceiver);
        Sprite_Trainer_Skin.spriteName = "c_" + numb_;
    }

    /// <summary>
    /// Called every frame from Update; redraws both side totals and the six per-slot bars.
    /// </summary>
    void SetHP_Bars()
    {
        // The fill is current over maximum HP, so 250 of 1000 shows 0.25.
        Bar_Player.value = (float)(Now_Hp_Player / Max_Hp_Player);
        Bar_Enemy.value = (float)(Now_Hp_Enemy / Max_Hp_Enemy);
        Label_Player_Hp.text = DataBaseScript.instance.Get_String_Number_Gold(Now_Hp_Player) + " / " + DataBaseScript.instance.Get_String_Number_Gold(Max_Hp_Player);
        Label_Enemy_Hp.text = DataBaseScript.instance.Get_String_Number_Gold(Now_Hp_Enemy) + " / " + DataBaseScript.instance.Get_String_Number_Gold(Max_Hp_Enemy);

        // Fixed at six slots, matching the widget arrays; INS_OB_IN_PLAYERMM_RARE must have at
        // least six entries.
        for(int i =0; i < 6; ++i)
        {
            // Unity's object test is false for empty or destroyed slots, which then show an empty
            // bar and "0 / 0".
            if (INS_OB_IN_PLAYERMM_RARE[i])
            {
                // The unit's X_SIZE is used directly as the bar fill.
                Bar_MM_RARE_Hp[i].value = INS_OB_IN_PLAYERMM_RARE_Compo[i].X_SIZE;                
                Label_MM_RARE_Hp[i].text = DataBaseScript.instance.Get_String_Number_Gold(INS_OB_IN_PLAYERMM_RARE_Compo[i].Hp) + " / " + DataBaseScript.instance.Get_String_Number_Gold(INS_OB_IN_PLAYERMM_RARE_Compo[i].Hp_Max);
            }
            else
            {
                Bar_MM_RARE_Hp[i].value = 0;
                Label_MM_RARE_Hp[i].text = "0 / 0";
            }
        }
    }



    /// <summary>
    /// Loads map, weather, obstacle and music columns from the table for the mode; any other mode
    /// skips the table and reapplies the previous values.
    /// </summary>
    public void SetMap(int mode_, int numb_)
    {
        switch(mode_)
        {
            case 0:

                BG = DataTableManager.Instance.refAdv_0[numb_].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refAdv_0[numb_].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refAdv_0[numb_].STAGE_OBSTACLE;
                BG_BGM = DataTableManager.Instance.refAdv_0[numb_].STAGE_BGM;

                break;

            case 1:

                BG = DataTableManager.Instance.refAdv_1[numb_].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refAdv_1[numb_].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refAdv_1[numb_].STAGE_OBSTACLE;
                BG_BGM = DataTableManager.Instance.refAdv_1[numb_].STAGE_BGM;
                break;

            case 2:

                BG = DataTableManager.Instance.refAdv_2[numb_].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refAdv_2[numb_].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refAdv_2[numb_].STAGE_OBSTACLE;
                BG_BGM = DataTableManager.Instance.refAdv_2[numb_].STAGE_BGM;
                break;
            case 4:

                BG = DataTableManager.Instance.refAdv_4[numb_].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refAdv_4[numb_].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refAdv_4[numb_].STAGE_OBSTACLE;
                BG_BGM = DataTableManager.Instance.refAdv_4[numb_].STAGE_BGM;
                break;
        }

        // Music changes before the background objects are updated.
        BGM_MANAGER.instance.SetBgm(BG_BGM);
        SetMap_Setting(BG,BG_WEATHER,BG_OBSTACLE);

    }

    /// <summary>
    /// Picks at most one taming candidate for this wave from three independent 1..100 rolls, tried
    /// in order: legend, stage, then normal. A branch passes when its chance is at least its roll,
    /// so a chance of 5 passes on rolls 1 to 5, which is 5 percent. The first branch that passes
    /// wins.
    /// </summary>
    void Check_Taming_Data()
    {
        int Rand_Per = UnityEngine.Random.Range(1, 101);
        int Rand_Per_02 = UnityEngine.Random.Range(1, 101);
        int Rand_Per_03 = UnityEngine.Random.Range(1, 101);

        // Cleared first so a candidate from an earlier wave can't carry over when no branch
        // passes.
        GameScript_Adv_RENVATEC.instance.Taming_Bool = false;

       // 1. 전설 함몬
       // 2. 스테이지별 함몬
       // 3.노말 함몬스터
		
        /////////////////
        // 전설 몬스터
        /////////////////
        if (DataBaseScript.instance.Persent_Legend_Taming_Finding() >= Rand_Per)
        {
            GameScript_Adv_RENVATEC.instance.Taming_Bool = true;
            // Legend candidate index comes from Get_Index_Draw_Mergemon with the argument 5.
            GameScript_Adv_RENVATEC.instance.Taming_Index = DataBaseScript.instance.Get_Index_Draw_Mergemon(5);
            GameScript_Adv_RENVATEC.instance.Taming_Catch_Persent = DataBaseScript.instance.Persent_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            GameScript_Adv_RENVATEC.instance.Taming_Gem_Price = DataBaseScript.instance.Get_Price_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            SetUI_Taming_MM_UI();
        } 
        /////////////////
        // 스테이지 몬스터
        /////////////////
        else if (GET_MAP_TAMING_PER >= Rand_Per_02)
        {
            GameScript_Adv_RENVATEC.instance.Taming_Bool = true;
            // Stage candidate is the fixed index from the stage row.
            GameScript_Adv_RENVATEC.instance.Taming_Index = GET_MAP_TAMING_INDEX;
            GameScript_Adv_RENVATEC.instance.Taming_Catch_Persent = DataBaseScript.instance.Persent_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            GameScript_Adv_RENVATEC.instance.Taming_Gem_Price =DataBaseScript.instance.Get_Price_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            SetUI_Taming_MM_UI();
        }
        /////////////////
        // 일반 몬스터
        /////////////////
        else if (DataBaseScript.instance.Persent_Normal_Taming_Finding() >= Rand_Per_03)
        {
            GameScript_Adv_RENVATEC.instance.Taming_Bool = true;
            // Normal candidate is a random index from 1 to 10, as the upper bound of Random.Range
            // for ints is excluded.
            GameScript_Adv_RENVATEC.instance.Taming_Index = UnityEngine.Random.Range(1, 11);
            GameScript_Adv_RENVATEC.instance.Taming_Catch_Persent = DataBaseScript.instance.Persent_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            GameScript_Adv_RENVATEC.instance.Taming_Gem_Price = DataBaseScript.instance.Get_Price_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            SetUI_Taming_MM_UI();
        }
        else
        {

        }

        // Free chances are reset to the maximum whether or not a candidate was found.
        GameScript_Adv_RENVATEC.instance.Taming_Free_Chance_Now = DataBaseScript.instance.Max_Taming_Egg();
        GameScript_Adv_RENVATEC.instance.Taming_Free_Chance_Max = GameScript_Adv_RENVATEC.instance.Taming_Free_Chance_Now;
    }

    /// <summary>
    /// Fills the taming preview from the chosen Taming_Index: number label, portrait, frame tints,
    /// and rarity name and colour.
    /// </summary>
    void SetUI_Taming_MM_UI()
    {

        // UI 
        int index_ = GameScript_Adv_RENVATEC.instance.Taming_Index;
        // The rarity comes from the refMergemon row of that index.
        int rare_ = DataTableManager.Instance.refMergemon[index_].MM_RARE;

        Color color_by_elemental = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);

        // Indices below 12 are tinted green instead of their element colour, so every
        // normal-branch candidate (1 to 10) shows green.
        if (GameScript_Adv_RENVATEC.instance.Taming_Index < 12)
        {
            color_by_elemental = Color.green;
        }

        // Index 7 shows as "NO.7" and uses sprite "mm_7".
        Label_Taming_MM_No.text = "NO." + GameScript_Adv_RENVATEC.instance.Taming_Index.ToString();
        Sprite_Taming_MM_Frame[0].color = color_by_elemental;
        Sprite_Taming_MM_Frame[1].color = color_by_elemental;
        Sprite_Taming_MM_Img.spriteName = "mm_" + GameScript_Adv_RENVATEC.instance.Taming_Index.ToString();
        Sprite_Taming_MM_Frame_Glow.color = color_by_elemental;
        Label_Taming_MM_Rare.text = "" + DataBaseScript.instance.Get_Name_Rare(rare_);
        Label_Taming_MM_Rare.color = DataBaseScript.instance.Get_Color_By_Star(rare_);
            
    }



    /// <summary>
    /// Prepares one wave: resets counters, loads the stage row for the mode, rolls or sets rewards,
    /// resets HP, and starts both spawn coroutines. It must run before the battle can begin, since
    /// InBattle is only turned on by the player spawn coroutine it starts.
    /// </summary>
    public void SetWave_Setting(int gamemode_,int stage_numb_, int[] getmonarray_rare_)
    {
        // Copied element by element so later changes to the caller's array don't alter what the
        // spawn coroutine reads.
        int[] Get_Rare_Clon_ = new int[getmonarray_rare_.Length];

        for(int i =0; i < Get_Rare_Clon_.Length; ++i)
        {
            Get_Rare_Clon_[i] = getmonarray_rare_[i];
        }

        NowStage = stage_numb_;

        Csv_Stage = NowStage;

        // -1 때문에 
        if (NowStage <= 0)
        {
            // Stages of 0 or below are read as row 1; stage_numb_ itself still goes unclamped to
            // Persent_Egg_Drop.
            NowStage = 1;
            Csv_Stage = NowStage;
        }

        // Counters and slot pointers are reset so a new wave starts from zero deaths and an empty
        // enemy list.
        MAX_OUT_PLAYER = 0;
        NOW_DEATH_PLAYER = 0;   
        MAX_OUT_ENEMY = 0;
        NOW_DEATH_ENEMY = 0;
        Enemy_Spawn_End = false;

        INS_INT_OB_IN_PLAYERMM_RARE = 0;
        INS_INT_OB_IN_ENEMYMM = 0;

        if(GETDATA_ARRAY_INDEX_RARE != null)
            GETDATA_ARRAY_INDEX_RARE = null;

        // The spawn coroutine later receives this copy, not the caller's array.
        GETDATA_ARRAY_INDEX_RARE = Get_Rare_Clon_;

        Game_Mode = gamemode_;


        // Read once per wave and used for every rune and crystal chance below.
        GET_MAP_ITEM_PLUS_PERSENT = DataBaseScript.instance.Total_Get_Item_Per();

        // Modes 0, 1 and 2 roll random rewards, mode 4 gives fixed tower rewards, and any other
        // mode leaves the previous wave's values in place.
        switch (gamemode_)
        {
            case 0:

                LV_BOSS_MM = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_LV_B;
                BOSS_INDEX = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_INDEX_B;
                // Regular monster level is the row's level plus LV_PLUS; the boss level is not
                // raised.
                LV_MM = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_LV + LV_PLUS;
                INDEX_MM[0] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M10;

                GET_MAP_RUBY = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_GETGOLD;

                GET_MAP_TAMING_INDEX = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_TAMING_INDEX;
                GET_MAP_TAMING_PER = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_TAMING_PER;

                // Base values are swapped for Get_Random_Drop results before the bonus-gold step
                // at the end of the method.
                GET_MAP_RUBY = DataBaseScript.instance.Get_Random_Drop(GET_MAP_RUBY);
                GET_MAP_GOLD = DataBaseScript.instance.Get_Random_Drop(GET_MAP_GOLD);

                // Only mode 0 calls this, so only mode 0 resets and rolls the taming state here.
                Check_Taming_Data();

                
                // CRISTAL 
                float Rand_For_Cri = UnityEngine.Random.Range(0, 100.0f);

                // The bonus scales the base chance by GET_MAP_ITEM_PLUS_PERSENT percent: a drop
                // chance of 10 with a bonus of 50 adds 5, so rolls in [0, 15] succeed.
                float Plus_Cri = (DataBaseScript.instance.Persent_Cristal_Drop() * GET_MAP_ITEM_PLUS_PERSENT) * 0.01f;

                if (DataBaseScript.instance.Persent_Cristal_Drop() + Plus_Cri >= Rand_For_Cri)
                    GET_CRISTAL_3 = 1;


                // EGGS
                for (int i = 0; i < GET_EGGS.Length; ++i)
                    GET_EGGS[i] = 0;

                // The egg chance gets no item bonus, and at most one egg slot is set per wave.
                float Rand_For_Eggs = UnityEngine.Random.Range(0, 100.0f);

                if (DataBaseScript.instance.Persent_Egg_Drop( gamemode_, stage_numb_) >= Rand_For_Eggs)
                {
                    int Egg_Only_NumbgIndex_ = DataBaseScript.instance.Get_Egg_Drop_Type();
                    // The returned type is used directly as an index and must be 0 to 5.
                    GET_EGGS[Egg_Only_NumbgIndex_] = 1;
                }

                break;

            case 1:

                LV_BOSS_MM = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_LV_B;
                BOSS_INDEX = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_INDEX_B;
                LV_MM = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_LV + LV_PLUS;
                INDEX_MM[0] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M10;

                GET_MAP_RUBY = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_GETGOLD;

                // Modes 1 and 2 have no stage taming chance.
                GET_MAP_TAMING_INDEX = 0;
                GET_MAP_TAMING_PER = 0;

                GET_RUNE_STAR_MIN = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_RUNE_MIN;
                GET_RUNE_STAR_MAX = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_RUNE_MAX;
                GET_RUNE_PERSENT = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_RUNE_PERSENT;
                // Rune type is 1, 2 or 3 here; mode 2 draws from 1 to 4.
                GET_RUNE_TYPE = UnityEngine.Random.Range(1, 4);

                GET_MAP_RUBY = DataBaseScript.instance.Get_Random_Drop(GET_MAP_RUBY);
                GET_MAP_GOLD = DataBaseScript.instance.Get_Random_Drop(GET_MAP_GOLD);


                // RUNES…

                float Rand_For_Rune_01 = UnityEngine.Random.Range(0, 100.0f);

                // Same bonus rule as crystals: the rune percent plus that percent times the item
                // bonus over 100.
                float Plus_Rune_01 = (GET_RUNE_PERSENT * GET_MAP_ITEM_PLUS_PERSENT) * 0.01f;

                if (GET_RUNE_PERSENT + Plus_Rune_01 >= Rand_For_Rune_01)
                {
                    Bool_Get_Rune = true;
                    // Star is drawn within the row's min and max, then the grade comes from the
                    // star, and the rune index from star, type and grade.
                    GET_RUNE_STAR = DataBaseScript.instance.Get_Rune_Star_By_min_max(GET_RUNE_STAR_MIN, GET_RUNE_STAR_MAX);
                    GET_RUNE_GRADE = DataBaseScript.instance.Get_Rune_Grade(GET_RUNE_STAR);
                    GET_MAP_RUNE_INDEX = DataBaseScript.instance.Get_Rune_Index_By_Star_Type_Grade(GET_RUNE_STAR, GET_RUNE_TYPE, GET_RUNE_GRADE);
                }


                // CRISTAL 
                float Rand_For_Cri_01 = UnityEngine.Random.Range(0, 100.0f);

                float Plus_Cri_01 = (DataBaseScript.instance.Persent_Cristal_Drop() * GET_MAP_ITEM_PLUS_PERSENT) * 0.01f;

                if (DataBaseScript.instance.Persent_Cristal_Drop() + Plus_Cri_01 >= Rand_For_Cri_01)
                    GET_CRISTAL_3 = 1;


                // EGGS
                for (int i = 0; i < GET_EGGS.Length; ++i)
                    GET_EGGS[i] = 0;

                float Rand_For_Eggs_01 = UnityEngine.Random.Range(0, 100.0f);

                if (DataBaseScript.instance.Persent_Egg_Drop(gamemode_, stage_numb_) >= Rand_For_Eggs_01)
                {
                    int Egg_Only_NumbgIndex_ = DataBaseScript.instance.Get_Egg_Drop_Type();
                    GET_EGGS[Egg_Only_NumbgIndex_] = 1;
                }

                break;

            case 2:

                // Same layout as mode 1, reading refAdv_2 and allowing a fourth rune type.
                LV_BOSS_MM = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_LV_B;
                BOSS_INDEX = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_INDEX_B;
                LV_MM = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_LV + LV_PLUS;
                INDEX_MM[0] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M10;

                GET_MAP_RUBY = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_GETGOLD;

                GET_MAP_TAMING_INDEX = 0;
                GET_MAP_TAMING_PER = 0;

                GET_RUNE_STAR_MIN = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_RUNE_MIN;
                GET_RUNE_STAR_MAX = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_RUNE_MAX;
                GET_RUNE_PERSENT = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_RUNE_PERSENT;
                GET_RUNE_TYPE = UnityEngine.Random.Range(1, 5);

                GET_MAP_RUBY = DataBaseScript.instance.Get_Random_Drop(GET_MAP_RUBY);
                GET_MAP_GOLD = DataBaseScript.instance.Get_Random_Drop(GET_MAP_GOLD);


                // RUNES…

                float Rand_For_Rune_02 = UnityEngine.Random.Range(0, 100.0f);

                float Plus_Rune_02 = (GET_RUNE_PERSENT * GET_MAP_ITEM_PLUS_PERSENT) * 0.01f;

                if (GET_RUNE_PERSENT + Plus_Rune_02 >= Rand_For_Rune_02)
                {
                    Bool_Get_Rune = true;
                    GET_RUNE_STAR = DataBaseScript.instance.Get_Rune_Star_By_min_max(GET_RUNE_STAR_MIN, GET_RUNE_STAR_MAX);
                    GET_RUNE_GRADE = DataBaseScript.instance.Get_Rune_Grade(GET_RUNE_STAR);
                    GET_MAP_RUNE_INDEX = DataBaseScript.instance.Get_Rune_Index_By_Star_Type_Grade(GET_RUNE_STAR, GET_RUNE_TYPE, GET_RUNE_GRADE);
                }



                // CRISTAL 
                float Rand_For_Cri_02 = UnityEngine.Random.Range(0, 100.0f);

                float Plus_Cri_02 = (DataBaseScript.instance.Persent_Cristal_Drop() * GET_MAP_ITEM_PLUS_PERSENT) * 0.01f;

                if (DataBaseScript.instance.Persent_Cristal_Drop() + Plus_Cri_02 >= Rand_For_Cri_02)
                    GET_CRISTAL_3 = 1;


                // EGGS
                for (int i = 0; i < GET_EGGS.Length; ++i)
                    GET_EGGS[i] = 0;

                float Rand_For_Eggs_02 = UnityEngine.Random.Range(0, 100.0f);

                if (DataBaseScript.instance.Persent_Egg_Drop(gamemode_, stage_numb_) >= Rand_For_Eggs_02)
                {
                    int Egg_Only_NumbgIndex_ = DataBaseScript.instance.Get_Egg_Drop_Type();
                    GET_EGGS[Egg_Only_NumbgIndex_] = 1;
                }

                break;
             

            case 4:
                {

                    // PlayerPrefs returns 0 when the key has never been saved, so a missing
                    // setting reads as difficulty 0.
                    Difficult = PlayerPrefs.GetInt("STAGE_DIFFICULT");

                    int Diff_Clea_Plus_ = 0;

                    LV_BOSS_MM = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_LV_B + Diff_Clea_Plus_;
                    // No boss spawns in tower mode, because the enemy coroutine only spawns one
                    // when BOSS_INDEX is nonzero.
                    BOSS_INDEX = 0;
                    LV_MM = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_LV + LV_PLUS + Diff_Clea_Plus_;
                    INDEX_MM[0] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M1;
                    INDEX_MM[1] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M2;
                    INDEX_MM[2] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M3;
                    INDEX_MM[3] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M4;
                    INDEX_MM[4] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M5;
                    INDEX_MM[5] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M6;
                    INDEX_MM[6] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M7;
                    INDEX_MM[7] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M8;
                    INDEX_MM[8] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M9;
                    INDEX_MM[9] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M10;

                    // Tower mode gives no ruby, rune or taming reward; gold is still randomised
                    // below.
                    GET_MAP_RUBY = 0;
                    GET_MAP_GOLD = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_GETGOLD;

                    GET_MAP_TAMING_INDEX = 0;
                    GET_MAP_TAMING_PER = 0;

                    GET_RUNE_STAR_MIN = 0;
                    GET_RUNE_STAR_MAX = 0;
                    GET_RUNE_PERSENT = 0;
                    GET_RUNE_TYPE = 0;

                    GET_MAP_RUBY = 0;
                    GET_MAP_GOLD = DataBaseScript.instance.Get_Random_Drop(GET_MAP_GOLD);

                    // Crystals and eggs start at zero and are granted only on a first clear, in
                    // the check below.
                    GET_CRISTAL_3 = 0;
                    GET_CRISTAL_4 = 0;
                    GET_CRISTAL_5 = 0;
                    // EGGS
                    for (int i = 0; i < GET_EGGS.Length; ++i)
                        GET_EGGS[i] = 0;


                    // Rewards are granted only above the best cleared floor for this difficulty:
                    // with Max_Tower of 12, stage 13 pays out and stage 12 does not.
                    if (Singleton<DataManager>.Instance.gameData.Max_Tower[Difficult] < NowStage)
                    {
                        // CRISTAL 

                        if (DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_INDEX == 3) {GET_CRISTAL_3 = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_NUMB;}
                        // STAGE_CRI_INDEX picks which crystal tier gets STAGE_CRI_NUMB; any other
                        // value grants none, and the egg below goes to slot STAGE_EGG_INDEX.
                        if (DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_INDEX == 4) {GET_CRISTAL_4 = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_NUMB;}
                        if (DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_INDEX == 5) { GET_CRISTAL_5 = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_NUMB; }


                        // EGGS

                        if (DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_EGG_NUMB > 0)
                            GET_EGGS[DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_EGG_INDEX] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_EGG_NUMB;
                    }
                }
                break;
        }

        // Bonus gold is the gold times the gold percent over 100, truncated: 200 gold at 15
        // percent gives 30.
        GET_MAP_GOLD_PLUS = (int)(GET_MAP_GOLD * DataBaseScript.instance.Total_Get_Gold_Per() * 0.01f);

 // ===============

        Max_Hp_Player = 1;
        // HP starts at 1 of 1 so the bars show full and never divide by zero before real values
        // arrive.
        Now_Hp_Player = 1;

        Now_Hp_Enemy = 1;
        Max_Hp_Enemy = 1;

        // Both coroutines are started by name and run side by side, so enemies may still be
        // spawning after InBattle turns on.
        StartCoroutine("Wait_Make_Player_MM_RARE", GETDATA_ARRAY_INDEX_RARE);
        StartCoroutine("Wait_Make_Enemy_MM", INDEX_MM);

    }

    /// <summary>
    /// Spawns the player's units in array order. A nonzero index spawns one unit and then waits 0.3
    /// seconds; a zero skips the slot with only a zero-length wait. For example, [5, 0, 7] spawns
    /// two units about 0.6 seconds apart in total.
    /// </summary>
    IEnumerator Wait_Make_Player_MM_RARE(int[] getdata_mon_index_)
    {
        int[] ARRAY_GET = getdata_mon_index_;
        INS_INT_OB_IN_PLAYERMM_RARE = 0;
        for (int i = 0; i < ARRAY_GET.Length; ++i)
        {
            float Wait_This_ = 0.5f;

            if (ARRAY_GET[i] != 0)
            {
                Animator_Trainer.SetTrigger("attack");
                Wait_This_ = 0.2f;
                int index_this_ = ARRAY_GET[i];
                // Depth is a random int from -4 to -1, which places units between y 1.3 and 2.2.
                int Rand_Depth_in = UnityEngine.Random.Range(-4, 0);
                Make_Player_MM_RARE_By_Index(index_this_, i, Rand_Depth_in);
                Wait_This_ = 0.3f;
            }
            else
            {
                Wait_This_ = 0;
            }
            yield return new WaitForSeconds(Wait_This_);
        }
        // Only now can Check_Clear_Over end the battle; deaths counted earlier are resolved on the
        // next death callback.
        InBattle = true;
        DataStreamManager.instance.InBattle = true;
    }

    /// <summary>
    /// egg_numb is the slot position, so the unit, its cached component and its UI widgets all
    /// share that index.
    /// </summary>
    public void Make_Player_MM_RARE_By_Index(int index_,int egg_numb,int  Rand_Depth_)
    {
        Vector3 Pos_Result01 = new Vector3(0,0,0);       
        
        // Y is 1 minus 0.3 times the depth, so a depth of -2 gives y 1.6; x is taken from
        // Pos_P_MM.
        float Pos_Y = 1 + ((0.3f * Rand_Depth_) * -1);
        float Pos_X = Pos_P_MM.position.x;

        Pos_Result01 = new Vector3(Pos_X, Pos_Y, 0);
          
        // The prefab is chosen by monster index from ItemManager.OB_PLAYER_MERGEMON.
        INS_OB_IN_PLAYERMM_RARE[egg_numb] = Instantiate(ItemManager.instance.OB_PLAYER_MERGEMON[index_], Pos_Result01, transform.rotation) as GameObject;
                
        // Depth, index and slot number are sent by message; objects without matching methods
        // ignore them.
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Depth", Rand_Depth_, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Egg_Numb",egg_numb, SendMessageOptions.DontRequireReceiver);

        // Cached so SetHP_Bars and Stream_Skill_Bar can read HP and skill values every frame.
        INS_OB_IN_PLAYERMM_RARE_Compo[egg_numb] = INS_OB_IN_PLAYERMM_RARE[egg_numb].GetComponent<Player_Mergemon>();


        // Spawn effect at the unit's position.
        Instantiate(EffectManager_Game.instance.Effect_1[2], Pos_Result01, transform.rotation);

		INS_INT_OB_IN_PLAYERMM_RARE += 1;

		// Each spawn raises the player total that Check_Clear_Over compares with NOW_DEATH_PLAYER.
		MAX_OUT_PLAYER += 1;

    }

   
         
    /// <summary>
    /// Spawns enemies in array order using the spawner for Game_Mode, then the boss if one is set,
    /// and finally marks spawning done. Zero entries are skipped with no delay, and each spawn is
    /// followed by a 0.3-second wait.
    /// </summary>
    IEnumerator Wait_Make_Enemy_MM(int[] getdata_mon_index_)
    {
        int[] ARRAY_GET = getdata_mon_index_;

        
        for (int i = 0; i < ARRAY_GET.Length; ++i)
        {
            float Wait_This_ = 0.5f;

            if(ARRAY_GET[i] != 0)
            {
                Wait_This_ = 0.1f;
                int index_this_ = ARRAY_GET[i];

                if (Game_Mode == 0)
                {
                    Make_Enemy_MM_By_Index(index_this_);
                }
                else if (Game_Mode == 1)
                {
                    Make_Enemy_MM_By_Index_Golem(index_this_);
                }
                else if (Game_Mode == 2) {
                    Make_Enemy_MM_By_Index_Ancient(index_this_);
                }
                else if (Game_Mode == 4)
                {
                    // In tower mode the enemy trainer plays its attack animation for each spawn.
                    Animation_Enemy_Trainer.SetTrigger("attack");
                    Make_Enemy_MM_By_Index_Tower(index_this_);
                }
                Wait_This_ = 0.3f;
            }
            else
            {
                Wait_This_ = 0;
            }

            yield return new WaitForSeconds(Wait_This_);
        }

        // In mode 4 BOSS_INDEX is 0, so that branch is never reached.
        if (BOSS_INDEX != 0)
        {
            if (Game_Mode == 0)
            {
                Make_Enemy_MM_By_Index_Boss(BOSS_INDEX);
            }
            else if (Game_Mode == 1)
            {
                Make_Enemy_MM_By_Index_Boss_Golem(BOSS_INDEX);
            }
            else if (Game_Mode == 2) {
                Make_Enemy_MM_By_Index_Boss_Ancient(BOSS_INDEX);
            }
            else if (Game_Mode == 4)
            {
            }

        }
        
        // If every enemy has already died by the end of spawning, the check runs now; otherwise
        // the next Death_Enemy call triggers it.
        Enemy_Spawn_End = true;
        if (NOW_DEATH_ENEMY >= MAX_OUT_ENEMY)
        {
            Check_Clear_Over();
        }
    }

    /// <summary>
    /// Regular enemy spawn used in mode 0, at a random depth from -5 to 0 (y 1.0 to 2.5) on
    /// Pos_E_MM's x.
    /// </summary>
    public void Make_Enemy_MM_By_Index(int index_)
    {
        Vector3 Pos_Result01 = new Vector3(0, 0, 0);

        int Rand_Depth_in = UnityEngine.Random.Range(-5, 1);

        float Pos_Y = 1 + ((0.3f * Rand_Depth_in) * -1);
        float Pos_X = Pos_E_MM.position.x;

        Pos_Result01 = new Vector3(Pos_X,Pos_Y, 0);

        // The new enemy is stored at the current counter slot, which must be within
        // INS_OB_IN_ENEMYMM's length.
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_ENEMY_MERGEMON[index_], Pos_Result01, transform.rotation) as GameObject;

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", Rand_Depth_in, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);

        INS_INT_OB_IN_ENEMYMM += 1;

        MAX_OUT_ENEMY += 1;
        
    }
    /// <summary>
    /// Mode 0 boss spawn at a fixed depth of -2, which gives y 1.6.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Boss(int index_)
    {
        Vector3 Pos_Result01 = new Vector3(0, 0, 0);

        int Rand_Depth_in = -2;

        float Pos_Y = 1 + ((0.3f * Rand_Depth_in) * -1);
        float Pos_X = Pos_E_MM.position.x;

        Pos_Result01 = new Vector3(Pos_X, Pos_Y, 0);

        INS_OB_IN_ENEMYMM_BOSS = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_MERGEMON[index_], Pos_Result01, transform.rotation) as GameObject;

        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Depth", Rand_Depth_in, SendMessageOptions.DontRequireReceiver);
        // Bosses receive Set_Index_Boss instead of Set_Index.
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);

        // The boss counts toward MAX_OUT_ENEMY, so it must die for a clear.
        INS_INT_OB_IN_ENEMYMM += 1;

        MAX_OUT_ENEMY += 1;
    }

    /// <summary>
    /// Tower enemies use the boss prefab list at half scale, placed on Pos_E_MM_Tower's x with a
    /// spawn effect.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Tower(int index_)
    {
        Vector3 Pos_Result01 = new Vector3(0, 0, 0);

        int Rand_Depth_in = UnityEngine.Random.Range(-5, 1);

        float Pos_Y = 1 + ((0.3f * Rand_Depth_in) * -1);
        float Pos_X = Pos_E_MM_Tower.position.x;

        Pos_Result01 = new Vector3(Pos_X, Pos_Y, 0);

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_MERGEMON[index_], Pos_Result01, transform.rotation) as GameObject;

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", Rand_Depth_in, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        Instantiate(EffectManager_Game.instance.Effect_1[2], Pos_Result01, transform.rotation);

        INS_INT_OB_IN_ENEMYMM += 1;

        MAX_OUT_ENEMY += 1;
    }

    /// <summary>
    /// Mode 1 regular enemy, taken from the small golem prefab list.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Golem(int index_)
    {
        Vector3 Pos_Result01 = new Vector3(0, 0, 0);
        
        int Rand_Depth_in = UnityEngine.Random.Range(-5, 1);

        float Pos_Y = 1 + ((0.3f * Rand_Depth_in) * -1);
        float Pos_X = Pos_E_MM.position.x;

        Pos_Result01 = new Vector3(Pos_X, Pos_Y, 0);

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_GOLEM_Small[index_], Pos_Result01, transform.rotation) as GameObject;

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", Rand_Depth_in, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);

        INS_INT_OB_IN_ENEMYMM += 1;

        MAX_OUT_ENEMY += 1;
    }

    /// <summary>
    /// Mode 1 boss at a fixed depth of -6, which gives y 2.8.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Boss_Golem(int index_)
    {
        Vector3 Pos_Result01 = new Vector3(0, 0, 0);     
        int Rand_Depth_in = -6;

        float Pos_Y = 1 + ((0.3f * Rand_Depth_in) * -1);
        float Pos_X = Pos_E_MM.position.x;

        Pos_Result01 = new Vector3(Pos_X, Pos_Y, 0);

        INS_OB_IN_ENEMYMM_BOSS = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_GOLEM[index_], Pos_Result01, transform.rotation) as GameObject;

        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Depth", Rand_Depth_in, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);

        INS_INT_OB_IN_ENEMYMM += 1;

        MAX_OUT_ENEMY += 1;
    }

    /// <summary>
    /// Mode 2 regular enemy, taken from the small ancient prefab list.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Ancient(int index_)
    {
        Vector3 Pos_Result01 = new Vector3(0, 0, 0);

        int Rand_Depth_in = UnityEngine.Random.Range(-5, 1);

        float Pos_Y = 1 + ((0.3f * Rand_Depth_in) * -1);
        float Pos_X = Pos_E_MM.position.x;

        Pos_Result01 = new Vector3(Pos_X, Pos_Y, 0);

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_ANCIENT_Small[index_], Pos_Result01, transform.rotation) as GameObject;

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", Rand_Depth_in, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);

        INS_INT_OB_IN_ENEMYMM += 1;

        MAX_OUT_ENEMY += 1;
    }

    /// <summary>
    /// Mode 2 boss, also at depth -6.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Boss_Ancient(int index_)
    {
        Vector3 Pos_Result01 = new Vector3(0, 0, 0);
        int Rand_Depth_in = -6;

        float Pos_Y = 1 + ((0.3f * Rand_Depth_in) * -1);
        float Pos_X = Pos_E_MM.position.x;

        Pos_Result01 = new Vector3(Pos_X, Pos_Y, 0);

        INS_OB_IN_ENEMYMM_BOSS = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_ANCIENT[index_], Pos_Result01, transform.rotation) as GameObject;

        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Depth", Rand_Depth_in, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);

        INS_INT_OB_IN_ENEMYMM += 1;

        MAX_OUT_ENEMY += 1;
    }

    /// <summary>
    /// Sends each number by message to its display object's SetOb.
    /// </summary>
    void SetMap_Setting(int bg_numb_, int bg_weather_, int bg_obstacle_)
    {
        OB_BG_IMG.SendMessage("SetOb", bg_numb_,SendMessageOptions.DontRequireReceiver);
        OB_WEATHER_IMG.SendMessage("SetOb", bg_weather_, SendMessageOptions.DontRequireReceiver);
        OB_OBSTACLE_IMG.SendMessage("SetOb", bg_obstacle_, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Spawns one egg prefab at the enemy side for each nonzero egg slot, whatever the count in
    /// that slot.
    /// </summary>
    void DropItems_View()
    {
        for(int i = 0; i < 6; ++i)
        {
            if(GET_EGGS[i] > 0)
            {
                Instantiate(ItemManager.instance.Item_Eggs[i], Pos_E_MM.transform.position, transform.rotation);
            }
        }

    }

    /// <summary>
    /// Resolves the battle while InBattle is on. The clear test runs first and needs every spawned
    /// enemy dead and spawning finished. The fail test then runs only if the battle is still on, so
    /// a clear wins when both would hold.
    /// </summary>
    void Check_Clear_Over()
    {
        if(InBattle)
        {
            if (NOW_DEATH_ENEMY >= MAX_OUT_ENEMY && Enemy_Spawn_End)
            {
                // Game-wide clear counter, raised once per cleared wave.
                Singleton<DataManager>.Instance.gameData.Infor_Clear_Number++;

                Debug.Log("CLEAR");
                InBattle = false;
                DataStreamManager.instance.InBattle = false;
                // State 6 is set at once; the coroutine later moves the state on.
                GameScript_Adv_RENVATEC.instance.State_UI = 6;
                StartCoroutine("Wait_Clear_Go_Forward");               
                DropItems_View();
                if (Game_Mode == 4)
                {
                    Animation_Enemy_Trainer.SetTrigger("death");
                }
            }
            else
            {
            }

            // Fail requires every spawned player unit to be dead.
            if (InBattle && NOW_DEATH_PLAYER >= MAX_OUT_PLAYER)
            {
                Debug.Log("FAIL");
                InBattle = false;
                DataStreamManager.instance.InBattle = false;
                GameScript_Adv_RENVATEC.instance.State_UI = 5;
                StartCoroutine("Wait_Fail_Go_Back");
                Animator_Trainer.SetTrigger("death");

            }
            else
            {
                
            }
        }        
    }

    /// <summary>
    /// Clear sequence of about six seconds. After 1 s, with a taming candidate, it fades, sets
    /// state 7 and shows the dark candidate; after another 1 s it removes all units. After 2 s it
    /// sets state 7 and, with a candidate, shows it with an emote. After a final 2 s the music
    /// stops and the state becomes 10 (with music 2) or, without a candidate, 9.
    /// </summary>
    IEnumerator Wait_Clear_Go_Forward()
    {
        yield return new WaitForSeconds(1.0f);

        if (GameScript_Adv_RENVATEC.instance.Taming_Bool)
        {
            Instantiate(FX_UI_BLACK_FADE);
            GameScript_Adv_RENVATEC.instance.State_UI = 7;
            GameScript_Adv_RENVATEC.instance.Make_Catchble_Mergemon_Black();            
        }
        yield return new WaitForSeconds(1.0f);

        if (GameScript_Adv_RENVATEC.instance.Taming_Bool)
        {
            Destory_All_Battle_Mergemon();
        }

        yield return new WaitForSeconds(2.0f);
        GameScript_Adv_RENVATEC.instance.State_UI = 7;
        
        if (GameScript_Adv_RENVATEC.instance.Taming_Bool)
        {
            Instantiate(FX_EMOTE, Animator_Trainer.gameObject.transform.position, transform.rotation);
            GameScript_Adv_RENVATEC.instance.Make_Catchble_Mergemon();

        }

        yield return new WaitForSeconds(2.0f);

		BGM_MANAGER.instance.Bgm_Off ();

        if (GameScript_Adv_RENVATEC.instance.Taming_Bool)
        {
            GameScript_Adv_RENVATEC.instance.State_UI = 10;
            BGM_MANAGER.instance.SetBgm(2);
        }
        else
        {
            GameScript_Adv_RENVATEC.instance.State_UI = 9;            
        }          
    }

    /// <summary>
    /// Fail sequence: after 3 seconds the music stops and the state becomes 8.
    /// </summary>
    IEnumerator Wait_Fail_Go_Back()
    {
        yield return new WaitForSeconds(3.0f);
		BGM_MANAGER.instance.Bgm_Off ();
        GameScript_Adv_RENVATEC.instance.State_UI = 8;
        
    }

    /// <summary>
    /// Asks every remaining unit on both sides, and the boss, to remove itself; these messages
    /// require a receiver, so Unity logs an error for an object lacking Destory_Stage_End.
    /// </summary>
    public void Destory_All_Battle_Mergemon()
    {        
        for(int i = 0; i < INS_OB_IN_PLAYERMM_RARE.Length; ++i)
        {
            if (INS_OB_IN_PLAYERMM_RARE[i])
            {
                INS_OB_IN_PLAYERMM_RARE[i].SendMessage("Destory_Stage_End");
            }
        }

        for (int i = 0; i < INS_OB_IN_PLAYERMM.Length; ++i)
        {
            if (INS_OB_IN_PLAYERMM[i])
            {
                INS_OB_IN_PLAYERMM[i].SendMessage("Destory_Stage_End");
            }
        }

        for (int i = 0; i < INS_OB_IN_ENEMYMM.Length; ++i)
        {
            if (INS_OB_IN_ENEMYMM[i])
            {
                INS_OB_IN_ENEMYMM[i].SendMessage("Destory_Stage_End");
            }
        }

        if (INS_OB_IN_ENEMYMM_BOSS)
        {
            INS_OB_IN_ENEMYMM_BOSS.SendMessage("Destory_Stage_End");
        }
    }

    /// <summary>
    /// Player death callback; the count rises before the check so the final death can end the
    /// battle.
    /// </summary>
    public void Death_Player()
    {
        NOW_DEATH_PLAYER += 1;
        Check_Clear_Over();

    }

    /// <summary>
    /// Passes the slot number to GameScript_Adv_RENVATEC's gray-screen handler.
    /// </summary>
    public void Death_Player_Index(int index_numb_)
    {
        GameScript_Adv_RENVATEC.instance.togray_screen_Monster(index_numb_);
    }

    /// <summary>
    /// The check runs before the kill statistic is raised, so that counter also rises after a
    /// clear.
    /// </summary>
    public void Death_Enemy()
    {
        NOW_DEATH_ENEMY += 1;
        Check_Clear_Over();

        Singleton<DataManager>.Instance.gameData.Infor_Kill_Monster++;
    }

    /// <summary>
    /// Triggers the skill of player slot numb_ (0 to 5) and shows a UI effect, but only during
    /// battle, for a live unit whose gauge is full.
    /// </summary>
    void to_mm_skill(int numb_)
    {
        // 조건 1 전투해야하고 2. 존재해야하고 3. skill on 상태 여야함

        if(InBattle)
        {
            if(INS_OB_IN_PLAYERMM_RARE[numb_])
            {
                if (Skill_MM_Rare_On[numb_] == true)
                {
                    INS_OB_IN_PLAYERMM_RARE[numb_].SendMessage("Use_Skill", SendMessageOptions.DontRequireReceiver);
                    UIEF_Battle_Script.instance.Make_UI_Effect(0);
                }
            }
        }
    }

    /// <summary>
    /// For each of the six slots, shows the skill gauge when a unit exists and sets it to
    /// SKILL_P_STREAM over SKILL_P_PERSENT: 30 of 60 shows 0.5, and at 1 or more the ready marker
    /// and flag turn on. Empty slots hide the gauge and clear the flag.
    /// </summary>
    void Stream_Skill_Bar()
    {        
        for(int i =0; i < 6; ++i)
        {            
            if(INS_OB_IN_PLAYERMM_RARE[i])
            {
                OB_MM_RARE_SKILL[i].SetActive(true);

                Skill_MM_Rare_Float[i] = INS_OB_IN_PLAYERMM_RARE_Compo[i].SKILL_P_STREAM / INS_OB_IN_PLAYERMM_RARE_Compo[i].SKILL_P_PERSENT;

                Bar_MM_RARE_SKILL[i].value = Skill_MM_Rare_Float[i];

                if (Skill_MM_Rare_Float[i] >= 1)
                {                   
                    SKILL_ON_MM_RARE[i].SetActive(true);
                    Skill_MM_Rare_On[i] = true;
                }
                else
                {
                    SKILL_ON_MM_RARE[i].SetActive(false);
                    Skill_MM_Rare_On[i] = false;
                }
            }
            else
            {                
                OB_MM_RARE_SKILL[i].SetActive(false);
                Skill_MM_Rare_On[i] = false;
            }
        }
    }

    /// <summary>
    /// Both UI refreshes run every frame, before and after the battle too.
    /// </summary>
    void Update()
    {
        SetHP_Bars();   
        Stream_Skill_Bar();
    }
}
