/*
 * Answers rule questions through the static instance set in Awake. Constant tables hold limits,
 * prices, weights and quest rows, and each method turns a row, a saved level or a table entry into
 * a value, a string or a random draw. Results are worked out on each call from gd and from
 * DataTableManager's monster, skin, rune and text tables, so nothing is cached and an upgrade
 * shows at the next call. Random picks go through Draw_By_Weight or choose uniformly among
 * matching table rows with UnityEngine.Random. Quest_Minus is the one method that writes the save
 * data, and Set_RedIcon_Rune and Set_RedIcon_Skin write PlayerPrefs.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The game's rules: prices, maximums, stats, draws, quests, names and colours, read from the saved
// data (DataManager), the tables of DataTableManager and Random.
public class DataBaseScript : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake; null before this component wakes, and a second copy replaces the first.
    /// </summary>
    public static DataBaseScript instance;

    //-------------------------------------------------
    //* Constants -------------------------------------
    //-------------------------------------------------
    public int MAX_MERGEMON_INDEX = 41;     // highest monster id; 1..11 are the field tiers
    public int MAX_SKIN_INDEX = 40;         // highest trainer skin id; 0 is the plain trainer
    public int MAX_TOWER_FLOOR = 100;
    public int MAX_QUEST_LV = 10;           // levels of each normal quest

    const int MAX_MATERIAL = 11;            // field tiers
    const int MAX_GRADE = 5;                // monster stars
    const int LV_PER_GRADE = 20;            // rare monster max level = grade * 20
    const int MAX_LV_NORMAL = 50;
    const int MAX_PLUS_LV = 30;             // elemental stone upgrades
    const int MAX_RUNE_LV = 10;
    const int MAX_SKILL_LV = 20;
    const int MAX_SKIN_STAR = 5;
    const int MAX_TICKET = 5;
    const int MAX_TICKET_TOWER_ = 3;
    const int MAX_TAMING_EGG = 3;

    /// <summary>
    /// Stat_By_Lv: a base of 50 at Lv.10 gives 50 * (100 + 100) / 100 = 100.
    /// </summary>
    const int STAT_PER_LV = 10;             // % of the base stat added per level
    const float PRICE_LVUP_RARE = 200f;     // gold, times (lv + 1)
    const float PRICE_LVUP_NORMAL = 100f;
    const float PRICE_PLUS = 10f;           // elemental stones, times (lv + 1)
    /// <summary>
    /// The Get_Plus_*_Persent_By_Lv methods multiply these by the upgrade level, so damage upgrade
    /// Lv.5 adds 10 %.
    /// </summary>
    const int PLUS_DAMAGE = 2, PLUS_HP = 2, PLUS_CRI_PER = 1, PLUS_DEFENSE = 2, PLUS_CRI_DAM = 5, PLUS_TRUE_DAM = 1;   // % per upgrade
    const int DEFAULT_CRI_PER = 5;
    const int DEFAULT_CRI_DAM = 0;          // % added to a critical hit before upgrades
    const int DEFAULT_TRUE_DAM = 0;
    /// <summary>
    /// Get_Need_Price_Evolution: grade 2 needs 2 copies, 200 soulstones and 20000 gold.
    /// </summary>
    const float EVOL_SOULSTONE = 100f, EVOL_GOLD = 10000f;   // times the grade; copies needed = grade
    /// <summary>
    /// Indexed by rarity 0..5 through Get_Soul_By_Rare; any other rarity throws
    /// IndexOutOfRangeException.
    /// </summary>
    static readonly int[] SOUL_BY_RARE = { 0, 1, 2, 10, 30, 100 };

    /// <summary>
    /// Need_Exp: Lv.4 needs 10 * 5 = 50 exp.
    /// </summary>
    const float EXP_NEED = 10f;             // exp to the next level = 10 * (lv + 1)
    const int RUNE_PRICE_UPGRADE = 500, RUNE_PRICE_SELL = 100, RUNE_PRICE_UNEQUIP = 10;   // times the star
    /// <summary>
    /// Get_Rune_Upgrade_Persent: a 3-star rune at Lv.4 succeeds 100 - (3 + 4) * 5 = 65 % of the
    /// time, and 0 % once star + lv reaches 20.
    /// </summary>
    const int RUNE_UPGRADE_FALL = 5;        // % of success lost per level and per star

    const int PRICE_MAT_GEM = 10;           // times the tier
    /// <summary>
    /// These tables are indexed by the number passed to the matching getter, with no range check.
    /// </summary>
    static readonly int[] PRICE_RARE_CRISTAL = { 0, 0, 0, 50, 100, 200 };
    static readonly int[] PRICE_RARE_MILEAGE = { 0, 0, 0, 500, 1500, 5000 };
    static readonly int[] PRICE_TICKET = { 0, 30, 50, 50, 50, 100 };
    static readonly int[] PRICE_MILEAGE_CRISTAL = { 0, 0, 0, 100, 300, 500 };
    const int PRICE_SKIN_1X_GEM = 100, PRICE_SKIN_11X_GEM = 1000, PRICE_SKIN_11X_GOLD = 50000;
    const int PRICE_MILEAGE_SKINBOX = 300;
    const int GEM_PER_MILEAGE = 10;

    /// <summary>
    /// Draw_By_Weight picks index i with chance weight / sum, so only rarities 3, 4 and 5 come out,
    /// 80, 17 and 3 times in 100.
    /// </summary>
    static readonly int[] WEIGHT_RARE = { 0, 0, 0, 80, 17, 3 };               // Draw_Rare_Normal
    /// <summary>
    /// Normal skin draws give stars 1..4 and rare ones stars 2..5; a zero weight is never picked.
    /// </summary>
    static readonly int[] WEIGHT_SKIN_NORMAL = { 0, 60, 30, 8, 2, 0 };
    static readonly int[] WEIGHT_SKIN_RARE = { 0, 0, 40, 35, 20, 5 };
    static readonly int[] WEIGHT_EGG_DROP = { 70, 10, 10, 10 };              // Rare_Egg index
    static readonly int[] WEIGHT_CHEST = { 60, 10, 15, 15 };                 // gold, gem, ruby, soulstone
    /// <summary>
    /// Rows follow the order of WEIGHT_CHEST; Get_Drop_Chest multiplies only the gold row's amount
    /// by player level + 1.
    /// </summary>
    static readonly int[,] CHEST_DROP = { { 100, 3, 6 }, { 1, 1, 3 }, { 2, 1, 3 }, { 2, 1, 3 } };   // amount, min, max items
    const int SKIN_MIX_SUCCESS = 20;        // % of a skin one star higher
    const int DROP_RANGE = 20;              // drops vary by +-20 %
    /// <summary>
    /// Persent_Egg_Drop adds 0.1 % per stage: stage 50 gives 5 + 5 = 10 %.
    /// </summary>
    const float CRISTAL_DROP = 10f, EGG_DROP = 5f, EGG_DROP_PER_STAGE = 0.1f;
    const int TAMING_FIND_LEGEND = 1, TAMING_FIND_NORMAL = 30;
    /// <summary>
    /// Both are indexed by the monster's MM_RARE: a rarity 5 monster is caught 5 % of the time and
    /// costs 300 gems.
    /// </summary>
    static readonly float[] TAMING_CATCH = { 0, 80, 60, 40, 20, 5 };
    static readonly int[] TAMING_GEM = { 0, 10, 20, 50, 100, 300 };

    const int RETURN_MIN_STAGE = 30;
    const double RETURN_GOLD = 1000;        // per stage
    /// <summary>
    /// Get_Return_Reward: stage 45 gives 45000 gold and 45 / 10 = 4 stones, the integer division
    /// dropping the rest.
    /// </summary>
    const int RETURN_STAGE_PER_STONE = 10;
    const double RETURN_2X_GEM = 100;

    /// <summary>
    /// Get_Quest_Level_Item reads entry lv / 5 - 1, so Lv.15 gives 24.
    /// </summary>
    static readonly int[] LEVEL_QUEST_REWARD = { 12, 18, 24, 13, 19, 25, 14, 20, 26, 17 };   // levels 5, 10 .. 50
    const int LEVEL_QUEST_STEP = 5;
    // repeat quest -> counter (1 play time, 2 videos, 3 kills, 4 merges, 5 eggs, 6 level-ups, 7 clears), target, gems
    static readonly int[] REPEAT_QUEST_KIND = { 0, 1, 2, 3, 4, 5, 6, 7, 7, 3 };
    /// <summary>
    /// The REPEAT_QUEST arrays run in parallel by quest number. Quests 7 and 8 share the clear
    /// counter and 3 and 9 the kill counter, so claiming one also lowers the other's progress.
    /// </summary>
    static readonly int[] REPEAT_QUEST_NEED = { 0, 3600, 3, 100, 50, 50, 10, 10, 50, 500 };
    static readonly int[] REPEAT_QUEST_GEM = { 0, 10, 10, 10, 10, 10, 10, 10, 30, 30 };
    /// <summary>
    /// Quest 10 at its last claimable Lv.9 needs 4 * 10 = 40 skins, the initial MAX_SKIN_INDEX.
    /// </summary>
    static readonly int[] NORMAL_QUEST_STEP = { 0, 10, 10, 10, 10, 10, 10, 10, 10, 10, 4 };   // target = step * (lv + 1)
    const int NORMAL_QUEST_REWARD = 5;      // times (lv + 1)
    const int BOOK_REWARD_GEM = 10;         // once for each monster and skin of the books

    // lab -> { value at Lv.0, value per Lv, price per Lv, max Lv, shown as: 0 number, 1 %, 2 seconds }
    static readonly Dictionary<int, float[]> LAB = new Dictionary<int, float[]> {
        { 0, new float[] { 5, 1, 100, 20, 0 } },        // eggs held
        { 1, new float[] { 60, -2, 100, 20, 2 } },      // seconds per egg
        { 2, new float[] { 15, 1, 200, 25, 0 } },       // field monsters
        { 3, new float[] { 1, 1, 1000, 5, 0 } },        // team slots
        { 4, new float[] { 0, 2, 300, 25, 1 } },        // hatchery: tier 2 egg
        { 5, new float[] { 0, 1, 300, 20, 1 } },        // merge one tier higher
        { 6, new float[] { 5, 1, 500, 20, 1 } },        // tier 11 from tier 10
        { 10, new float[] { 0, 1, 1000, 100, 1 } },     // training book: damage
        { 11, new float[] { 0, 1, 1000, 100, 1 } },     // hp
        { 12, new float[] { 0, 1, 2000, 50, 1 } },      // crit rate
        { 13, new float[] { 0, 2, 2000, 50, 1 } },      // crit damage
        { 20, new float[] { 1, 1, 50, 4, 0 } },         // rush tickets
        { 21, new float[] { 3600, -300, 50, 10, 2 } },  // seconds per rush ticket
        { 22, new float[] { 5, 1, 50, 20, 0 } },        // rush stages
        { 23, new float[] { 5, 1, 50, 20, 0 } },        // rush random extra stages
        { 40, new float[] { 0, 1, 500, 20, 1 } },       // hatcheries: tier 3..7 egg
        { 41, new float[] { 0, 1, 1000, 20, 1 } },
        { 42, new float[] { 0, 1, 1500, 20, 1 } },
        { 43, new float[] { 0, 1, 2000, 20, 1 } },
        { 44, new float[] { 0, 1, 2500, 20, 1 } },
    };
    /// <summary>
    /// The hatcheries form a chain: lab 40 needs lab 4 at Lv.5, and each later one needs the one
    /// before it (Get_Data_Lab_Hatch).
    /// </summary>
    const int LAB_HATCH = 4, FIRST_HATCH = 40, LAST_HATCH = 44, HATCH_NEED_LV = 5;
    const int LAB_FIELD = 2, LAB_TEAM = 3, LAB_MERGE_UP = 5, LAB_RARE_10TH = 6;
    const int LAB_BOOK_DAMAGE = 10, LAB_BOOK_HP = 11, LAB_BOOK_CRI_PER = 12, LAB_BOOK_CRI_DAM = 13;
    const int LAB_RUSH_TICKET = 20, LAB_RUSH_TIME = 21, LAB_RUSH_STAGE = 22, LAB_RUSH_ADDED = 23;

    // trainer skill -> { cooldown, value at Lv.0, value per Lv, learn price, upgrade price per Lv, needed skill, its Lv, shown as }
    static readonly float[,] TRAINER_SKILL = {
        { 0, 0, 0, 0, 0, 0, 0, 0 },
        { 60, 10, 1, 500, 100, 1, 0, 1 },       // heal %
        { 40, 5, 0.5f, 1000, 200, 1, 5, 2 },    // the others last seconds
        { 50, 5, 0.5f, 2000, 300, 2, 5, 2 },
        { 60, 5, 0.5f, 3000, 400, 3, 5, 2 },
        { 90, 5, 0.5f, 5000, 500, 4, 5, 2 },
    };

    // special abilities: 1 damage, 2 hp, 3 defense, 4 attack speed, 5 gold, 6 item, 7 crit rate, 8 crit damage,
    // 10 + (kind - 1) * 5 + element for damage (kind 1), hp (2) and defense (3) of one element
    const int SP_DAMAGE = 1, SP_HP = 2, SP_DEFENSE = 3, SP_AS = 4, SP_GOLD = 5, SP_ITEM = 6, SP_CRI_PER = 7, SP_CRI_DAM = 8;
    /// <summary>
    /// Checks use sp &gt; SP_ELEMENTAL, so code 10 itself is handled as a plain ability.
    /// </summary>
    const int SP_ELEMENTAL = 10;

    // text ids
    const int TEXT_TIME = 250, TEXT_RARE = 1000, TEXT_TYPE = 1010, TEXT_ELEMENTAL = 1020, TEXT_AREA = 1030, TEXT_MODE = 1040;
    const int TEXT_DIFFICULT = 1050, TEXT_SKILL = 1060, TEXT_RUNE = 1070, TEXT_SP = 1080, TEXT_TRAINER_SKILL = 1090, TEXT_LAB = 1100;
    const int INFOR_QUEST = 100, INFOR_QUEST_NORMAL = 120;

    /// <summary>
    /// Get_String_Number_Gold moves one entry per factor of 1000; values past the last suffix keep
    /// it and show more digits.
    /// </summary>
    static readonly string[] NUMBER_UNIT = { "", "K", "M", "B", "T", "Qa", "Qi" };
    /// <summary>
    /// Indexed by element 1..5, with index 0 plain white; COLOR_STAR is indexed by star, and its
    /// entry 5 also serves as Get_Color_Orange.
    /// </summary>
    static readonly Color[] COLOR_ELEMENTAL = { Color.white, new Color(1f, 0.3f, 0.3f), new Color(0.3f, 0.6f, 1f),
        new Color(0.4f, 0.9f, 0.3f), new Color(1f, 0.9f, 0.3f), new Color(0.7f, 0.4f, 1f) };
    static readonly Color[] COLOR_STAR = { Color.white, Color.white, new Color(0.4f, 0.9f, 0.3f),
        new Color(0.3f, 0.6f, 1f), new Color(0.7f, 0.4f, 1f), new Color(1f, 0.6f, 0.2f) };

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Looks up DataManager's gameData on every access, so the rules read the current save and hold
    /// no copy of it.
    /// </summary>
    GameData gd {
        get { return Singleton<DataManager>.Instance.gameData; }
    }

    //-------------------------------------------------
    //* Numbers and time ------------------------------
    //-------------------------------------------------
    public string Get_String_Number_Gold(double value_) {
        int unit_ = 0;
        // Worked: 1234567 becomes 1234.567 (K), then 1.234567 (M), and the loop stops;
        // floor(123.4567) / 100 = 1.23 gives "1.23M".
        while (value_ >= 1000 && unit_ < NUMBER_UNIT.Length - 1) {
            value_ /= 1000;
            unit_++;
        }
        // Truncates to two decimals rather than rounding; the 1e-6 keeps a product like 1.15 * 100
        // = 114.999… from dropping to 1.14.
        double shown_ = System.Math.Floor(value_ * 100 + 1e-6) / 100;
        // Below 1000 there is no suffix and decimals are dropped: 12.7 shows as 12.
        if (unit_ == 0) {
            shown_ = System.Math.Floor(value_);
        }
        // InvariantCulture keeps the point as the decimal separator; "0.##" hides trailing zeros,
        // so 1.50 shows as 1.5.
        return shown_.ToString("0.##", CultureInfo.InvariantCulture) + NUMBER_UNIT[unit_];
    }

    public string SecondToTime(int second_) {
        // Minutes are not wrapped into hours: 3725 s gives 62:05.
        return (second_ / 60).ToString("00") + ":" + (second_ % 60).ToString("00");
    }

    public string SecondToTime_3(int second_) {
        // 3725 s gives 01:02:05; hours past 99 simply show more digits.
        return (second_ / 3600).ToString("00") + ":" + (second_ / 60 % 60).ToString("00") + ":" + (second_ % 60).ToString("00");
    }

    public int Get_Length_With_Array_Not_0(int[] array_) {
        // Counts entries that are not 0, e.g. { 3, 0, 7 } gives 2.
        int count_ = 0;
        for (int i = 0; i < array_.Length; i++) {
            if (array_[i] != 0) {
                count_++;
            }
        }
        return count_;
    }

    //-------------------------------------------------
    //* Names and texts -------------------------------
    //-------------------------------------------------
    string Text(int id_) {
        return DataTableManager.Instance.GetLanguageData(id_);
    }

    public string Get_Name_Mergemon(int index_) {
        return DataTableManager.Instance.GetData_Name(DataTableManager.Instance.refMergemon[index_].MM_NAME_INT);
    }

    public string Get_Name_Rare(int rare_) {
        return Text(TEXT_RARE + rare_);
    }

    public string Get_Name_Type(int type_) {
        return Text(TEXT_TYPE + type_);
    }

    public string Get_Name_Elemental(int elemental_) {
        return Text(TEXT_ELEMENTAL + elemental_);
    }

    public string Get_String_Area_Name(int elemental_) {
        return Text(TEXT_AREA + elemental_);
    }

    public string Get_String_Mode(int mode_) {
        return Text(TEXT_MODE + mode_);
    }

    public string Get_String_Difficult(int difficult_) {
        return Text(TEXT_DIFFICULT + difficult_);
    }

    public string Get_Skill_Name_With_Star(int skill_, int star_) {
        return Text(TEXT_SKILL + skill_) + " Lv." + star_;
    }

    public string Get_Name_RuneAbility(int ability_) {
        return Text(TEXT_RUNE + ability_);
    }

    public string[] Get_String_Rune_FB(int ability_) {
        return new string[] { "+", "%" };
    }

    public string[] Get_String_Skin_Sp(int sp_) {
        if (sp_ > SP_ELEMENTAL) {
            // Elemental codes split into kind and element: 17 gives kind (17 - 11) / 5 + 1 = 2
            // (hp) and element 2, so the pair is the hp text and that element's name.
            int kind_ = (sp_ - SP_ELEMENTAL - 1) / 5 + 1;
            return new string[] { Text(TEXT_SP + kind_), Get_Name_Elemental(Sp_Elemental(sp_)) };
        }
        // Plain codes return their own text, paired with the text at TEXT_SP itself.
        return new string[] { Text(TEXT_SP + sp_), Text(TEXT_SP) };
    }

    public string Get_String_Trainer_Skill_Name(int skill_) {
        return Text(TEXT_TRAINER_SKILL + skill_);
    }

    public string[] Get_String_Trainer_Skill_FB(int skill_) {
        return Get_String_FB((int)TRAINER_SKILL[skill_, 7]);
    }

    public string Get_String_Hatch_Lab_Name(int lab_) {
        return Text(TEXT_LAB + lab_);
    }

    public string[] Get_String_Lab_FB(int lab_) {
        return Get_String_FB((int)LAB[lab_][4]);
    }

    /// <summary>
    /// Maps the shown-as column to { prefix, suffix }: 1 gives "+" and "%", 2 an empty prefix and
    /// the time text, and anything else two empty strings.
    /// </summary>
    string[] Get_String_FB(int shown_as_) {
        if (shown_as_ == 1) {
            return new string[] { "+", "%" };
        }
        if (shown_as_ == 2) {
            return new string[] { "", Text(TEXT_TIME) };
        }
        return new string[] { "", "" };
    }

    public string Quest_Text(int q_n) {
        return DataTableManager.Instance.GetInfortextData(INFOR_QUEST + q_n);
    }

    public string Quest_Text_Normal(int q_n) {
        return DataTableManager.Instance.GetInfortextData(INFOR_QUEST_NORMAL + q_n);
    }

    //-------------------------------------------------
    //* Colours and sprite names ----------------------
    //-------------------------------------------------
    public Color Get_Color_Orange() {
        return COLOR_STAR[5];
    }

    public Color Get_Color_By_Star(int star_) {
        return COLOR_STAR[star_];
    }

    public Color Get_Color_Elemental_By_Numb(int elemental_) {
        return COLOR_ELEMENTAL[elemental_];
    }

    public Color Get_Color_Elemental_By_Monster_Index(int index_) {
        return COLOR_ELEMENTAL[DataTableManager.Instance.refMergemon[index_].MM_ELEMENTAL];
    }

    public Color Get_Color_by_Sp(int sp_) {
        // Elemental codes take their element's colour; every other code takes the star 5 colour.
        if (sp_ > SP_ELEMENTAL) {
            return COLOR_ELEMENTAL[Sp_Elemental(sp_)];
        }
        return Get_Color_Orange();
    }

    // grade 1 "mm_12", grades 2 and 3 "mm_12_2", "mm_12_3", higher grades keep the grade 3 picture
    public string Get_String_Mergemon_Sprite_Name(int index_, int grade_) {
        if (grade_ <= 1) {
            return "mm_" + index_;
        }
        return "mm_" + index_ + "_" + Mathf.Min(grade_, 3);
    }

    public string Get_String_Monster_Img_Name(int index_, int grade_) {
        return Get_String_Mergemon_Sprite_Name(index_, grade_);
    }

    // the star message of Set_Star_Grade for a rarity
    public string Get_String_Star_Send(int rare_) {
        // Rarities other than 3, 4 and 5 fall back to the plain "SetStar" message.
        switch (rare_) {
            case 3: return "SetStar_Rare";
            case 4: return "SetStar_Unique";
            case 5: return "SetStar_Legend";
        }
        return "SetStar";
    }

    public string Get_String_Sprite_Star_Name_By_Rare(int rare_) {
        // Rarities up to 2 share the plain sprite; rarity 3 gives "star_full_3".
        if (rare_ <= 2) {
            return "star_full";
        }
        return "star_full_" + rare_;
    }

    //-------------------------------------------------
    //* Player level and tickets ----------------------
    //-------------------------------------------------
    public float Need_Exp(int lv_) {
        return EXP_NEED * (lv_ + 1);
    }

    // exp from a defeated monster of that level
    public int Get_Exp_by_PlayerLv(int lv_) {
        // A level 9 monster gives 10 exp.
        return lv_ + 1;
    }

    /// <summary>
    /// All four ticket kinds share MAX_TICKET; the tower has its own cap.
    /// </summary>
    public int MAX_TICKET_1() { return MAX_TICKET; }
    public int MAX_TICKET_2() { return MAX_TICKET; }
    public int MAX_TICKET_3() { return MAX_TICKET; }
    public int MAX_TICKET_4() { return MAX_TICKET; }
    public int MAX_TICKET_TOWER() { return MAX_TICKET_TOWER_; }

    public int Get_Price_Ticket(int ticket_) {
        return PRICE_TICKET[ticket_];
    }

    //-------------------------------------------------
    //* Lab, training book, rush, trainer skills ------
    //-------------------------------------------------
    // { value at lv, price of the next level, max lv }
    public float[] Get_Data_Lab_Value(int lab_, int lv_) {
        // Worked for lab 1 at Lv.5: 60 - 2 * 5 = 50 seconds, next level 100 * 6 = 600, max 20. The
        // value is not clamped, so callers keep lv_ within the max; a lab id missing from LAB
        // throws KeyNotFoundException.
        float[] row_ = LAB[lab_];
        return new float[] { row_[0] + row_[1] * lv_, row_[2] * (lv_ + 1), row_[3] };
    }

    float Lab_Value(int lab_) {
        // Reads the saved level by lab id, so gd.Lab_Upgrade_Lv needs an entry at every key of
        // LAB, up to 44.
        return Get_Data_Lab_Value(lab_, gd.Lab_Upgrade_Lv[lab_])[0];
    }

    // { lab that must be upgraded first, its level }
    public int[] Get_Data_Lab_Hatch(int lab_) {
        // Lab 40 depends on lab 4 and labs 41..44 on the id before them, e.g. 42 gives { 41, 5 }.
        return new int[] { lab_ == FIRST_HATCH ? LAB_HATCH : lab_ - 1, HATCH_NEED_LV };
    }

    /// <summary>
    /// These casts lose nothing because the rows they read start and step by whole numbers.
    /// </summary>
    public int Now_Max_Normal_Mergemon() { return (int)Lab_Value(LAB_FIELD); }
    public int Now_Max_Rare_Mergemon() { return (int)Lab_Value(LAB_TEAM); }
    public float Persent_Merge_Up() { return Lab_Value(LAB_MERGE_UP); }
    public float Persent_Rare_10Th() { return Lab_Value(LAB_RARE_10TH); }

    public int Training_Book_Damage_Per() { return (int)Lab_Value(LAB_BOOK_DAMAGE); }
    public int Training_Book_Hp_Per() { return (int)Lab_Value(LAB_BOOK_HP); }
    public int Training_Book_CriPer_Per() { return (int)Lab_Value(LAB_BOOK_CRI_PER); }
    public int Training_Book_CriDam_Per() { return (int)Lab_Value(LAB_BOOK_CRI_DAM); }

    public int MAX_FASTMOVE_TICKET() { return (int)Lab_Value(LAB_RUSH_TICKET); }
    /// <summary>
    /// Lab 21 starts at 3600 seconds and loses 300 per level, so Lv.10 gives 600.
    /// </summary>
    public int MAX_TIME_FASTMOVE() { return (int)Lab_Value(LAB_RUSH_TIME); }
    public int GetData_FastMove_Stage() { return (int)Lab_Value(LAB_RUSH_STAGE); }
    public int GetData_FastMove_Stage_Added() { return (int)Lab_Value(LAB_RUSH_ADDED); }

    // stages a rush moves forward, never past the best stage (gap_ stages ahead)
    public int GetData_FastMove_PlusStage(int gap_) {
        // Int Random.Range excludes the upper bound, so the extra is 0..added; at Lv.0 a rush
        // moves 5 to 10 stages, cut to gap_.
        int plus_ = GetData_FastMove_Stage() + Random.Range(0, GetData_FastMove_Stage_Added() + 1);
        return Mathf.Min(plus_, gap_);
    }

    // the tier a new egg hatches into: each hatchery, highest first, then the first hatchery lab
    public int Egg_To_Elemental_Mergemon() {
        // Each hatchery rolls once, highest first: lab 44 gives tier 44 - 40 + 3 = 7 and lab 40
        // tier 3. A lower lab rolls only after the higher ones fail, and a lab at Lv.0 has chance
        // 0, so it never wins.
        for (int i = LAST_HATCH; i >= FIRST_HATCH; i--) {
            if (Random.Range(0f, 100f) < Lab_Value(i)) {
                return i - FIRST_HATCH + 3;
            }
        }
        // Then lab 4 (2 % per level) rolls for tier 2; if every roll fails the egg is tier 1.
        if (Random.Range(0f, 100f) < Lab_Value(LAB_HATCH)) {
            return 2;
        }
        return 1;
    }

    // { cooldown, value, learn price, price of the next level, needed skill, its level }
    public float[] Get_Data_Trainer_Skill_Value(int skill_, int lv_) {
        // Worked for skill 2 at Lv.4: cooldown 40, value 5 + 0.5 * 4 = 7, learn 1000, next level
        // 200 * 5 = 1000, needing skill 1 at Lv.5.
        return new float[] { TRAINER_SKILL[skill_, 0], TRAINER_SKILL[skill_, 1] + TRAINER_SKILL[skill_, 2] * lv_,
            TRAINER_SKILL[skill_, 3], TRAINER_SKILL[skill_, 4] * (lv_ + 1), TRAINER_SKILL[skill_, 5], TRAINER_SKILL[skill_, 6] };
    }

    public int MAX_LV_SKILL(int skill_) {
        // Every skill shares MAX_SKILL_LV.
        return MAX_SKILL_LV;
    }

    public float Get_Trainer_Skill_Coldtime(int skill_) {
        // Both read the saved level of that skill; the cooldown column doesn't change with level,
        // while the value grows.
        return Get_Data_Trainer_Skill_Value(skill_, gd.Skill_Lv[skill_])[0];
    }

    public float Get_Trainer_Skill_Val(int skill_) {
        return Get_Data_Trainer_Skill_Value(skill_, gd.Skill_Lv[skill_])[1];
    }

    //-------------------------------------------------
    //* Monsters: levels, stars, upgrades -------------
    //-------------------------------------------------
    public int MAX_MERGEMON_MATERIAL() { return MAX_MATERIAL; }
    public int MAX_Lv_Mergemon_Normal() { return MAX_LV_NORMAL; }
    public int MAX_Lv_Mergemon_Rare(int grade_) { return grade_ * LV_PER_GRADE; }
    public int MAX_Upgrade_Elemental_Stone() { return MAX_PLUS_LV; }

    public double Get_Price_Lvup_Mergemon_Rare(int lv_) {
        // Raising Lv.9 costs 200 * 10 = 2000 gold.
        return PRICE_LVUP_RARE * (lv_ + 1);
    }

    public double Get_Price_Lvup_Mergemon_Normal(int lv_) {
        return PRICE_LVUP_NORMAL * (lv_ + 1);
    }

    public double Get_Price_Upgrade_Mergemon_Rare(int plus_lv_) {
        // Elemental stones for the next upgrade: from Lv.4 it costs 10 * 5 = 50.
        return PRICE_PLUS * (plus_lv_ + 1);
    }

    // { copies, soulstones, gold }; nothing is enough past the last grade
    public double[] Get_Need_Price_Evolution(int grade_) {
        // At MAX_GRADE or above these maxima are never reached, so any owned amount falls short
        // and evolution can't be paid for.
        if (grade_ >= MAX_GRADE) {
            return new double[] { int.MaxValue, double.MaxValue, double.MaxValue };
        }
        return new double[] { grade_, EVOL_SOULSTONE * grade_, EVOL_GOLD * grade_ };
    }

    public int Get_Soul_By_Rare(int rare_) {
        return SOUL_BY_RARE[rare_];
    }

    // field monsters of that tier on the field
    public int Check_Have_Normal_Mergemon(int index_) {
        // Counts matching entries of gd.Index_MM_Normal, so each duplicate counts, and passing 0
        // counts the entries holding 0.
        int count_ = 0;
        for (int i = 0; i < gd.Index_MM_Normal.Length; i++) {
            if (gd.Index_MM_Normal[i] == index_) {
                count_++;
            }
        }
        return count_;
    }

    float Stat_By_Lv(int base_, int lv_) {
        // Computed in float, so odd bases give fractions: base 15 at Lv.1 gives 16.5.
        return base_ * (100f + lv_ * STAT_PER_LV) / 100f;
    }

    public float Get_Damage_By_Lv(int index_, int lv_) {
        return Stat_By_Lv(DataTableManager.Instance.refMergemon[index_].MM_DAMAGE, lv_);
    }

    public double Get_Hp_By_Lv(int index_, int lv_) {
        return Stat_By_Lv(DataTableManager.Instance.refMergemon[index_].MM_HP, lv_);
    }

    public float Get_Defense_By_Lv(int index_, int lv_) {
        return Stat_By_Lv(DataTableManager.Instance.refMergemon[index_].MM_DEFENSE, lv_);
    }

    // each star multiplies the base stats
    public int Star_Plus_Damage(int star_) { return star_; }
    public int Star_Plus_Hp(int star_) { return star_; }
    public int Star_Plus_Defense(int star_) { return star_; }

    public int Get_Damage_By_Lv_Star_(int index_, int lv_, int star_) {
        // Star 0 yields 0, and the cast truncates: 16.5 damage at star 3 gives 49.
        return (int)(Get_Damage_By_Lv(index_, lv_) * Star_Plus_Damage(star_));
    }

    public double Get_Hp_By_Lv_Star_(int index_, int lv_, int star_) {
        return System.Math.Floor(Get_Hp_By_Lv(index_, lv_) * Star_Plus_Hp(star_));
    }

    public int Get_Defense_By_Lv_Star_(int index_, int lv_, int star_) {
        return (int)(Get_Defense_By_Lv(index_, lv_) * Star_Plus_Defense(star_));
    }

    public int Total_Damage_MMR_By_Lv(int index_, int lv_, int star_) {
        // Applies the damage upgrade percent with integer maths: 300 with Lv.5 upgrades (10 %)
        // gives 300 * 110 / 100 = 330. The percent always comes from the save for index_, whatever
        // lv_ and star_ are passed.
        return Get_Damage_By_Lv_Star_(index_, lv_, star_) * (100 + Get_Plus_Damage_Persent_By_Upgrade(index_)) / 100;
    }

    public double Total_Hp_MMR_By_Lv(int index_, int lv_, int star_) {
        return System.Math.Floor(Get_Hp_By_Lv_Star_(index_, lv_, star_) * (100 + Get_Plus_Hp_Persent_By_Upgrade(index_)) / 100);
    }

    public int Total_Defense_MMR_By_Lv(int index_, int lv_, int star_) {
        return Get_Defense_By_Lv_Star_(index_, lv_, star_) * (100 + Get_Plus_Defense_Persent_By_Upgrade(index_)) / 100;
    }

    // the team's damage, hp and defense added up
    public double Check_Now_Team_Power() {
        // Empty slots hold 0 and are skipped; level and grade come from the save by monster id,
        // and an empty team gives 0.
        double power_ = 0;
        for (int i = 0; i < gd.Index_MM_Rare.Length; i++) {
            int index_ = gd.Index_MM_Rare[i];
            if (index_ != 0) {
                int lv_ = gd.MergeMon_Lv[index_];
                int star_ = gd.MergeMon_Grade[index_];
                power_ += Total_Damage_MMR_By_Lv(index_, lv_, star_) + Total_Hp_MMR_By_Lv(index_, lv_, star_) + Total_Defense_MMR_By_Lv(index_, lv_, star_);
            }
        }
        return power_;
    }

    public float Get_Plus_Damage_Persent_By_Lv(int lv_) { return PLUS_DAMAGE * lv_; }
    public float Get_Plus_Hp_Persent_By_Lv(int lv_) { return PLUS_HP * lv_; }
    public float Get_Plus_Cri_Per_Persent_By_Lv(int lv_) { return PLUS_CRI_PER * lv_; }
    public float Get_Plus_Defense_Persent_By_Lv(int lv_) { return PLUS_DEFENSE * lv_; }
    public float Get_Plus_Cri_Dam_Persent_By_Lv(int lv_) { return PLUS_CRI_DAM * lv_; }
    public float Get_Plus_TrueDam_Persent_By_Lv(int lv_) { return PLUS_TRUE_DAM * lv_; }

    /// <summary>
    /// Each stat has its own saved upgrade array: Plus_1 to Plus_6 are damage, hp, crit rate,
    /// defense, crit damage and true damage.
    /// </summary>
    public int Get_Plus_Damage_Persent_By_Upgrade(int index_) { return (int)Get_Plus_Damage_Persent_By_Lv(gd.MergeMon_Plus_1[index_]); }
    public int Get_Plus_Hp_Persent_By_Upgrade(int index_) { return (int)Get_Plus_Hp_Persent_By_Lv(gd.MergeMon_Plus_2[index_]); }
    public int Get_Plus_Cri_Per_Persent_By_Upgrade(int index_) { return (int)Get_Plus_Cri_Per_Persent_By_Lv(gd.MergeMon_Plus_3[index_]); }
    public int Get_Plus_Defense_Persent_By_Upgrade(int index_) { return (int)Get_Plus_Defense_Persent_By_Lv(gd.MergeMon_Plus_4[index_]); }
    public int Get_Plus_Cri_Dam_Persent_By_Upgrade(int index_) { return (int)Get_Plus_Cri_Dam_Persent_By_Lv(gd.MergeMon_Plus_5[index_]); }
    public int Get_Plus_True_Dam_Persent_By_Upgrade(int index_) { return (int)Get_Plus_TrueDam_Persent_By_Lv(gd.MergeMon_Plus_6[index_]); }

    public int Get_Plus_All(int index_) {
        // Sums the six upgrade levels of one monster.
        return gd.MergeMon_Plus_1[index_] + gd.MergeMon_Plus_2[index_] + gd.MergeMon_Plus_3[index_]
            + gd.MergeMon_Plus_4[index_] + gd.MergeMon_Plus_5[index_] + gd.MergeMon_Plus_6[index_];
    }

    public int Default_Cri_Per() { return DEFAULT_CRI_PER; }
    public int Default_Cri_Dam() { return DEFAULT_CRI_DAM; }
    public int Default_True_Dam() { return DEFAULT_TRUE_DAM; }

    //-------------------------------------------------
    //* Skins, collections, passives ------------------
    //-------------------------------------------------
    int Sp_Elemental(int sp_) {
        // Inverse of 10 + (kind - 1) * 5 + element: 22 (defense, element 2) gives 11 % 5 + 1 = 2.
        return (sp_ - SP_ELEMENTAL - 1) % 5 + 1;
    }

    int Sp_Skin(int sp_) {
        // The selected skin carries one special ability; its value counts only when its index
        // matches sp_, otherwise 0.
        RefSkin skin_ = DataTableManager.Instance.refSkin[gd.Selected_Trainer];
        return skin_.S_SP_INDEX == sp_ ? skin_.S_SP_VALUE : 0;
    }

    // the team monsters' passive effects; they grow with the grade
    int Sp_Team(int sp_) {
        int value_ = 0;
        for (int i = 0; i < gd.Index_MM_Rare.Length; i++) {
            int index_ = gd.Index_MM_Rare[i];
            // A passive of value 3 on a grade 4 monster adds 12; the same monster id twice in the
            // team counts twice.
            if (index_ != 0 && DataTableManager.Instance.refMergemon[index_].MM_Passive_Effect_Index == sp_) {
                value_ += DataTableManager.Instance.refMergemon[index_].MM_Passive_Effect_Value * gd.MergeMon_Grade[index_];
            }
        }
        return value_;
    }

    // the collections whose skins are all owned
    int Sp_Collect(int sp_) {
        int value_ = 0;
        foreach (RefSkinCollect collect_ in DataTableManager.Instance.refSkinCollect.Values) {
            // Six skin slots; a 0 marks an unused slot, which doesn't need to be owned.
            int[] skins_ = { collect_.S_SCO_S1, collect_.S_SCO_S2, collect_.S_SCO_S3, collect_.S_SCO_S4, collect_.S_SCO_S5, collect_.S_SCO_S6 };
            bool done_ = true;
            for (int i = 0; i < skins_.Length; i++) {
                // Trainer_Bool is indexed by skin id.
                if (skins_[i] != 0 && !gd.Trainer_Bool[skins_[i]]) {
                    done_ = false;
                }
            }
            // Every finished collection with that ability adds its value, so several can stack.
            if (done_ && collect_.S_SCO_SP_INDEX == sp_) {
                value_ += collect_.S_SCO_SP_VALUE;
            }
        }
        return value_;
    }

    RefSkin Skin_Now() {
        return DataTableManager.Instance.refSkin[gd.Selected_Trainer];
    }

    /// <summary>
    /// Each is the selected skin's base bonus plus its special ability when the code matches.
    /// </summary>
    public int Skin_Damge_Per() { return Skin_Now().S_A_DAMAGE + Sp_Skin(SP_DAMAGE); }
    public int Skin_Hp_Per() { return Skin_Now().S_A_HP + Sp_Skin(SP_HP); }
    public int Skin_Defense_Per() { return Skin_Now().S_A_DEFENSE + Sp_Skin(SP_DEFENSE); }
    public int Skin_ATK_Speed_Per() { return Skin_Now().S_A_ATTACK_SPEED + Sp_Skin(SP_AS); }
    public int Skin_Gold_Per() { return Skin_Now().S_A_GETGOLD + Sp_Skin(SP_GOLD); }
    public int Skin_Item_Per() { return Skin_Now().S_A_GETITEM + Sp_Skin(SP_ITEM); }

    public int GetData_SkinCL_Added_Damage_All() { return Sp_Collect(SP_DAMAGE); }
    public int GetData_SkinCL_Added_Hp_All() { return Sp_Collect(SP_HP); }
    public int GetData_SkinCL_Added_Def_All() { return Sp_Collect(SP_DEFENSE); }
    public int GetData_SkinCL_Added_As_All() { return Sp_Collect(SP_AS); }
    public int GetData_SkinCL_Added_Get_Gold_All() { return Sp_Collect(SP_GOLD); }
    public int GetData_SkinCL_Added_Get_Item_All() { return Sp_Collect(SP_ITEM); }
    public int GetData_SkinCL_Added_Cri_Per_All() { return Sp_Collect(SP_CRI_PER); }
    public int GetData_SkinCL_Added_Cri_Dam_All() { return Sp_Collect(SP_CRI_DAM); }

    /// <summary>
    /// Elemental codes: damage 10 + e, hp 15 + e, defense 20 + e, the layout Sp_Elemental reads
    /// back.
    /// </summary>
    public int GetData_SkinCL_Added_Damage_Elemental(int elemental_) { return Sp_Collect(SP_ELEMENTAL + elemental_); }
    public int GetData_SkinCL_Added_Hp_Elemental(int elemental_) { return Sp_Collect(SP_ELEMENTAL + 5 + elemental_); }
    public int GetData_SkinCL_Added_Defense_Elemental(int elemental_) { return Sp_Collect(SP_ELEMENTAL + 10 + elemental_); }

    public int Elemental_Damage_Per(int elemental_) { return Sp_Skin(SP_ELEMENTAL + elemental_); }
    public int Elemental_Hp_Per(int elemental_) { return Sp_Skin(SP_ELEMENTAL + 5 + elemental_); }
    public int Elemental_Defense_Per(int elemental_) { return Sp_Skin(SP_ELEMENTAL + 10 + elemental_); }

    /// <summary>
    /// Team passives of an element come from Sp_Team and so grow with each monster's grade.
    /// </summary>
    public int Elemental_Damage_Per_Mergemon_PE(int elemental_) { return Sp_Team(SP_ELEMENTAL + elemental_); }
    public int Elemental_Hp_Per_Mergemon_PE(int elemental_) { return Sp_Team(SP_ELEMENTAL + 5 + elemental_); }
    public int Elemental_Defense_Per_Mergemon_PE(int elemental_) { return Sp_Team(SP_ELEMENTAL + 10 + elemental_); }

    /// <summary>
    /// Skin bonus and finished collections add up; team passives are not part of these totals.
    /// </summary>
    public int Total_Get_Gold_Per() { return Skin_Gold_Per() + GetData_SkinCL_Added_Get_Gold_All(); }
    public float Total_Get_Item_Per() { return Skin_Item_Per() + GetData_SkinCL_Added_Get_Item_All(); }

    //-------------------------------------------------
    //* Draws -----------------------------------------
    //-------------------------------------------------
    int Draw_By_Weight(int[] weight_) {
        // Sums the weights, picks 0..total-1 and walks the table, subtracting each weight. With
        // WEIGHT_RARE and a pick of 85: indexes 0..2 weigh 0, 85 is not under 80 so 5 remains, and
        // 5 < 17 returns 4. An all-zero table returns 0.
        int total_ = 0;
        for (int i = 0; i < weight_.Length; i++) {
            total_ += weight_[i];
        }
        int pick_ = Random.Range(0, total_);
        for (int i = 0; i < weight_.Length; i++) {
            if (pick_ < weight_[i]) {
                return i;
            }
            pick_ -= weight_[i];
        }
        return 0;
    }

    // a random monster of that rarity and, unless elemental_ is 0, of that element
    int Draw_Mergemon(int rare_, int elemental_) {
        // Scans ids 1..MAX_MERGEMON_INDEX; with no match the list is empty and pick_[0] throws
        // ArgumentOutOfRangeException.
        List<int> pick_ = new List<int>();
        for (int i = 1; i <= MAX_MERGEMON_INDEX; i++) {
            RefMergemon mon_ = DataTableManager.Instance.refMergemon[i];
            if (mon_.MM_RARE == rare_ && (elemental_ == 0 || mon_.MM_ELEMENTAL == elemental_)) {
                pick_.Add(i);
            }
        }
        return pick_[Random.Range(0, pick_.Count)];
    }

    public int Draw_Rare_Normal() { return Draw_By_Weight(WEIGHT_RARE); }
    /// <summary>
    /// Int Random.Range excludes the upper bound: normal elements are 1..3 and mutant ones 4..5.
    /// </summary>
    public int Draw_Elemental_Normal() { return Random.Range(1, 4); }
    public int Draw_Elemental_Mutant() { return Random.Range(4, 6); }

    public int Get_Index_Draw_Mergemon(int rare_) {
        return Draw_Mergemon(rare_, 0);
    }

    public int Get_Index_Draw_Mergemon_With_Type(int rare_, int elemental_) {
        return Draw_Mergemon(rare_, elemental_);
    }

    public int Get_Star_Draw_Skin_Normal() { return Draw_By_Weight(WEIGHT_SKIN_NORMAL); }
    public int Get_Star_Draw_Skin_Rare() { return Draw_By_Weight(WEIGHT_SKIN_RARE); }

    public int Get_Index_Skin_By_Star(int star_) {
        List<int> pick_ = new List<int>();
        for (int i = 1; i <= MAX_SKIN_INDEX; i++) {
            // Uniform among skins 1..MAX_SKIN_INDEX with that star; with none the pick throws, as
            // in Draw_Mergemon.
            if (DataTableManager.Instance.refSkin[i].S_STAR == star_) {
                pick_.Add(i);
            }
        }
        return pick_[Random.Range(0, pick_.Count)];
    }

    // 1 when four skins mix into one a star higher
    public int Get_Skin_Mix_Success(int star_) {
        // A 20 % chance below MAX_SKIN_STAR; a 5-star skin never succeeds.
        if (star_ < MAX_SKIN_STAR && Random.Range(0, 100) < SKIN_MIX_SUCCESS) {
            return 1;
        }
        return 0;
    }

    public int Get_Rune_Star_By_min_max(int min_, int max_) {
        // The + 1 makes max_ reachable.
        return Random.Range(min_, max_ + 1);
    }

    // a rune's rarity reaches its star at most
    public int Get_Rune_Grade(int star_) {
        // Star 3 gives 1..3, and any star of 5 or more gives 1..5.
        return Random.Range(1, Mathf.Min(star_, 5) + 1);
    }

    public int Get_Rune_Index_By_Star_Type_Grade(int star_, int type_, int grade_) {
        List<int> pick_ = new List<int>();
        // Matches all three fields over the whole rune table; no match throws, as in
        // Draw_Mergemon.
        foreach (KeyValuePair<int, RefRune> rune_ in DataTableManager.Instance.refRune) {
            if (rune_.Value.R_STAR == star_ && rune_.Value.R_TYPE == type_ && rune_.Value.R_GRADE == grade_) {
                pick_.Add(rune_.Key);
            }
        }
        return pick_[Random.Range(0, pick_.Count)];
    }

    public int Get_Random_Drop(int value_) {
        // Value 100 gives 80..120; value 7 gives 7 * 80 / 100 = 5 to 7 * 120 / 100 = 8, as integer
        // division truncates both ends.
        return Random.Range(value_ * (100 - DROP_RANGE) / 100, value_ * (100 + DROP_RANGE) / 100 + 1);
    }

    public float Persent_Cristal_Drop() { return CRISTAL_DROP; }

    public float Persent_Egg_Drop(int mode_, int stage_) {
        return EGG_DROP + stage_ * EGG_DROP_PER_STAGE;
    }

    public int Get_Egg_Drop_Type() { return Draw_By_Weight(WEIGHT_EGG_DROP); }

    public int Get_Chest_Type() { return Draw_By_Weight(WEIGHT_CHEST); }

    // { amount per item, least items, most items }; chest gold grows with the player level
    public int[] Get_Drop_Chest(int type_) {
        int amount_ = CHEST_DROP[type_, 0];
        if (type_ == 0) {
            // Gold chest: 100 per item times level + 1, so Lv.9 gives 1000 per item, 3 to 6 items.
            amount_ *= gd.playerLevel + 1;
        }
        return new int[] { amount_, CHEST_DROP[type_, 1], CHEST_DROP[type_, 2] };
    }

    public int Persent_Legend_Taming_Finding() { return TAMING_FIND_LEGEND; }
    public int Persent_Normal_Taming_Finding() { return TAMING_FIND_NORMAL; }
    public int Max_Taming_Egg() { return MAX_TAMING_EGG; }

    public float Persent_Taming_By_M_Index(int index_) {
        return TAMING_CATCH[DataTableManager.Instance.refMergemon[index_].MM_RARE];
    }

    public int Get_Price_Taming_By_M_Index(int index_) {
        return TAMING_GEM[DataTableManager.Instance.refMergemon[index_].MM_RARE];
    }

    //-------------------------------------------------
    //* Runes -----------------------------------------
    //-------------------------------------------------
    public int MAX_LV_RUNE() { return MAX_RUNE_LV; }

    public int Get_Data_Rune(int index_, int lv_) {
        RefRune rune_ = DataTableManager.Instance.refRune[index_];
        // Grows by R_AB_UP per level up to R_MAX_VALUE, then truncated: default 5 and step 2 at
        // Lv.10 give 25, capped at a max of 20.
        return (int)Mathf.Min(rune_.R_AB_DEFAULT + rune_.R_AB_UP * lv_, rune_.R_MAX_VALUE);
    }

    /// <summary>
    /// Star 3 at Lv.4: upgrade 500 * 3 * 5 = 7500, sell 1500, unequip 30.
    /// </summary>
    public double Get_Price_Upgrade_Rune(int lv_, int star_) { return RUNE_PRICE_UPGRADE * star_ * (lv_ + 1); }
    public double Get_Price_Sell_Rune(int lv_, int star_) { return RUNE_PRICE_SELL * star_ * (lv_ + 1); }
    public int Get_Price_Unequip_Rune(int star_) { return RUNE_PRICE_UNEQUIP * star_; }

    public int Get_Rune_Upgrade_Persent(int star_, int lv_) {
        return 100 - (star_ + lv_) * RUNE_UPGRADE_FALL;
    }

    int[] Rune_Inven(int type_) {
        // Types 1..3 have their own arrays; any other value reads type 4's.
        switch (type_) {
            case 1: return gd.Inven_Rune_Index_Type_1;
            case 2: return gd.Inven_Rune_Index_Type_2;
            case 3: return gd.Inven_Rune_Index_Type_3;
        }
        return gd.Inven_Rune_Index_Type_4;
    }

    // the first free inventory slot of that type (slot 0 is the equipped one), 0 when full
    public int Check_Rune_Inven_Empty_Place(int type_) {
        int[] inven_ = Rune_Inven(type_);
        // Starts at 1, so a returned 0 can only mean that the type is full.
        for (int i = 1; i < inven_.Length; i++) {
            if (inven_[i] == 0) {
                return i;
            }
        }
        return 0;
    }

    // true while every rune type still has a free slot
    public bool Check_Rune_Inven_Empty() {
        // Returns false as soon as any of types 1..4 is full.
        for (int t = 1; t <= 4; t++) {
            if (Check_Rune_Inven_Empty_Place(t) == 0) {
                return false;
            }
        }
        return true;
    }

    // the badges Lobby_UI_Script shows for a new rune of a type or a new skin of a star; 0 clears them
    public void Set_RedIcon_Rune(int type_, int index_) {
        // Keys are per type or star, so a later call for the same one replaces the earlier index.
        PlayerPrefs.SetInt("red_rune_" + type_, index_);
    }

    public void Set_RedIcon_Skin(int star_, int index_) {
        PlayerPrefs.SetInt("red_trainer_" + star_, index_);
    }

    //-------------------------------------------------
    //* Shop prices and mileage -----------------------
    //-------------------------------------------------
    public int Need_Price_Buy_Mergemon_Mat(int tier_) { return PRICE_MAT_GEM * tier_; }
    public int Need_Price_Buy_Mergemon_Rare_Cristal(int rare_) { return PRICE_RARE_CRISTAL[rare_]; }
    public int Need_Price_Buy_Mergemon_Rare_Mileage(int rare_) { return PRICE_RARE_MILEAGE[rare_]; }
    public int Get_Price_Skin_1x_gem() { return PRICE_SKIN_1X_GEM; }
    public int Get_Price_Skin_11x_gem() { return PRICE_SKIN_11X_GEM; }
    public int Get_Price_Skin_11x_gold() { return PRICE_SKIN_11X_GOLD; }
    /// <summary>
    /// Integer division: 250 gems give 25 mileage, and 9 give none.
    /// </summary>
    public int Get_Mileage_by_use_gem(int gem_) { return gem_ / GEM_PER_MILEAGE; }
    public int Get_Mileage_Price_Skinbox() { return PRICE_MILEAGE_SKINBOX; }
    public int Get_Mileage_Price_Cristal(int cristal_) { return PRICE_MILEAGE_CRISTAL[cristal_]; }

    //-------------------------------------------------
    //* Return ----------------------------------------
    //-------------------------------------------------
    public int Get_Minium_Return_Stage() { return RETURN_MIN_STAGE; }

    // { gold, stones of elements 1..5, gems for the double reward }: the area's own stones
    public double[] Get_Return_Reward(int elemental_, int stage_) {
        // Seven slots: 0 gold, 1..5 stones by element, 6 gems. elemental_ must be 1..5 so the
        // stones land between them; the other stone slots stay 0.
        double[] reward_ = new double[7];
        reward_[0] = RETURN_GOLD * stage_;
        reward_[elemental_] = stage_ / RETURN_STAGE_PER_STONE;
        reward_[6] = RETURN_2X_GEM;
        return reward_;
    }

    //-------------------------------------------------
    //* Quests ----------------------------------------
    //-------------------------------------------------
    public int Get_Gem_Book_Reward() { return BOOK_REWARD_GEM; }

    // { reward type, monster } of the level quest; only every fifth level up to 50 has one
    public int[] Get_Quest_Level_Item(int lv_) {
        // Only multiples of 5 up to 50 pass. lv_ must be positive: 0 passes both checks and would
        // index -1.
        if (lv_ % LEVEL_QUEST_STEP != 0 || lv_ / LEVEL_QUEST_STEP > LEVEL_QUEST_REWARD.Length) {
            return new int[] { 0, 0 };
        }
        // Lv.15 gives { 1, LEVEL_QUEST_REWARD[2] } = { 1, 24 }.
        return new int[] { 1, LEVEL_QUEST_REWARD[lv_ / LEVEL_QUEST_STEP - 1] };
    }

    // discovering a field tier gives one monster of the tier below
    public int Get_Quest_Merge_Item(int tier_) {
        // Tier 5 gives a tier 4 monster.
        return tier_ - 1;
    }

    int Quest_Counter(int kind_) {
        switch (kind_) {
            case 1: return gd.Infor_PlayTime;
            case 2: return gd.Infor_ViewVideo;
            case 3: return gd.Infor_Kill_Monster;
            case 4: return gd.Infor_Merge;
            case 5: return gd.Infor_EggBreak;
            case 6: return gd.Infor_MM_Lvup;
        }
        // Kind 7 and any unknown kind read the clear counter, so quest 0 (kind 0, target 0) reads
        // it too.
        return gd.Infor_Clear_Number;
    }

    // { target, progress } of a repeat quest
    public int[] Quest_Data(int q_n) {
        // Quest 3 gives { 100, kills so far }.
        return new int[] { REPEAT_QUEST_NEED[q_n], Quest_Counter(REPEAT_QUEST_KIND[q_n]) };
    }

    public bool Quest_Bool(int q_n) {
        int[] data_ = Quest_Data(q_n);
        // Claimable once progress reaches the target; quest 0's target of 0 is always met.
        return data_[1] >= data_[0];
    }

    public int Quest_Get_Gem(int q_n) {
        return REPEAT_QUEST_GEM[q_n];
    }

    // a claimed repeat quest takes its target off its counter
    public void Quest_Minus(int q_n) {
        // Subtracting rather than zeroing keeps progress past the target: claiming quest 3 at 130
        // kills leaves 30. Called before Quest_Bool holds, the counter drops below 0, and kind 0
        // matches no case and changes nothing.
        int need_ = REPEAT_QUEST_NEED[q_n];
        switch (REPEAT_QUEST_KIND[q_n]) {
            case 1: gd.Infor_PlayTime -= need_; break;
            case 2: gd.Infor_ViewVideo -= need_; break;
            case 3: gd.Infor_Kill_Monster -= need_; break;
            case 4: gd.Infor_Merge -= need_; break;
            case 5: gd.Infor_EggBreak -= need_; break;
            case 6: gd.Infor_MM_Lvup -= need_; break;
            case 7: gd.Infor_Clear_Number -= need_; break;
        }
    }

    // normal quests 1..5: best stage of the area of that element; 6..8 explore, golem and dragon clears;
    // 9 tower floors; 10 skins owned
    int Quest_Now_Normal(int q_n) {
        // Quests 1..5 read Max_Stage by element number; q_n 0 reads Max_Stage[0].
        if (q_n <= 5) {
            return gd.Max_Stage[q_n];
        }
        switch (q_n) {
            case 6: return gd.Max_Mode_Clear[0];
            case 7: return gd.Max_Mode_Clear[1];
            case 8: return gd.Max_Mode_Clear[2];
            case 9: return gd.Max_Tower[0];
        }
        // Quest 10 and any higher number count owned skins 1..MAX_SKIN_INDEX.
        int skins_ = 0;
        for (int i = 1; i <= MAX_SKIN_INDEX; i++) {
            if (gd.Trainer_Bool[i]) {
                skins_++;
            }
        }
        return skins_;
    }

    // { target, progress } of a normal quest at that level
    public int[] Quest_Data_Normal(int q_n, int lv_) {
        // Quest 1 at Lv.3 needs stage 10 * 4 = 40.
        return new int[] { NORMAL_QUEST_STEP[q_n] * (lv_ + 1), Quest_Now_Normal(q_n) };
    }

    public bool Quest_Bool_Normal(int q_n) {
        int lv_ = gd.QuestLv_Normal[q_n];
        int[] data_ = Quest_Data_Normal(q_n, lv_);
        // Levels run 0..MAX_QUEST_LV; at Lv.10 the quest stays closed whatever the progress, so
        // Lv.9 is the last claim.
        return lv_ < MAX_QUEST_LV && data_[1] >= data_[0];
    }

    public int Quest_Get_Gem_Normal(int q_n) {
        // Pays for the current level: Lv.3 gives 5 * 4 = 20 gems.
        return NORMAL_QUEST_REWARD * (gd.QuestLv_Normal[q_n] + 1);
    }
}
