/*
 * Runs one battle wave: SetWave_Setting maps a stage number onto a row of one of five stage
 * tables, spawns player and enemy monsters in timed coroutines, and counts spawns against deaths
 * to decide whether the wave is cleared or failed. Normal player monsters spawn first, then rare
 * ones, and only after that is InBattle switched on; enemies spawn in parallel, followed by an
 * optional boss. Death_Player and Death_Enemy bump counters and call Check_Clear_Over. A clear
 * moves on to the next stage and a fail drops back to the first stage of the current block of ten,
 * both through WaitGoStage, which destroys all monsters and calls SetWave_Setting again. Update
 * refreshes the HP bars and the six rare-slot skill bars every frame.
 */
using UnityEngine;
using System.Collections;

public class GameScript_Lobby_Battle : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Awake, so it points at the most recently awoken instance.
    /// </summary>
    public static GameScript_Lobby_Battle instance;

    public GameObject Ob_Skin_Trainer;
    public Animator Animator_Trainer;
    public Transform Pos_Trainer_Skill;
    public UISprite Sprite_Trainer_Skin;

    public Trainer_Move Trainer_Move_Script;
    public GameObject OB_BIRD;

    //BG
    public GameObject OB_BG_IMG;
    public GameObject OB_WEATHER_IMG;
    public GameObject OB_OBSTACLE_IMG;

    //Stage
    public int NowStage;
    /// <summary>
    /// Selects which of the five stage tables (refStage to refStage_5) SetWave_Setting reads; any
    /// value outside 1–5 leaves every stage-derived field unchanged. Awake overwrites it from saved
    /// game data.
    /// </summary>
    public int NowStage_Elemental = 1;
    /// <summary>
    /// Row index into the chosen stage table, kept in 1–100 by SetWave_Setting even when NowStage
    /// goes past 100.
    /// </summary>
    int Csv_Stage;
    float Term_Make = 0.5f;

    //Mergemon Posizition
    public Transform Pos_P_MM;
    public Transform Pos_E_MM;
    float Term_Make_Stream = 0;
    //data
    public int LV_PLUS;
    public int LV_BOSS_MM;
    public int BOSS_INDEX;

    public int LV_MM;
    /// <summary>
    /// Ten enemy indices copied from the stage row; a zero entry is an empty slot that
    /// Wait_Make_Enemy_MM skips.
    /// </summary>
    public int[] INDEX_MM = new int[10];
    public int BG;
    public int BG_WEATHER;
    public int BG_OBSTACLE;
    public int BG_BGM;

    //get
    public int GET_MAP_ITEM;
    public int GET_MAP_GOLD;
    public int GET_MAP_BONE;

    //Count
    [HideInInspector]
    public int MAX_OUT_PLAYER;
    [HideInInspector]
    public int NOW_DEATH_PLAYER;

    [HideInInspector]
    public int MAX_OUT_ENEMY;
    [HideInInspector]
    public int NOW_DEATH_ENEMY;

    //true
    [HideInInspector]
    public bool InBattle;
    /// <summary>
    /// Stays false until the enemy coroutine has spawned everything, boss included. Without it,
    /// killing the first enemy before the second spawns (deaths 1, spawned 1) would count as a
    /// clear.
    /// </summary>
    bool Enemy_Spawn_End;


    //make player
    public GameObject[] INS_OB_IN_PLAYERMM;
    public GameObject[] INS_OB_IN_PLAYERMM_RARE;
    /// <summary>
    /// Component cache parallel to INS_OB_IN_PLAYERMM_RARE, read every frame by Stream_Skill_Bar
    /// for skill charge.
    /// </summary>
    public Player_Mergemon[] INS_OB_IN_PLAYERMM_RARE_Compo = new Player_Mergemon[6];
    //RARE_SKILL
    public GameObject[] OB_MM_RARE_SKILL = new GameObject[6];
    public UISlider[] Bar_MM_RARE_SKILL = new UISlider[6];
    public GameObject[] SKILL_ON_MM_RARE = new GameObject[6];
    float[] Skill_MM_Rare_Float = new float[6];
    bool[] Skill_MM_Rare_On = new bool[6];



    //make enemy
    public GameObject[] INS_OB_IN_ENEMYMM;
    public GameObject INS_OB_IN_ENEMYMM_BOSS;
    /// <summary>
    /// Next free index in each packed spawn array, reset to zero at the start of each wave.
    /// </summary>
    int INS_INT_OB_IN_PLAYERMM;
    int INS_INT_OB_IN_PLAYERMM_RARE;
    int INS_INT_OB_IN_ENEMYMM;

    /// <summary>
    /// This wave's own copies of the player's normal and rare team index arrays, read by the spawn
    /// coroutines.
    /// </summary>
    int[] GETDATA_ARRAY_INDEX_NORMAL;
    int[] GETDATA_ARRAY_INDEX_RARE;

    public UISlider Bar_Player;
    public UISlider Bar_Enemy;
    public UILabel Label_Player_Hp;
    public UILabel Label_Enemy_Hp;

    /// <summary>
    /// SetWave_Setting resets all four to 1.0, so the bars start full. SetHP_Bars divides by the
    /// two maxima, so they must stay nonzero.
    /// </summary>
    public double Max_Hp_Player;
    public double Max_Hp_Enemy;
    public double Now_Hp_Player;
    public double Now_Hp_Enemy;


    /// <summary>
    /// Sets the singleton, then reads the saved element table choice and trainer skin before any
    /// Start runs.
    /// </summary>
    void Awake()
    {
        instance = this;
        NowStage_Elemental=Singleton<DataManager>.Instance.gameData.NOW_STAGE_ELEMENTAL;

        SetSkin(Singleton<DataManager>.Instance.gameData.Selected_Trainer);
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Forwards the skin number to the skin object (no error if nothing receives it) and builds the
    /// portrait sprite name, so skin 3 becomes "c_3".
    /// </summary>
    public void SetSkin(int numb_)
    {
        Ob_Skin_Trainer.SendMessage("SetSkin", numb_, SendMessageOptions.DontRequireReceiver);
        Sprite_Trainer_Skin.spriteName = "c_" + numb_;
    }

    /// <summary>
    /// Called every frame from Update; each side's bar is current over maximum HP, and the labels
    /// use the gold-number formatter.
    /// </summary>
    void SetHP_Bars()
    {
        Bar_Player.value = (float)(Now_Hp_Player / Max_Hp_Player);
        Bar_Enemy.value = (float)(Now_Hp_Enemy / Max_Hp_Enemy);       
        Label_Player_Hp.text = DataBaseScript.instance.Get_String_Number_Gold(Now_Hp_Player) + " / " + DataBaseScript.instance.Get_String_Number_Gold(Max_Hp_Player);
        Label_Enemy_Hp.text = DataBaseScript.instance.Get_String_Number_Gold(Now_Hp_Enemy) + " / " + DataBaseScript.instance.Get_String_Number_Gold(Max_Hp_Enemy);
    }

    //STAGE
    public void SetWave_Setting(int stage_numb_, int[] getmonarray_,int[] getmonarray_rare_)
    {
        // Every tenth stage shows the boss warning; stage 0 is excluded because 0 % 10 is also 0.
        if (stage_numb_ % 10 == 0 && stage_numb_ != 0)
        {
            EffectManager.instance.SystemMessage_BossWarning();
        }

        // The caller's arrays are copied element by element, so later edits to the team arrays do
        // not change the wave already running.
        int[] ArrayIndex;
        ArrayIndex = new int[getmonarray_.Length];

        int[] ArrayIndex_Rare;
        ArrayIndex_Rare = new int[getmonarray_rare_.Length];
        for (int i = 0; i < ArrayIndex.Length; i++)
        {
            ArrayIndex[i] = getmonarray_[i];
        }

        for (int i = 0; i < ArrayIndex_Rare.Length; i++)
        {
            ArrayIndex_Rare[i] = getmonarray_rare_[i];
        }

        LV_PLUS = 0;

        NowStage = stage_numb_;
            Csv_Stage = NowStage;
        // Stage numbers of zero or below are clamped to 1.
        if (NowStage<=0)
        {
            NowStage = 1;
            Csv_Stage = NowStage;
        }

        // Stages past 100 reuse rows 1–100 and add a level bonus. For example, 250 gives row 50
        // and 2 × 300 = 600, and 101 gives row 1 and +300. Exact hundreds map to row 100 of the
        // previous hundred, so 200 gives row 100 and 1 × 300 = 300.
        if (NowStage > 100)
        {
            if (NowStage % 100 == 0)
            {
                Csv_Stage = 100;
                LV_PLUS = ((NowStage / 100) - 1) * 300;
            }
            else
            {
                Csv_Stage = NowStage % 100;
                LV_PLUS = (NowStage / 100) * 300;
            }
        }
        
        // Publishes the resolved stage number to the lobby controller before its UI is refreshed
        // below.
        GameScript_Lobby_RENVATEC.instance.NOW_STAGE= NowStage;

        // Counters and the spawn-finished flag are cleared here so a re-entered wave cannot
        // inherit results from the last one.
        MAX_OUT_PLAYER = 0;
        NOW_DEATH_PLAYER = 0;

        MAX_OUT_ENEMY = 0;
        NOW_DEATH_ENEMY = 0;
        Enemy_Spawn_End = false;

        INS_INT_OB_IN_PLAYERMM = 0;
        INS_INT_OB_IN_PLAYERMM_RARE = 0;
        INS_INT_OB_IN_ENEMYMM = 0;

        GETDATA_ARRAY_INDEX_NORMAL = null;
        GETDATA_ARRAY_INDEX_RARE = null;

        GETDATA_ARRAY_INDEX_NORMAL = ArrayIndex;
        GETDATA_ARRAY_INDEX_RARE = ArrayIndex_Rare;

        // Each case reads the same fields, only from a different table chosen by
        // NowStage_Elemental.
        switch (NowStage_Elemental)
        {
            // Reads the row for Csv_Stage: boss level and index, common monster level, ten enemy
            // indices, map layers, music and reward values. LV_PLUS is added to both levels.
            case 1:
                LV_BOSS_MM = DataTableManager.Instance.refStage[Csv_Stage].STAGE_LV_B + LV_PLUS;
                BOSS_INDEX = DataTableManager.Instance.refStage[Csv_Stage].STAGE_INDEX_B;


                LV_MM = DataTableManager.Instance.refStage[Csv_Stage].STAGE_LV + LV_PLUS;
                INDEX_MM[0] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refStage[Csv_Stage].STAGE_M10;

                BG = DataTableManager.Instance.refStage[Csv_Stage].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refStage[Csv_Stage].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refStage[Csv_Stage].STAGE_OBSTACLE;

                BG_BGM = DataTableManager.Instance.refStage[Csv_Stage].STAGE_BGM;

                GET_MAP_ITEM = DataTableManager.Instance.refStage[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refStage[Csv_Stage].STAGE_GETGOLD;
                GET_MAP_BONE = DataTableManager.Instance.refStage[Csv_Stage].STAGE_GETBONE;

                break;

            // Same field set from refStage_2; cases 3 to 5 repeat it for refStage_3 to refStage_5.
            case 2:
                LV_BOSS_MM = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_LV_B + LV_PLUS;
                BOSS_INDEX = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_INDEX_B;


                LV_MM = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_LV + LV_PLUS;
                INDEX_MM[0] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_M10;

                BG = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_OBSTACLE;

                BG_BGM = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_BGM;

                GET_MAP_ITEM = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_GETGOLD;
                GET_MAP_BONE = DataTableManager.Instance.refStage_2[Csv_Stage].STAGE_GETBONE;

                break;

            case 3:
                LV_BOSS_MM = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_LV_B + LV_PLUS;
                BOSS_INDEX = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_INDEX_B;


                LV_MM = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_LV + LV_PLUS;
                INDEX_MM[0] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_M10;

                BG = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_OBSTACLE;

                BG_BGM = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_BGM;

                GET_MAP_ITEM = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_GETGOLD;
                GET_MAP_BONE = DataTableManager.Instance.refStage_3[Csv_Stage].STAGE_GETBONE;

                break;

            case 4:
                LV_BOSS_MM = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_LV_B + LV_PLUS;
                BOSS_INDEX = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_INDEX_B;


                LV_MM = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_LV + LV_PLUS;
                INDEX_MM[0] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_M10;

                BG = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_OBSTACLE;

                BG_BGM = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_BGM;

                GET_MAP_ITEM = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_GETGOLD;
                GET_MAP_BONE = DataTableManager.Instance.refStage_4[Csv_Stage].STAGE_GETBONE;

                break;

            case 5:
                LV_BOSS_MM = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_LV_B + LV_PLUS;
                BOSS_INDEX = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_INDEX_B;


                LV_MM = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_LV + LV_PLUS;
                INDEX_MM[0] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_M10;

                BG = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_OBSTACLE;

                BG_BGM = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_BGM;

                GET_MAP_ITEM = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_GETGOLD;
                GET_MAP_BONE = DataTableManager.Instance.refStage_5[Csv_Stage].STAGE_GETBONE;

                break;

        }

        // Sends the stage's background, weather and obstacle numbers to their display objects.
        SetMap(BG, BG_WEATHER, BG_OBSTACLE);

        Max_Hp_Player = 1.0;
        Now_Hp_Player = 1.0;
        Now_Hp_Enemy = 1.0;
        Max_Hp_Enemy = 1.0;

        // Both chains run at once. The player chain continues into the rare chain, and the enemy
        // chain ends with the boss and the spawn-finished flag.
        StartCoroutine("Wait_Make_Player_MM", GETDATA_ARRAY_INDEX_NORMAL);
        StartCoroutine("Wait_Make_Enemy_MM", INDEX_MM);

        // Refreshes lobby UI for the new wave after the stage fields have been loaded.
        GameScript_Lobby_RENVATEC.instance.Set_Egg_Bar_Start();
        GameScript_Lobby_RENVATEC.instance.SetUI_View_Stage_Text();
        GameScript_Lobby_RENVATEC.instance.CheckUI_Mergemon_CloseUI();
    }

    /// <summary>
    /// Spawns each nonzero rare slot with a trainer attack animation and waits 0.3 s after it;
    /// empty slots yield a zero wait, which still lasts one frame. After the loop it turns InBattle
    /// on both here and in DataStreamManager.
    /// </summary>
    IEnumerator Wait_Make_Player_MM_RARE(int[] getdata_mon_index_)
    {
        int[] ARRAY_GET;
        ARRAY_GET = getdata_mon_index_;
        INS_INT_OB_IN_PLAYERMM_RARE = 0;

        for (int i = 0; i < ARRAY_GET.Length; i++)
        {
            float waittime_ = 0.5f;
            // The loop index is passed as the slot number, so a monster in slot 2 is stored at
            // index 2 and drives skill bar 2.
            if (ARRAY_GET[i] != 0)
            {
                Animator_Trainer.SetTrigger("attack");

                waittime_ = 0.2f;

                int index_this_ = ARRAY_GET[i];
                // The integer Random.Range excludes its upper bound, so the depth is −4 to −1.
                int Rand_Depth_in = Random.Range(-4, 0);
                Make_Player_MM_RARE_By_Index(index_this_, i, Rand_Depth_in);


                waittime_ = 0.3f;
            }
            else
            {
                waittime_ = 0;
            }
            yield return new WaitForSeconds(waittime_);
        }
        // This is the only place in the shown code where InBattle becomes true, so outcomes are
        // decided only after every player monster is out.
        InBattle = true;
        DataStreamManager.instance.InBattle = true;
    }




    /// <summary>
    /// Spawns the normal team one nonzero index at a time, 0.2 s apart. If the "normalattack"
    /// preference is nonzero, no normal monsters spawn, but the loop still runs with zero waits.
    /// </summary>
    IEnumerator Wait_Make_Player_MM(int[] getdata_mon_index_)
    {
        int[] ARRAY_GET;
        ARRAY_GET = getdata_mon_index_;
        INS_INT_OB_IN_PLAYERMM = 0;
        for (int i = 0; i < ARRAY_GET.Length; i++)
        {
            float waittime_ = 0.5f;
            if (ARRAY_GET[i] != 0)
            {
                if(PlayerPrefs.GetInt("normalattack")==0)
                {
                    Animator_Trainer.SetTrigger("attack");

                    waittime_ = 0.2f;

                    int index_this_ = ARRAY_GET[i];
                    Make_Player_MM_By_Index(index_this_);
                    waittime_ = 0.2f;
                }
                else
                {
                    waittime_ = 0;
                }
            }
            else
            {
                waittime_ = 0;
            }
            yield return new WaitForSeconds(waittime_);
        }

        // Rare spawning starts only after the whole normal loop has finished.
        StartCoroutine("Wait_Make_Player_MM_RARE", GETDATA_ARRAY_INDEX_RARE);
        
    }
    /// <summary>
    /// Spawns one rare monster at the player x position and a height taken from its depth. It tells
    /// the monster its depth, index and slot, caches its Player_Mergemon component, plays a spawn
    /// effect, and counts it toward MAX_OUT_PLAYER.
    /// </summary>
    public void Make_Player_MM_RARE_By_Index(int index_, int egg_numb,int Rand_Depth_)
    {

        Vector3 Point_to_ins = new Vector3(0, 0, 0);
        // Height rises as depth falls: depth −4 gives 1.0 + 1.2 = 2.2, and depth −1 gives 1.3.
        float y_set = 1.0f + (0.3f * Rand_Depth_) * -1;
        float x_set = Pos_P_MM.position.x;
        Point_to_ins = new Vector3(x_set, y_set, 0);

        // index_ selects the prefab from ItemManager's player list, so it must be a valid index
        // there.
        INS_OB_IN_PLAYERMM_RARE[egg_numb] = Instantiate(ItemManager.instance.OB_PLAYER_MERGEMON[index_], Point_to_ins, this.transform.rotation) as GameObject;
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Depth", Rand_Depth_, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Egg_Numb", egg_numb, SendMessageOptions.DontRequireReceiver);

        INS_OB_IN_PLAYERMM_RARE_Compo[egg_numb] = INS_OB_IN_PLAYERMM_RARE[egg_numb].GetComponent<Player_Mergemon>();

        Instantiate(EffectManager_Game.instance.Effect_1[2], Point_to_ins, this.transform.rotation);

        INS_INT_OB_IN_PLAYERMM_RARE++;
        MAX_OUT_PLAYER++;
    }
    /// <summary>
    /// Same as the rare spawn but stored at the next packed index, with no slot message and no
    /// component cache.
    /// </summary>
    public void Make_Player_MM_By_Index(int index_)
    {

        Vector3 Point_to_ins = new Vector3(0, 0, 0);
        // Depth is −5 to 0, giving heights from 2.5 down to 1.0.
        int RandDepth_ = Random.Range(-5, 0+1);
        float y_set = 1.0f + (0.3f * RandDepth_) * -1;
        float x_set = Pos_P_MM.position.x;
        Point_to_ins = new Vector3(x_set, y_set, 0);

        // The packed counter grows with every nonzero normal index, so the array must have room
        // for all of them.
        INS_OB_IN_PLAYERMM[INS_INT_OB_IN_PLAYERMM] = Instantiate(ItemManager.instance.OB_PLAYER_MERGEMON[index_], Point_to_ins, this.transform.rotation) as GameObject;
        INS_OB_IN_PLAYERMM[INS_INT_OB_IN_PLAYERMM].SendMessage("Set_Depth", RandDepth_, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_PLAYERMM[INS_INT_OB_IN_PLAYERMM].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);

        Instantiate(EffectManager_Game.instance.Effect_1[2], Point_to_ins, this.transform.rotation);
        INS_INT_OB_IN_PLAYERMM++;

        MAX_OUT_PLAYER++;
    }

    /// <summary>
    /// Spawns enemies 0.3 s apart, skipping zero entries, then the boss if BOSS_INDEX is nonzero,
    /// then marks spawning finished.
    /// </summary>
    IEnumerator Wait_Make_Enemy_MM(int[] getdata_mon_index_)
    {
        int[] ARRAY_GET;
        ARRAY_GET = getdata_mon_index_;

        for (int i = 0; i < ARRAY_GET.Length; i++)
        {
            float waittime_ = 0.5f;
            if (ARRAY_GET[i] != 0)
            {
                waittime_ = 0.1f;

                int index_this_ = ARRAY_GET[i];
                Make_Enemy_MM_By_Index(index_this_);
                waittime_ = 0.3f;
            }
            else
            {
                waittime_ = 0;
            }
            yield return new WaitForSeconds(waittime_);
        }


        if (BOSS_INDEX != 0)
        {
            Make_Enemy_MM_By_Index_Boss(BOSS_INDEX);
        }

        Enemy_Spawn_End = true;
        // Deaths reported during spawning could not clear the wave, so the outcome is checked once
        // more here. It still acts only if InBattle is already true.
        if (NOW_DEATH_ENEMY >= MAX_OUT_ENEMY)
        {
            Check_Clear_Over();
        }
    }

    /// <summary>
    /// Enemy counterpart of Make_Player_MM_By_Index, placed at the enemy x position with a prefab
    /// from the enemy list.
    /// </summary>
    public void Make_Enemy_MM_By_Index(int index_)
    {

        Vector3 Point_to_ins = new Vector3(0, 0, 0);
        int RandDepth_ = Random.Range(-5, 0 + 1);
        float y_set = 1.0f + (0.3f * RandDepth_) * -1;
        float x_set = Pos_E_MM.position.x;
        Point_to_ins = new Vector3(x_set, y_set, 0);

        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_ENEMY_MERGEMON[index_], Point_to_ins, this.transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", RandDepth_, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
        INS_INT_OB_IN_ENEMYMM++;

        MAX_OUT_ENEMY++;
    }

    /// <summary>
    /// Uses a fixed depth of −3, so the boss always stands at height 1.9. It is stored in its own
    /// field, but still advances the enemy counter and MAX_OUT_ENEMY so its death counts toward a
    /// clear.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Boss(int index_)
    {

        Vector3 Point_to_ins = new Vector3(0, 0, 0);
        int RandDepth_ = -3;
        float y_set = 1.0f + (0.3f * RandDepth_) * -1;
        float x_set = Pos_E_MM.position.x;
        Point_to_ins = new Vector3(x_set, y_set, 0);

        INS_OB_IN_ENEMYMM_BOSS = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_MERGEMON[index_], Point_to_ins, this.transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Depth", RandDepth_, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);
        INS_INT_OB_IN_ENEMYMM++;

        MAX_OUT_ENEMY++;
    }
    /// <summary>
    /// Each layer object receives its number through an "SetOb" message, and missing receivers are
    /// tolerated.
    /// </summary>
    void SetMap(int bg_numb_, int bg_weather_, int bg_obstacle_)
    {
        OB_BG_IMG.SendMessage("SetOb",bg_numb_, SendMessageOptions.DontRequireReceiver);
        OB_WEATHER_IMG.SendMessage("SetOb",bg_weather_, SendMessageOptions.DontRequireReceiver);
        OB_OBSTACLE_IMG.SendMessage("SetOb",bg_obstacle_, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Clear is tested before fail, so if both sides are wiped out by the same death count, the
    /// wave counts as cleared. Both branches switch InBattle off in both places, so later deaths
    /// cannot trigger a second outcome.
    /// </summary>
    void Check_Clear_Over()
    {
        if (InBattle == true)
        {
            if (NOW_DEATH_ENEMY >= MAX_OUT_ENEMY && Enemy_Spawn_End)
            {
                // The clear tally is incremented in saved game data, before the three-second wait
                // starts.
                Singleton<DataManager>.Instance.gameData.Infor_Clear_Number++;
                Debug.Log("CLEAR");

                EffectManager.instance.SystemMessage_Clear();
                InBattle = false;
                DataStreamManager.instance.InBattle = false;
                StartCoroutine("Wait_Clear_Go_Forward");
            }
            else if (NOW_DEATH_PLAYER >= MAX_OUT_PLAYER)
            {
                Debug.Log("FAIL");
                EffectManager.instance.SystemMessage_Fail();
                InBattle = false;
                DataStreamManager.instance.InBattle = false;
                StartCoroutine("Wait_Fail_Go_Back");
            }
        }
    }

    /// <summary>
    /// Waits three seconds after a clear, then rebuilds the wave at the next stage.
    /// </summary>
    IEnumerator Wait_Clear_Go_Forward()
    {
        yield return new WaitForSeconds(3.0f);
        StartCoroutine("WaitGoStage", NowStage + 1);
    }    

    /// <summary>
    /// Waits three seconds after a fail, then returns to the start of the current block of ten.
    /// </summary>
    IEnumerator Wait_Fail_Go_Back()
    {
        yield return new WaitForSeconds(3.0f);
        Check_Go_Back_Stage(NowStage);
    }    

    /// <summary>
    /// Finds the first stage of the block of ten. For example, 37 gives 37 − 7 + 1 = 31, 40 gives
    /// 40 − 10 + 1 = 31, and 41 stays 41.
    /// </summary>
    void Check_Go_Back_Stage(int nowstage_)
    {

        int STAGE_CLEAR = 0;
        if (nowstage_ % 10 == 0)
        {
            STAGE_CLEAR = (nowstage_ - 10) + 1;
        }
        else
        {
            STAGE_CLEAR = (nowstage_ - (nowstage_ % 10)) + 1;
        }
        NowStage = STAGE_CLEAR;
        StartCoroutine("WaitGoStage", NowStage);
    }
    /// <summary>
    /// Plays the first fade effect, waits one second, and clears the field. It then plays the
    /// second effect, rebuilds the wave from the lobby's current team arrays, and saves.
    /// </summary>
    IEnumerator WaitGoStage(int gostage_)
    {
        Instantiate<GameObject>(EffectManager_Game.instance.Effect_UI_ALPHA[0]);
        yield return new WaitForSeconds(1.0f);

        Destory_All_Battle_Mergemon();

        Instantiate<GameObject>(EffectManager_Game.instance.Effect_UI_ALPHA[1]);

        // The team is read again at this point, so team changes made between waves apply to the
        // next one.
        int[] Array_Now_Player_MM = GameScript_Lobby_RENVATEC.instance.Index_MM_Normal;
        int[] Array_Now_Player_MM_Rare = GameScript_Lobby_RENVATEC.instance.Index_MM_Rare;
        SetWave_Setting(gostage_, Array_Now_Player_MM, Array_Now_Player_MM_Rare);

        GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
    }

    /// <summary>
    /// Sends Destory_Stage_End to every live monster; Unity's overloaded bool test treats already
    /// destroyed objects as absent. These SendMessage calls require a receiver.
    /// </summary>
    public void Destory_All_Battle_Mergemon()
    {
        for (int i = 0; i < INS_OB_IN_PLAYERMM_RARE.Length; i++)
        {
            if (INS_OB_IN_PLAYERMM_RARE[i])
            {
                INS_OB_IN_PLAYERMM_RARE[i].SendMessage("Destory_Stage_End");
            }
        }

        for (int i = 0; i < INS_OB_IN_PLAYERMM.Length; i++)
        {
            if (INS_OB_IN_PLAYERMM[i])
            {
                INS_OB_IN_PLAYERMM[i].SendMessage("Destory_Stage_End");
            }
        }

        for (int i = 0; i < INS_OB_IN_ENEMYMM.Length; i++)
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
    /// Counts one player loss and re-evaluates the outcome.
    /// </summary>
    public void Death_Player()
    {
        NOW_DEATH_PLAYER++;
        Check_Clear_Over();
    }
    /// <summary>
    /// Only updates the lobby's egg bar and greys out the monster slot; the death count is raised
    /// by Death_Player.
    /// </summary>
    public void Death_Player_Index(int index_numb_)
    {
        GameScript_Lobby_RENVATEC.instance.Set_Egg_Bar_Death(index_numb_);
        GameScript_Lobby_RENVATEC.instance.togray_screen_Monster(index_numb_);
    }
    /// <summary>
    /// The kill tally is incremented after the outcome check, so it still counts the kill that ends
    /// the wave.
    /// </summary>
    public void Death_Enemy()
    {
        NOW_DEATH_ENEMY++;
        Check_Clear_Over();
        Singleton<DataManager>.Instance.gameData.Infor_Kill_Monster++;
    }
    // Update is called once per frame
    void Update()
    {
        // HP bars and skill bars are redrawn every frame from the current fields.
        SetHP_Bars();
        Stream_Skill_Bar();
    }

    //button
    void to_mm_skill(int numb_)
    {
        if (InBattle)
        {
            if (INS_OB_IN_PLAYERMM_RARE[numb_])
            {
                if (Skill_MM_Rare_On[numb_]==true)
                {
                    INS_OB_IN_PLAYERMM_RARE[numb_].SendMessage("Use_Skill", SendMessageOptions.DontRequireReceiver);
                    UIEF_W_Script.instance.Make_UI_Effect(0);
                }
            }
        }
    }
    /// <summary>
    /// For each of the six rare slots, this hides the UI when the slot is empty. Otherwise it shows
    /// the charge ratio SKILL_P_STREAM / SKILL_P_PERSENT and enables the skill once the ratio
    /// reaches 1 during battle.
    /// </summary>
    void Stream_Skill_Bar()
    {      
        for (int i = 0; i < 6; i++)
        {
            // Unity's overloaded equality makes a destroyed monster compare equal to null, so its
            // slot is hidden on the next frame.
            if (INS_OB_IN_PLAYERMM_RARE[i] == null)
            {
                OB_MM_RARE_SKILL[i].SetActive(false);
                Skill_MM_Rare_On[i] = false;
            }
            else
            {
                OB_MM_RARE_SKILL[i].SetActive(true);

                Skill_MM_Rare_Float[i] = (INS_OB_IN_PLAYERMM_RARE_Compo[i].SKILL_P_STREAM / INS_OB_IN_PLAYERMM_RARE_Compo[i].SKILL_P_PERSENT);
                Bar_MM_RARE_SKILL[i].value = Skill_MM_Rare_Float[i];
                if (Skill_MM_Rare_Float[i] >= 1.0f)
                {
                    if (DataStreamManager.instance.InBattle == true)
                    {
                        SKILL_ON_MM_RARE[i].SetActive(true);
                        Skill_MM_Rare_On[i] = true;
                    }
                    else
                    {
                        SKILL_ON_MM_RARE[i].SetActive(false);
                    }
                }
                else
                {
                    SKILL_ON_MM_RARE[i].SetActive(false);
                    Skill_MM_Rare_On[i] = false;
                }
            }            
        }
    }

    /// <summary>
    /// Does nothing without a fast-move ticket. The gap is the saved highest stage for the current
    /// element table minus the current stage; for example, 57 − 40 = 17.
    /// </summary>
    void Move_Skill()
    {
        if (GameScript_Lobby_RENVATEC.instance.Ticket_FastMove > 0)
        {
            

            int stage_gap_ =Singleton<DataManager>.Instance.gameData.Max_Stage[NowStage_Elemental] - NowStage;
            // A gap of 1 or less shows message 581 instead of moving.
            if (stage_gap_ > 1)
            {
                // Moving also needs a running battle and lobby state 0; otherwise message 575 is
                // shown.
                if (InBattle && GameScript_Lobby_RENVATEC.instance.State_All == 0)
                {
                    UIEF_W_Script.instance.Make_UI_Effect(0);
                    Destory_All_Battle_Mergemon();
                    // Sets lobby state 6 before SetUI, so the UI refresh sees the moving state.
                    GameScript_Lobby_RENVATEC.instance.State_All = 6;

                    GameScript_Lobby_RENVATEC.instance.SetUI();

                    // The number of stages to skip comes from the gap, and the lobby stage becomes
                    // the current stage plus that amount.
                    int get_addplusstage_ = DataBaseScript.instance.GetData_FastMove_PlusStage(stage_gap_);
                    GameScript_Lobby_RENVATEC.instance.NOW_STAGE =NowStage + get_addplusstage_;

                    // The ticket is spent and saved before the scene change, so it stays spent.
                    GameScript_Lobby_RENVATEC.instance.Ticket_FastMove--;

                    GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                    GameScript_Lobby_RENVATEC.instance.Label_FastMove_Stage.text =( "+" +get_addplusstage_+" "+ DataTableManager.Instance.GetLanguageData(573) );

                    StartCoroutine("Wait_Next_Move");
                }
                else
                {
                    UIEF_W_Script.instance.TextUP(string.Empty + DataTableManager.Instance.GetLanguageData(575), Color.red);
                }
            }
            else
            {
                UIEF_W_Script.instance.TextUP(string.Empty + DataTableManager.Instance.GetLanguageData(581), Color.red);
            }
        }
    }

    /// <summary>
    /// Shows the bird and waits two seconds, then starts the trainer walking and loads the loading
    /// scene five seconds later.
    /// </summary>
    IEnumerator Wait_Next_Move()
    {
        OB_BIRD.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        Animator_Trainer.SetBool("walk", true);
        Trainer_Move_Script.Move = true;
        yield return new WaitForSeconds(5.0f);
        Application.LoadLevel("5_Loading_tolobby_move");
    }
}
