/// <summary>
/// Row types with one public field per table column and no logic, so unset columns stay 0 or null.
/// Player_Mergemon reads RefMergemon: MM_ELEMENTAL goes into the damage array and picks element
/// bonuses, MM_AT_SPEED is attacks per second, MM_MOVE_SPEED is x units per second, MM_SP1_PERSENT
/// is the skill gauge size and MM_SP1_VALUE the skill damage as a percent of damage.
/// RefRune.R_AB_INDEX picks which bonus, 1 to 6 (damage, hp, defense, critical %, critical damage
/// %, attack speed), a rune raises. The stage types share RefStage_Base and each adds its own mode
/// columns; RefInforText and RefDataText add nothing to RefLanguage and differ only as types.
/// </summary>
public class RefMergemon
{
    public string MM_NAME;
    public int MM_NAME_INT;
    public int MM_STAR;
    public int MM_RARE;
    public int MM_TYPE;
    public int MM_ELEMENTAL;
    public int MM_DAMAGE;
    public int MM_HP;
    public int MM_DEFENSE;
    public float MM_AT_SPEED;
    public float MM_MOVE_SPEED;
    public int MM_SP1_INDEX;
    public int MM_SP1_PERSENT;
    public int MM_SP1_VALUE;
    public int MM_Passive_Effect_Index;
    public int MM_Passive_Effect_Value;
}

public class RefSkin
{
    public string S_NAME_STRING;
    public int S_NAME;
    public int S_STAR;
    public int S_A_DAMAGE;
    public int S_A_HP;
    public int S_A_DEFENSE;
    public int S_A_ATTACK_SPEED;
    public int S_A_GETGOLD;
    public int S_A_GETITEM;
    public int S_SP_INDEX;
    public int S_SP_VALUE;
    public int S_ETC;
}

public class RefSkinCollect
{
    public string S_SCO_NAME_STRING;
    public int S_SCO_NAME_INT;
    public int S_SCO_S1;
    public int S_SCO_S2;
    public int S_SCO_S3;
    public int S_SCO_S4;
    public int S_SCO_S5;
    public int S_SCO_S6;
    public int S_SCO_SP_INDEX;
    public int S_SCO_SP_VALUE;
    public string S_SCO_ETC;
}

public class RefRune
{
    public string R_NAME_STRING;
    public int R_NAME;
    public int R_STAR;
    public int R_GRADE;
    public int R_TYPE;
    public int R_AB_INDEX;
    public int R_AB_DEFAULT;
    public float R_AB_UP;
    public float R_MAX_VALUE;
}

// The stage rows of the idle battle and of the adventure modes share their first columns.
public class RefStage_Base
{
    public string STAGE_NAME;
    public int STAGE_LV_B;
    public int STAGE_INDEX_B;
    public int STAGE_LV;
    public int STAGE_M1;
    public int STAGE_M2;
    public int STAGE_M3;
    public int STAGE_M4;
    public int STAGE_M5;
    public int STAGE_M6;
    public int STAGE_M7;
    public int STAGE_M8;
    public int STAGE_M9;
    public int STAGE_M10;
    public int STAGE_BG_MAP;
    public int STAGE_BG_WEATHER;
    public int STAGE_OBSTACLE;
    public int STAGE_BGM;
    public int STAGE_GETGOLD;
}

public class RefStage : RefStage_Base
{
    public int STAGE_GETITEM;
    public int STAGE_GETBONE;
}

public class RefAdv_0 : RefStage_Base
{
    public int STAGE_GETITEM;
    public int STAGE_TAMING_INDEX;
    public int STAGE_TAMING_PER;
    public int STAGE_BOSS_IMG_INDEX;
    public int STAGE_BOSS_IMG_STAR;
}

public class RefAdv_1 : RefStage_Base
{
    public int STAGE_GETITEM;
    public int STAGE_RUNE_MIN;
    public int STAGE_RUNE_MAX;
    public int STAGE_RUNE_PERSENT;
}

public class RefAdv_2 : RefStage_Base
{
    public int STAGE_GETITEM;
    public int STAGE_RUNE_MIN;
    public int STAGE_RUNE_MAX;
    public int STAGE_RUNE_PERSENT;
}

public class RefAdv_4 : RefStage_Base
{
    public int STAGE_CRI_INDEX;
    public int STAGE_CRI_NUMB;
    public int STAGE_EGG_INDEX;
    public int STAGE_EGG_NUMB;
}

// One text row: column 1 is English, then the other languages DataTableManager can switch to.
public class RefLanguage
{
    public string EN;
    public string KO;
    public string JP;
    public string CN;
    public string TI;
    public string IN;
    public string RU;
    public string VI;
    public string PO;
    public string GE;
}

public class RefInforText : RefLanguage
{
}

public class RefDataText : RefLanguage
{
}
