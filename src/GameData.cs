// The saved player data. Monster-indexed arrays are indexed by monster id, skin-indexed ones by skin id.
public class GameData
{
    /// <summary>
    /// Sets the length of every monster-indexed array below, so valid monster ids run from 0 to 99.
    /// </summary>
    public const int MAX_MERGEMON = 100;
    /// <summary>
    /// Sets the length of the skin-indexed trainer arrays, so skin ids run from 0 to 49.
    /// </summary>
    public const int MAX_SKIN = 50;

    public int playerLevel;
    public double playerExp;
    public string playerName;
    public string UserName;

    /// <summary>
    /// Gold, Ruby and SoulStone are doubles, so they can hold amounts beyond the int range that Gem
    /// and Mileage are limited to.
    /// </summary>
    public double Gold;
    public int Gem;
    public double Ruby;
    public int Mileage;
    public double SoulStone;
    public double[] Stone_Elemental = new double[6];
    public double[] Cristal = new double[10];
    public int[] Gift = new int[5];
    public int[] Rare_Egg = new int[6];
    public int[] INAPP = new int[20];
    public bool[] GOALPACK_END = new bool[5];

    /// <summary>
    /// DataStreamManager refills these four counts toward their maxima, one every 1800 seconds, and
    /// writes the lobby's own counts back here.
    /// </summary>
    public int[] Ticket = new int[4];
    public int Ticket_Tower;
    public int Ticket_FastMove;

    public int Now_Stage = 1;
    public int NOW_STAGE_ELEMENTAL = 1;
    public int[] Max_Stage = new int[6];
    public int[] Max_Mode_Clear = new int[5];
    public int[] Max_Tower = new int[3];

    /// <summary>
    /// DataStreamManager copies this into its running count on Awake and writes it back in
    /// Save_Time_Data.
    /// </summary>
    public int Now_Egg;
    /// <summary>
    /// Index_MM_Normal and the two position arrays all have a length of 50, so one slot number
    /// addresses all three.
    /// </summary>
    public int[] Index_MM_Normal = new int[50];
    public double[] Pos_MM_Normal_x = new double[50];
    public double[] Pos_MM_Normal_y = new double[50];
    public int[] Index_MM_Rare = new int[6];

    public bool[] MergeMon_Bool = new bool[MAX_MERGEMON];
    public int[] MergeMon_Grade = new int[MAX_MERGEMON];
    public int[] MergeMon_Have = new int[MAX_MERGEMON];
    public int[] MergeMon_Lv = new int[MAX_MERGEMON];
    public bool[] MergeMon_Lock = new bool[MAX_MERGEMON];
    public bool[] MergeMon_Book_Reward = new bool[MAX_MERGEMON];
    /// <summary>
    /// This array has only 12 entries, so unlike its neighbours it cannot be indexed by monster id.
    /// </summary>
    public int[] MergeMon_Warehouse = new int[12];
    public int[] MergeMon_Plus_1 = new int[MAX_MERGEMON];
    public int[] MergeMon_Plus_2 = new int[MAX_MERGEMON];
    public int[] MergeMon_Plus_3 = new int[MAX_MERGEMON];
    public int[] MergeMon_Plus_4 = new int[MAX_MERGEMON];
    public int[] MergeMon_Plus_5 = new int[MAX_MERGEMON];
    public int[] MergeMon_Plus_6 = new int[MAX_MERGEMON];

    public int[] Mergemon_Rune_Equiped_1 = new int[MAX_MERGEMON];
    public int[] Mergemon_Rune_Equiped_2 = new int[MAX_MERGEMON];
    public int[] Mergemon_Rune_Equiped_3 = new int[MAX_MERGEMON];
    public int[] Mergemon_Rune_Equiped_4 = new int[MAX_MERGEMON];
    public int[] Mergemon_Rune_Equiped_Lv_1 = new int[MAX_MERGEMON];
    public int[] Mergemon_Rune_Equiped_Lv_2 = new int[MAX_MERGEMON];
    public int[] Mergemon_Rune_Equiped_Lv_3 = new int[MAX_MERGEMON];
    public int[] Mergemon_Rune_Equiped_Lv_4 = new int[MAX_MERGEMON];
    public bool[] Mergemon_Rune_Equiped_Locked_1 = new bool[MAX_MERGEMON];
    public bool[] Mergemon_Rune_Equiped_Locked_2 = new bool[MAX_MERGEMON];
    public bool[] Mergemon_Rune_Equiped_Locked_3 = new bool[MAX_MERGEMON];
    public bool[] Mergemon_Rune_Equiped_Locked_4 = new bool[MAX_MERGEMON];

    /// <summary>
    /// Each of the four rune types has its own inventory of 21 slots, with index, level and lock
    /// kept in separate arrays of the same length.
    /// </summary>
    public int[] Inven_Rune_Index_Type_1 = new int[21];
    public int[] Inven_Rune_Index_Type_2 = new int[21];
    public int[] Inven_Rune_Index_Type_3 = new int[21];
    public int[] Inven_Rune_Index_Type_4 = new int[21];
    public int[] Inven_Rune_Lv_Type_1 = new int[21];
    public int[] Inven_Rune_Lv_Type_2 = new int[21];
    public int[] Inven_Rune_Lv_Type_3 = new int[21];
    public int[] Inven_Rune_Lv_Type_4 = new int[21];
    public bool[] Inven_Rune_Locked_Type_1 = new bool[21];
    public bool[] Inven_Rune_Locked_Type_2 = new bool[21];
    public bool[] Inven_Rune_Locked_Type_3 = new bool[21];
    public bool[] Inven_Rune_Locked_Type_4 = new bool[21];

    public int Selected_Trainer;
    public bool[] Trainer_Bool = new bool[MAX_SKIN];
    public int[] Trainer_Have = new int[MAX_SKIN];
    public bool[] Trainer_Book_Reward = new bool[MAX_SKIN];

    public bool[] Skill_Bool = new bool[6];
    public int[] Skill_Lv = new int[6];
    public float[] Skill_Coldtime_Stream = new float[6];
    /// <summary>
    /// DataStreamManager reads entries 0 and 1 through the lab tables to set the egg maximum and
    /// the seconds per egg.
    /// </summary>
    public int[] Lab_Upgrade_Lv = new int[50];

    public bool[] Quest_LV_Quest_End_Level = new bool[100];
    public bool[] Quest_LV_Quest_End_Build = new bool[12];
    public int[] QuestLv_Normal = new int[50];

    public int Infor_Clear_Number;
    public int Infor_EggBreak;
    public int Infor_Kill_Monster;
    public int Infor_Merge;
    public int Infor_MM_Lvup;
    public int Infor_PlayTime;
    public int Infor_ViewVideo;

    // A new player starts with the starter rare monster (id 12, grade 1) in the first team slot.
    public GameData()
    {
        // Deserialization also runs this constructor and then overwrites the members found in the
        // file, so these starter values last only for new data or for a file that lacks those
        // arrays.
        Index_MM_Rare[0] = 12;
        MergeMon_Bool[12] = true;
        MergeMon_Grade[12] = 1;
    }
}
