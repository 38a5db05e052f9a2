/*
 * Drives one monster in a side-scrolling auto battle, on our side or the enemy's as the Enemy flag
 * sets. Set_Index or Set_Index_Boss picks the level and calls Set_Data, which loads stats from the
 * data tables and save data and only then marks the unit alive; until then it neither acts nor
 * takes hits. Each frame Update finds the nearest opposing unit by x, walks toward it until it is
 * within Attack_Range, then fires projectiles carrying the Send_Dam array and fills the skill
 * gauge. Hits, heals and status effects are handled by GetDam_Array, GetDam_Array_Magic, GetHeal
 * and Condition_Hit. Every hp change is also added to the team totals of the battle controller
 * chosen in Awake, adventure or lobby, and death is reported to that same controller.
 */
using UnityEngine;

public class Player_Mergemon : MonoBehaviour
{
    //prefab setting: enemy side (tag ENEMYMM, walks to -x, reports Death_Enemy)
    public bool Enemy;

    public GameObject Bim_Ob;
    public GameObject Skill_Ob;
    public GameObject FX_DIE;
    public GameObject DAMAGETEXT;
    public GameObject DAMAGETEXT_CRI;
    public GameObject Hp_Bar;
    public GameObject[] OB_CONDITION = new GameObject[0];
    public float Attack_Range = 3f;
    public float Skill_P_Plus = 10f;

    [HideInInspector]
    public int Index;
    [HideInInspector]
    public int Lv;
    [HideInInspector]
    public float Hp;
    [HideInInspector]
    public float Hp_Max;
    [HideInInspector]
    public float X_SIZE;
    [HideInInspector]
    public float SKILL_P_STREAM;
    [HideInInspector]
    public float SKILL_P_PERSENT;

    bool Adv;
    bool Alive;
    /// <summary>
    /// -1 means no egg slot; Death_This reports the slot only when it is 0 or more.
    /// </summary>
    int Egg_Numb = -1;
    float Dir = 1;
    float Damage;
    float Defense;
    float Attack_Term;
    float Attack_Stream;
    float Move_Speed;
    float Skill_Value;
    int Condition_Index;
    float Condition_Time;
    float[] Send_Dam = new float[5];

    void Awake()
    {
        // Read once: true if the adventure battle controller exists when this unit wakes, and
        // every later level, hp-total and death call then goes to it instead of the lobby one.
        Adv = GameScript_Adv_Battle.instance;
        gameObject.tag = Enemy ? "ENEMYMM" : "PLAYERMM";
        if (Enemy)
        {
            Dir = -1;
        }
    }

    void Set_Depth(int depth_)
    {
        // Only z changes, by -0.1 per step: depth 3 gives z = -0.3.
        transform.position = new Vector3(transform.position.x, transform.position.y, depth_ * -0.1f);
    }

    void Set_Egg_Numb(int numb_)
    {
        Egg_Numb = numb_;
    }

    void Set_Index(int index_)
    {
        if (Enemy)
        {
            // For our side Set_Data reads the saved level instead, so Lv is set here only for
            // enemies.
            Lv = Adv ? GameScript_Adv_Battle.instance.LV_MM : GameScript_Lobby_Battle.instance.LV_MM;
        }
        Set_Data(index_);
    }

    void Set_Index_Boss(int index_)
    {
        // Set for either side, but on a non-enemy unit Set_Data replaces it with the saved level.
        Lv = Adv ? GameScript_Adv_Battle.instance.LV_BOSS_MM : GameScript_Lobby_Battle.instance.LV_BOSS_MM;
        Set_Data(index_);
    }

    void Set_Data(int index_)
    {
        Index = index_;
        RefMergemon Ref_ = DataTableManager.Instance.refMergemon[Index];
        GameData gd = Singleton<DataManager>.Instance.gameData;

        if (!Enemy)
        {
            Lv = gd.MergeMon_Lv[Index];
        }
        // Enemies and our indices below 12 use level-only stats; our indices 12 and up scale with
        // their saved grade and also get critical and true-damage percentages from upgrades.
        if (Enemy || Index < 12)
        {
            Damage = DataBaseScript.instance.Get_Damage_By_Lv(Index, Lv);
            Hp_Max = (float)DataBaseScript.instance.Get_Hp_By_Lv(Index, Lv);
            Defense = DataBaseScript.instance.Get_Defense_By_Lv(Index, Lv);
        }
        else
        {
            int star_ = gd.MergeMon_Grade[Index];
            Damage = DataBaseScript.instance.Total_Damage_MMR_By_Lv(Index, Lv, star_);
            Hp_Max = (float)DataBaseScript.instance.Total_Hp_MMR_By_Lv(Index, Lv, star_);
            Defense = DataBaseScript.instance.Total_Defense_MMR_By_Lv(Index, Lv, star_);
            Send_Dam[2] = DataBaseScript.instance.Default_Cri_Per() + DataBaseScript.instance.Get_Plus_Cri_Per_Persent_By_Upgrade(Index);
            Send_Dam[3] = DataBaseScript.instance.Get_Plus_Cri_Dam_Persent_By_Upgrade(Index);
            Send_Dam[4] = DataBaseScript.instance.Default_True_Dam() + DataBaseScript.instance.Get_Plus_True_Dam_Persent_By_Upgrade(Index);
        }

        float at_speed_ = Ref_.MM_AT_SPEED;
        if (!Enemy)
        {
            int[] per_ = Bonus_Per(Ref_.MM_ELEMENTAL);
            // Percent bonuses multiply the base: per_[0] = 25 turns 200 damage into 200 * 125 /
            // 100 = 250; the critical entries are added as points instead.
            Damage = Damage * (100 + per_[0]) / 100f;
            Hp_Max = Hp_Max * (100 + per_[1]) / 100f;
            Defense = Defense * (100 + per_[2]) / 100f;
            Send_Dam[2] += per_[3];
            Send_Dam[3] += per_[4];
            at_speed_ = at_speed_ * (100 + per_[5]) / 100f;
        }

        //SET_DAMAGE array: 0 elemental, 1 damage, 2 critical %, 3 critical damage %, 4 true damage %
        Send_Dam[0] = Ref_.MM_ELEMENTAL;
        Send_Dam[1] = Damage;
        // An attack speed of 1.25 gives 0.8 s between shots; a speed of 0 gives an infinite
        // interval, so the unit never fires.
        Attack_Term = 1f / at_speed_;
        Move_Speed = Ref_.MM_MOVE_SPEED;
        SKILL_P_PERSENT = Ref_.MM_SP1_PERSENT;
        Skill_Value = Ref_.MM_SP1_VALUE;

        // Both max and current hp join the side's totals before Alive lets Update and hits act on
        // this unit.
        Hp = Hp_Max;
        Add_Hp_Total(Hp_Max, Hp_Max);
        Set_Hp_Bar();
        Alive = true;
    }

    // Our side's bonus percentages { damage, hp, defense, critical %, critical damage %, attack speed }: the team's and
    // the element's as the info panel shows them, and the abilities of the runes this monster wears (ability n at n - 1).
    int[] Bonus_Per(int elemental_)
    {
        DataBaseScript db_ = DataBaseScript.instance;
        GameData gd = Singleton<DataManager>.Instance.gameData;
        int[] per_ = {
            db_.Skin_Damge_Per() + db_.Training_Book_Damage_Per() + db_.GetData_SkinCL_Added_Damage_All(),
            db_.Skin_Hp_Per() + db_.Training_Book_Hp_Per() + db_.GetData_SkinCL_Added_Hp_All(),
            db_.Skin_Defense_Per() + db_.GetData_SkinCL_Added_Def_All(),
            db_.Training_Book_CriPer_Per() + db_.GetData_SkinCL_Added_Cri_Per_All(),
            db_.Training_Book_CriDam_Per() + db_.GetData_SkinCL_Added_Cri_Dam_All(),
            db_.Skin_ATK_Speed_Per() + db_.GetData_SkinCL_Added_As_All() };
        if (elemental_ > 0)
        {
            per_[0] += db_.Elemental_Damage_Per(elemental_) + db_.Elemental_Damage_Per_Mergemon_PE(elemental_) + db_.GetData_SkinCL_Added_Damage_Elemental(elemental_);
            per_[1] += db_.Elemental_Hp_Per(elemental_) + db_.Elemental_Hp_Per_Mergemon_PE(elemental_) + db_.GetData_SkinCL_Added_Hp_Elemental(elemental_);
            per_[2] += db_.Elemental_Defense_Per(elemental_) + db_.Elemental_Defense_Per_Mergemon_PE(elemental_) + db_.GetData_SkinCL_Added_Defense_Elemental(elemental_);
        }
        int[] runes_ = { gd.Mergemon_Rune_Equiped_1[Index], gd.Mergemon_Rune_Equiped_2[Index], gd.Mergemon_Rune_Equiped_3[Index], gd.Mergemon_Rune_Equiped_4[Index] };
        int[] lvs_ = { gd.Mergemon_Rune_Equiped_Lv_1[Index], gd.Mergemon_Rune_Equiped_Lv_2[Index], gd.Mergemon_Rune_Equiped_Lv_3[Index], gd.Mergemon_Rune_Equiped_Lv_4[Index] };
        // Rune id 0 is an empty slot; a rune's R_AB_INDEX picks the entry its level value adds to
        // (1 damage through 6 attack speed), so it must be 1 to 6.
        for (int i = 0; i < runes_.Length; i++)
        {
            if (runes_[i] != 0)
            {
                per_[DataTableManager.Instance.refRune[runes_[i]].R_AB_INDEX - 1] += db_.Get_Data_Rune(runes_[i], lvs_[i]);
            }
        }
        return per_;
    }

    void Update()
    {
        // The status timer runs even when dead or out of battle; the frame it reaches 0 turns the
        // status object off.
        if (Condition_Time > 0)
        {
            Condition_Time -= Time.deltaTime;
            Set_Condition(Condition_Time > 0);
        }

        if (!Alive || !DataStreamManager.instance.InBattle)
        {
            return;
        }

        GameObject target_ = Find_Target();
        if (!target_)
        {
            return;
        }

        // Distance along the walking direction: at x 0 with the target at 5 and range 3, 5 > 3, so
        // it steps; a target behind gives a negative value and is attacked.
        if ((target_.transform.position.x - transform.position.x) * Dir > Attack_Range)
        {
            transform.position += new Vector3(Dir * Move_Speed * Time.deltaTime, 0, 0);
            return;
        }

        Attack_Stream += Time.deltaTime;
        if (Attack_Stream >= Attack_Term)
        {
            // Reset to 0, not reduced by Attack_Term, so any time past the interval is dropped.
            Attack_Stream = 0;
            Shot(Bim_Ob, Send_Dam, target_.transform.position.y);
            // With 10 per shot and a gauge of 50, the skill is ready after five shots.
            SKILL_P_STREAM = Mathf.Min(SKILL_P_STREAM + Skill_P_Plus, SKILL_P_PERSENT);
        }

        // Use_Skill itself checks the gauge, so this only decides who may fire it automatically.
        if (Enemy || (PlayerPrefs.GetInt("AUTOSKILL") != 0 && Singleton<DataManager>.Instance.gameData.INAPP[4] > 0))
        {
            Use_Skill();
        }
    }

    GameObject Find_Target()
    {
        GameObject near_ = null;
        foreach (GameObject ob_ in GameObject.FindGameObjectsWithTag(Enemy ? "PLAYERMM" : "ENEMYMM"))
        {
            // Strict < keeps the first object found on a tie.
            if (!near_ || Mathf.Abs(ob_.transform.position.x - transform.position.x) < Mathf.Abs(near_.transform.position.x - transform.position.x))
            {
                near_ = ob_;
            }
        }
        return near_;
    }

    void Shot(GameObject bim_, float[] dam_, float y_)
    {
        GameObject Bim_Shot_Ob = Instantiate(bim_, new Vector3(transform.position.x, y_, transform.position.z), transform.rotation) as GameObject;
        // Normal shots pass Send_Dam itself, so the projectile holds the same array this unit
        // keeps.
        Bim_Shot_Ob.SendMessage("SET_DAMAGE", dam_, SendMessageOptions.DontRequireReceiver);
    }

    void Use_Skill()
    {
        if (Alive && Skill_Ob && SKILL_P_PERSENT > 0 && SKILL_P_STREAM >= SKILL_P_PERSENT)
        {
            SKILL_P_STREAM = 0;
            // Cloned so the skill's damage does not overwrite Send_Dam[1], which normal shots
            // share.
            float[] skill_dam_ = (float[])Send_Dam.Clone();
            // Damage 250 with Skill_Value 300 gives 750.
            skill_dam_[1] = Damage * Skill_Value / 100f;
            Shot(Skill_Ob, skill_dam_, transform.position.y);
        }
    }

    void GetDam_Array(float[] dam_)
    {
        Get_Damage(dam_, Defense);
    }

    void GetDam_Array_Magic(float[] dam_)
    {
        // Defense 0 makes the factor 100 / 100 = 1, so these hits ignore defense.
        Get_Damage(dam_, 0);
    }

    void Get_Damage(float[] dam_, float defense_)
    {
        if (!Alive)
        {
            return;
        }

        float dam_get_ = dam_[1];
        // The integer Random.Range gives 0 to 99, so 20 crits 20 times in 100 and 100 or more
        // always crits.
        bool cri_ = Random.Range(0, 100) < dam_[2];
        if (cri_)
        {
            dam_get_ += dam_get_ * dam_[3] / 100f;
        }
        float true_dam_ = dam_get_ * dam_[4] / 100f;
        // Example: 100 with a +50% crit is 150; 10% true damage (15) skips defense, the other 135
        // * 100 / (100 + 50) gives 90, total 105, capped at Hp so a killing hit ends exactly at 0.
        dam_get_ = Mathf.Min(true_dam_ + (dam_get_ - true_dam_) * 100f / (100f + defense_), Hp);

        Hp -= dam_get_;
        Add_Hp_Total(0, -dam_get_);
        Set_Hp_Bar();

        GameObject text_ = cri_ ? DAMAGETEXT_CRI : DAMAGETEXT;
        if (text_ && PlayerPrefs.GetInt("texton1") == 0)
        {
            GameObject Text_Ob = Instantiate(text_, transform.position + new Vector3(0, 1, 0), transform.rotation) as GameObject;
            Text_Ob.SendMessage("SetTextData", (int)dam_get_, SendMessageOptions.DontRequireReceiver);
        }

        if (Hp <= 0)
        {
            Death_This();
        }
    }

    void GetHeal(int persent_)
    {
        if (Alive)
        {
            // Capped at missing hp: max 1000, hp 950 and 10% give 100, cut to 50.
            float heal_ = Mathf.Min(Hp_Max * persent_ / 100f, Hp_Max - Hp);
            Hp += heal_;
            Add_Hp_Total(0, heal_);
            Set_Hp_Bar();
        }
    }

    void Condition_Hit(float[] sp_)
    {
        // sp_ is { status index, seconds }; the old status object is hidden first, so a new status
        // replaces it and restarts the timer.
        Set_Condition(false);
        Condition_Index = (int)sp_[0];
        Condition_Time = sp_[1];
        Set_Condition(true);
    }

    void Set_Condition(bool on_)
    {
        if (Condition_Index < OB_CONDITION.Length && OB_CONDITION[Condition_Index])
        {
            OB_CONDITION[Condition_Index].SetActive(on_);
        }
    }

    void Set_Hp_Bar()
    {
        // 250 of 1000 hp scales the bar to 0.25 along x.
        X_SIZE = Hp / Hp_Max;
        if (Hp_Bar)
        {
            Hp_Bar.transform.localScale = new Vector3(X_SIZE, 1, 1);
        }
    }

    void Add_Hp_Total(double max_, double now_)
    {
        if (Adv)
        {
            if (Enemy) { GameScript_Adv_Battle.instance.Max_Hp_Enemy += max_; GameScript_Adv_Battle.instance.Now_Hp_Enemy += now_; }
            else { GameScript_Adv_Battle.instance.Max_Hp_Player += max_; GameScript_Adv_Battle.instance.Now_Hp_Player += now_; }
        }
        else
        {
            if (Enemy) { GameScript_Lobby_Battle.instance.Max_Hp_Enemy += max_; GameScript_Lobby_Battle.instance.Now_Hp_Enemy += now_; }
            else { GameScript_Lobby_Battle.instance.Max_Hp_Player += max_; GameScript_Lobby_Battle.instance.Now_Hp_Player += now_; }
        }
    }

    void Death_This()
    {
        // Set first so hits that arrive before Destroy takes effect at the end of the frame are
        // ignored.
        Alive = false;
        if (FX_DIE)
        {
            Instantiate(FX_DIE, transform.position, transform.rotation);
        }

        if (Enemy)
        {
            if (Adv)
            {
                GameScript_Adv_Battle.instance.Death_Enemy();
            }
            else
            {
                // Lobby kills give experience by level and drop a gold item carrying the map's
                // gold.
                GameScript_Lobby_RENVATEC.instance.GetExp(Lv);
                GameObject Gold_create_ = Instantiate(ItemManager.instance.Item[0], transform.position, transform.rotation) as GameObject;
                Gold_create_.SendMessage("Set_Gold", GameScript_Lobby_Battle.instance.GET_MAP_GOLD, SendMessageOptions.DontRequireReceiver);
                GameScript_Lobby_Battle.instance.Death_Enemy();
            }
        }
        else
        {
            if (Egg_Numb >= 0)
            {
                if (Adv) GameScript_Adv_Battle.instance.Death_Player_Index(Egg_Numb);
                else GameScript_Lobby_Battle.instance.Death_Player_Index(Egg_Numb);
            }
            if (Adv) GameScript_Adv_Battle.instance.Death_Player();
            else GameScript_Lobby_Battle.instance.Death_Player();
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Removes the unit with no death effect, rewards or reports, and leaves the side's hp totals
    /// as they are.
    /// </summary>
    void Destory_Stage_End()
    {
        Alive = false;
        Destroy(gameObject);
    }
}
