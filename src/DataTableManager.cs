/*
 * Loads the game's reference tables from CSV text and serves localized strings looked up by
 * integer id. A scene-wide singleton parses each bundled TextAsset row by row into a typed record
 * and adds it to an int-keyed dictionary. One callback per table turns a row's string fields into
 * that table's record. When Down_By_Server is set, the main stage table and the four adventure
 * tables are instead fetched as CSV exports from Google Sheets by coroutines, so they fill in
 * later than the others. The three text lookups pick a language column from the saved "Language"
 * preference and fall back to English when that language's flag is off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lives on a scene object. Every table is filled in Start, so other scripts should read the
/// dictionaries only after that, never from their own Awake.
/// </summary>
public class DataTableManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance, so a second DataTableManager in a scene
    /// replaces the first as the shared access point.
    /// </summary>
    public static DataTableManager Instance;

    /// <summary>
    /// Bundled CSV assets for the text and unit tables. Each is parsed once in Initialize, and each
    /// one is needed: a missing asset reaches MADUtils.CSVLoad for that table.
    /// </summary>
    public TextAsset csv_Language;
    public TextAsset csv_InforText;
    public TextAsset csv_Mergemon;
    public TextAsset csv_Skin;
    public TextAsset csv_Skin_Collect;
    public TextAsset csv_Rune;
    public TextAsset csv_Name;

    /// <summary>
    /// csv_Stage is read only when Down_By_Server is off. csv_Stage_2 to csv_Stage_5 are always
    /// read from these assets, whatever the flag says.
    /// </summary>
    public TextAsset csv_Stage;
    public TextAsset csv_Stage_2;
    public TextAsset csv_Stage_3;
    public TextAsset csv_Stage_4;
    public TextAsset csv_Stage_5;
    /// <summary>
    /// Local sources for the adventure tables, used only when Down_By_Server is off. There is no
    /// index 3 in this set.
    /// </summary>
    public TextAsset csv_Adv_0;
    public TextAsset csv_Adv_1;
    public TextAsset csv_Adv_2;
    public TextAsset csv_Adv_4;

    /// <summary>
    /// Language switches for the lookup methods. For codes 1 to 9, a false flag makes the lookups
    /// return English and makes GetLanguage_Int return 0.
    /// </summary>
    public bool EN;
    public bool KR;
    public bool JP;
    public bool CN;
    public bool TI;
    public bool IN;
    public bool RU;
    public bool VI;
    public bool PO;
    public bool GE;


    /// <summary>
    /// When true, Initialize skips csv_Stage and the csv_Adv assets and starts the five downloads
    /// in Set_Download_Stage instead.
    /// </summary>
    public bool Down_By_Server; // 체크시 웹수신

    /// <summary>
    /// Each URL_GSHEET_* field holds a spreadsheet id, not a full address. Set_Download_Stage
    /// builds the export URL around it.
    /// </summary>
    public string URL_GSHEET_STAGE_WAVE;
    /// <summary>
    /// Each url_intostring_* field holds the complete export URL built from its id. It is written
    /// only in Set_Download_Stage, just before that table's coroutine starts.
    /// </summary>
    string url_intostring_Stage_WAVE;

    public string URL_GSHEET_STAGE_ADV_0;
    string url_intostring_Stage_ADV_0;

    public string URL_GSHEET_STAGE_ADV_1;
    string url_intostring_Stage_ADV_1;

    public string URL_GSHEET_STAGE_ADV_2;
    string url_intostring_Stage_ADV_2;

    public string URL_GSHEET_STAGE_ADV_4;
    string url_intostring_Stage_ADV_4;

    /// <summary>
    /// Each dictionary is keyed by the integer in column 0 of its rows. Dictionary.Add throws on a
    /// repeated id, so ids must be unique within a table.
    /// </summary>
    public Dictionary<int, RefMergemon> refMergemon = new Dictionary<int, RefMergemon>();
    public Dictionary<int, RefSkin> refSkin = new Dictionary<int, RefSkin>();
    public Dictionary<int, RefSkinCollect> refSkinCollect = new Dictionary<int, RefSkinCollect>();
    public Dictionary<int, RefRune> refRune = new Dictionary<int, RefRune>();

    /// <summary>
    /// All five stage tables share the RefStage record and the same 22-column layout. They differ
    /// only in their source asset and their callback.
    /// </summary>
    public Dictionary<int, RefStage> refStage = new Dictionary<int, RefStage>();
    public Dictionary<int, RefStage> refStage_2 = new Dictionary<int, RefStage>();
    public Dictionary<int, RefStage> refStage_3 = new Dictionary<int, RefStage>();
    public Dictionary<int, RefStage> refStage_4 = new Dictionary<int, RefStage>();
    public Dictionary<int, RefStage> refStage_5 = new Dictionary<int, RefStage>();

    /// <summary>
    /// Each adventure table has its own record type, because the columns after column 20 differ
    /// from table to table.
    /// </summary>
    public Dictionary<int, RefAdv_0> refAdv_0 = new Dictionary<int, RefAdv_0>();
    public Dictionary<int, RefAdv_1> refAdv_1 = new Dictionary<int, RefAdv_1>();
    public Dictionary<int, RefAdv_2> refAdv_2 = new Dictionary<int, RefAdv_2>();
    public Dictionary<int, RefAdv_4> refAdv_4 = new Dictionary<int, RefAdv_4>();

    /// <summary>
    /// Text tables with one string column per language. They are read through GetLanguageData,
    /// GetInfortextData and GetData_Name.
    /// </summary>
    public Dictionary<int, RefLanguage> refLanguage = new Dictionary<int, RefLanguage>();
    public Dictionary<int, RefInforText> refInforText = new Dictionary<int, RefInforText>();
    public Dictionary<int, RefDataText> refDataText = new Dictionary<int, RefDataText>();

    /// <summary>
    /// Starts five independent downloads, one per table. None is awaited, and their completion
    /// order is not fixed, so each table fills whenever its own response arrives.
    /// </summary>
    private void Set_Download_Stage()
    {
        // The spreadsheet id goes into both the path and the id query parameter. format=csv
        // requests a CSV export, and the fixed gid chooses which tab of the sheet is exported.
        url_intostring_Stage_WAVE = "https://docs.google.com/spreadsheets/u/0/d/" + URL_GSHEET_STAGE_WAVE
           + "/export?format=csv"
           + "&id=" + URL_GSHEET_STAGE_WAVE + "&gid=1818890117";

        // Started by method name. Renaming the coroutine without updating this string breaks the
        // call only at runtime, never at compile time.
        StartCoroutine("GetSheet_down_stage_wave", url_intostring_Stage_WAVE);


        url_intostring_Stage_ADV_0 = "https://docs.google.com/spreadsheets/u/0/d/" + URL_GSHEET_STAGE_ADV_0
           + "/export?format=csv"
           + "&id=" + URL_GSHEET_STAGE_ADV_0 + "&gid=587383271";

        StartCoroutine("GetSheet_down_ADV_0", url_intostring_Stage_ADV_0);


        url_intostring_Stage_ADV_1 = "https://docs.google.com/spreadsheets/u/0/d/" + URL_GSHEET_STAGE_ADV_1
           + "/export?format=csv"
           + "&id=" + URL_GSHEET_STAGE_ADV_1 + "&gid=1284350090";

        StartCoroutine("GetSheet_down_ADV_1", url_intostring_Stage_ADV_1);


        url_intostring_Stage_ADV_2 = "https://docs.google.com/spreadsheets/u/0/d/" + URL_GSHEET_STAGE_ADV_2
           + "/export?format=csv"
           + "&id=" + URL_GSHEET_STAGE_ADV_2 + "&gid=896790035";

        StartCoroutine("GetSheet_down_ADV_2", url_intostring_Stage_ADV_2);


        url_intostring_Stage_ADV_4 = "https://docs.google.com/spreadsheets/u/0/d/" + URL_GSHEET_STAGE_ADV_4
           + "/export?format=csv"
           + "&id=" + URL_GSHEET_STAGE_ADV_4 + "&gid=1178957542";

        StartCoroutine("GetSheet_down_ADV_4", url_intostring_Stage_ADV_4);


    }

    /// <summary>
    /// Waits for the request, then hands the whole CSV body to MADUtils.CSVLoad_Text with the same
    /// callback Initialize uses for the local asset. A downloaded table therefore needs the same
    /// column layout as the local file.
    /// </summary>
    public IEnumerator GetSheet_down_stage_wave(string url)
    {
        // Uses Unity's WWW request, which the yield below waits on until it finishes.
        WWW sheet_wave = new WWW(url);
        // Yielding the request pauses the coroutine until the download completes, so the text is
        // read only once the request has ended.
        yield return sheet_wave;

        // An empty body is only logged. The table then stays empty, and later lookups into it
        // throw KeyNotFoundException.
        if (sheet_wave.text == string.Empty)
        {
            Debug.Log("ERROR DOWN STAGE");
        }
        else
        {
            // Each row of the downloaded text goes through AddDictionaryRefStage into refStage.
            MADUtils.CSVLoad_Text(sheet_wave.text, AddDictionaryRefStage);
        }
    }
    /// <summary>
    /// Same flow as GetSheet_down_stage_wave, but it fills refAdv_0. The log text is the same, so
    /// the message alone does not say which download returned nothing.
    /// </summary>
    public IEnumerator GetSheet_down_ADV_0(string url)
    {
        WWW sheet_wave = new WWW(url);
        yield return sheet_wave;

        if (sheet_wave.text == string.Empty)
        {
            Debug.Log("ERROR DOWN STAGE");
        }
        else
        {
            MADUtils.CSVLoad_Text(sheet_wave.text, AddDictionaryRefAdv_0);
        }
    }
    /// <summary>
    /// Same flow as the stage download, but it fills refAdv_1.
    /// </summary>
    public IEnumerator GetSheet_down_ADV_1(string url)
    {
        WWW sheet_wave = new WWW(url);
        yield return sheet_wave;

        if (sheet_wave.text == string.Empty)
        {
            Debug.Log("ERROR DOWN STAGE");
        }
        else
        {
            MADUtils.CSVLoad_Text(sheet_wave.text, AddDictionaryRefAdv_1);
        }
    }
    /// <summary>
    /// Same flow as the stage download, but it fills refAdv_2.
    /// </summary>
    public IEnumerator GetSheet_down_ADV_2(string url)
    {
        WWW sheet_wave = new WWW(url);
        yield return sheet_wave;

        if (sheet_wave.text == string.Empty)
        {
            Debug.Log("ERROR DOWN STAGE");
        }
        else
        {
            MADUtils.CSVLoad_Text(sheet_wave.text, AddDictionaryRefAdv_2);
        }
    }
    /// <summary>
    /// Same flow as the stage download, but it fills refAdv_4 with that table's own column layout.
    /// </summary>
    public IEnumerator GetSheet_down_ADV_4(string url)
    {
        WWW sheet_wave = new WWW(url);
        yield return sheet_wave;

        if (sheet_wave.text == string.Empty)
        {
            Debug.Log("ERROR DOWN STAGE");
        }
        else
        {
            MADUtils.CSVLoad_Text(sheet_wave.text, AddDictionaryRefAdv_4);
        }
    }



    /// <summary>
    /// Runs before Start, so Instance is already set when Initialize fills the tables.
    /// </summary>
    private void Awake()
    {
        Instance = this;  // 싱글톤 객체를 자기 자신으로 설정한다.    
    }

    /// <summary>
    /// The loading is deferred to Start, which Unity calls after the Awake calls in the scene. That
    /// way Instance exists before any table is read.
    /// </summary>
    private void Start()
    {
        Initialize();
    }

    /// <summary>
    /// Fills every dictionary. Tables are loaded in a fixed order but do not depend on each other.
    /// Running this twice would throw on the first repeated id, because every callback uses Add.
    /// </summary>
    void Initialize()
    {
        MADUtils.CSVLoad(csv_Language, AddDictionaryRefLanguage);
        MADUtils.CSVLoad(csv_InforText, AddDictionaryRefInforText);
        MADUtils.CSVLoad(csv_Mergemon, AddDictionaryRefMergemon);
        MADUtils.CSVLoad(csv_Name, AddDictionaryRefDataText);
        MADUtils.CSVLoad(csv_Skin, AddDictionaryRefSkin);
        MADUtils.CSVLoad(csv_Rune, AddDictionaryRefRune);
        MADUtils.CSVLoad(csv_Skin_Collect, AddDictionaryRefSkinCollect);

        // This is the only branch that decides where refStage and the four adventure tables come
        // from.
        if (Down_By_Server == false)
        {
            MADUtils.CSVLoad(csv_Stage, AddDictionaryRefStage);

            MADUtils.CSVLoad(csv_Adv_0, AddDictionaryRefAdv_0);
            MADUtils.CSVLoad(csv_Adv_1, AddDictionaryRefAdv_1);
            MADUtils.CSVLoad(csv_Adv_2, AddDictionaryRefAdv_2);
            MADUtils.CSVLoad(csv_Adv_4, AddDictionaryRefAdv_4);
        }
        else
        {
            // The downloads run asynchronously, so refStage and refAdv_* are still empty when this
            // method returns.
            Set_Download_Stage();
        }
       
        // These four tables are loaded from assets on both branches.
        MADUtils.CSVLoad(csv_Stage_2, AddDictionaryRefStage_2);
        MADUtils.CSVLoad(csv_Stage_3, AddDictionaryRefStage_3);
        MADUtils.CSVLoad(csv_Stage_4, AddDictionaryRefStage_4);
        MADUtils.CSVLoad(csv_Stage_5, AddDictionaryRefStage_5);

        // Logged once the asset parsing here is done. On the download branch it appears before any
        // of the sheet tables have arrived.
        Debug.Log("csv...LOAD done");
    }
    /// <summary>
    /// Maps a requested language code to the one the game can show. A code from 1 to 9 becomes 0
    /// (English) when its flag is off, and anything else comes back unchanged. For example, 2 with
    /// JP off gives 0, 2 with JP on gives 2, and 12 gives 12.
    /// </summary>
    public int GetLanguage_Int(int now_int_)
    {
        int ret_int = now_int_;

        // Code 0 needs no flag check. Codes outside 0 to 9 match no case and keep their original
        // value.
        switch (now_int_)
        {
            case 0:
                ret_int = now_int_;
                break;
            // Each case tests only the flag for its own code, so the mapping is 1 KR, 2 JP, 3 CN,
            // 4 TI, 5 IN, 6 RU, 7 VI, 8 PO, 9 GE.
            case 1:
                if (KR == false)
                {
                    ret_int = 0;
                }
                break;
            case 2:
                if (JP == false)
                {
                    ret_int = 0;
                }
                break;
            case 3:
                if (CN == false)
                {
                    ret_int = 0;
                }
                break;
            case 4:
                if (TI == false)
                {
                    ret_int = 0;
                }
                break;
            case 5:
                if (IN == false)
                {
                    ret_int = 0;
                }
                break;
            case 6:
                if (RU == false)
                {
                    ret_int = 0;
                }
                break;
            case 7:
                if (VI == false)
                {
                    ret_int = 0;
                }
                break;
            case 8:
                if (PO == false)
                {
                    ret_int = 0;
                }
                break;
            case 9:
                if (GE == false)
                {
                    ret_int = 0;
                }
                break;
        }

        return ret_int;

    }
    /// <summary>
    /// Returns the refLanguage text for l_num in the saved language, or the English column when
    /// that language's flag is off. A missing l_num throws KeyNotFoundException. A saved code
    /// outside 0 to 9 returns an empty string.
    /// </summary>
    public string GetLanguageData(int l_num)
    {
        string ref_language = string.Empty;
        // PlayerPrefs.GetInt returns 0 when the "Language" key has never been saved, so a fresh
        // install reads English.
        switch (PlayerPrefs.GetInt("Language"))
        {
            case 0:
                // The code-to-column order here matches the column order in
                // AddDictionaryRefLanguage: code n reads CSV column n + 1. For example, code 3
                // with CN on reads column 4.
                ref_language = refLanguage[l_num].EN;
                break;
            case 1:
                // The flag check here repeats what GetLanguage_Int does, so the result matches
                // looking up the text with that method's code.
                if (KR)
                {
                    ref_language = refLanguage[l_num].KO;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;
            case 2:
                if (JP)
                {
                    ref_language = refLanguage[l_num].JP;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;
            case 3:
                if (CN)
                {
                    ref_language = refLanguage[l_num].CN;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;
            case 4:
                if (TI)
                {
                    ref_language = refLanguage[l_num].TI;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;
            case 5:
                if (IN)
                {
                    ref_language = refLanguage[l_num].IN;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;
            case 6:
                if (RU)
                {
                    ref_language = refLanguage[l_num].RU;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;
            case 7:
                if (VI)
                {
                    ref_language = refLanguage[l_num].VI;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;
            case 8:
                if (PO)
                {
                    ref_language = refLanguage[l_num].PO;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;
            case 9:
                if (GE)
                {
                    ref_language = refLanguage[l_num].GE;
                }
                else
                {
                    ref_language = refLanguage[l_num].EN;
                }
                break;

        }
        // Stays string.Empty only when the saved code matched no case.
        return ref_language;
    }
    /// <summary>
    /// Same selection as GetLanguageData, applied to refInforText. A missing id throws, and an
    /// unknown language code returns an empty string.
    /// </summary>
    public string GetInfortextData(int l_num)
    {
        string ref_language = string.Empty;
        // Reads the preference on every call, so a language change takes effect on the next lookup
        // without reloading any table.
        switch (PlayerPrefs.GetInt("Language"))
        {
            case 0:
                ref_language = refInforText[l_num].EN;
                break;
            case 1:
                if (KR)
                {
                    ref_language = refInforText[l_num].KO;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;
            case 2:
                if (JP)
                {
                    ref_language = refInforText[l_num].JP;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;
            case 3:
                if (CN)
                {
                    ref_language = refInforText[l_num].CN;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;
            case 4:
                if (TI)
                {
                    ref_language = refInforText[l_num].TI;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;
            case 5:
                if (IN)
                {
                    ref_language = refInforText[l_num].IN;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;
            case 6:
                if (RU)
                {
                    ref_language = refInforText[l_num].RU;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;
            case 7:
                if (VI)
                {
                    ref_language = refInforText[l_num].VI;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;
            case 8:
                if (PO)
                {
                    ref_language = refInforText[l_num].PO;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;
            case 9:
                if (GE)
                {
                    ref_language = refInforText[l_num].GE;
                }
                else
                {
                    ref_language = refInforText[l_num].EN;
                }
                break;

        }
        return ref_language;
    }
    /// <summary>
    /// Same selection as GetLanguageData, applied to refDataText, which is filled from csv_Name.
    /// </summary>
    public string GetData_Name(int l_num)
    {
        string ref_language = string.Empty;
        // Language code 0, or any code whose flag is off, reads the EN field.
        switch (PlayerPrefs.GetInt("Language"))
        {
            case 0:
                ref_language = refDataText[l_num].EN;
                break;
            case 1:
                if (KR)
                {
                    ref_language = refDataText[l_num].KO;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;
            case 2:
                if (JP)
                {
                    ref_language = refDataText[l_num].JP;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;
            case 3:
                if (CN)
                {
                    ref_language = refDataText[l_num].CN;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;
            case 4:
                if (TI)
                {
                    ref_language = refDataText[l_num].TI;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;
            case 5:
                if (IN)
                {
                    ref_language = refDataText[l_num].IN;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;
            case 6:
                if (RU)
                {
                    ref_language = refDataText[l_num].RU;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;
            case 7:
                if (VI)
                {
                    ref_language = refDataText[l_num].VI;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;
            case 8:
                if (PO)
                {
                    ref_language = refDataText[l_num].PO;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;
            case 9:
                if (GE)
                {
                    ref_language = refDataText[l_num].GE;
                }
                else
                {
                    ref_language = refDataText[l_num].EN;
                }
                break;

        }
        return ref_language;
    }

    /// <summary>
    /// Builds one RefMergemon from a 17-column row (0 to 16). Numeric columns go through Convert,
    /// so a non-numeric cell throws FormatException and an empty cell does not parse either.
    /// </summary>
    void AddDictionaryRefMergemon(string[] str)
    {
        int hkey = 0;
        RefMergemon copy_add = new RefMergemon();

        // Column 0 is the key only. The record's fields start at column 1.
        hkey = (System.Convert.ToInt32(str[0]));


        copy_add.MM_NAME = System.Convert.ToString(str[1]);
        copy_add.MM_NAME_INT = System.Convert.ToInt32(str[2]);
        copy_add.MM_STAR = System.Convert.ToInt32(str[3]);
        copy_add.MM_RARE = System.Convert.ToInt32(str[4]);
        copy_add.MM_TYPE = System.Convert.ToInt32(str[5]);
        copy_add.MM_ELEMENTAL = System.Convert.ToInt32(str[6]);
        copy_add.MM_DAMAGE = System.Convert.ToInt32(str[7]);
        copy_add.MM_HP = System.Convert.ToInt32(str[8]);
        copy_add.MM_DEFENSE = System.Convert.ToInt32(str[9]);
        // Float columns parse with the invariant culture, so "1.5" reads as 1.5 even on a device
        // whose locale uses a comma for decimals. The ToInt32 calls use the current culture.
        copy_add.MM_AT_SPEED = System.Convert.ToSingle(str[10], System.Globalization.CultureInfo.InvariantCulture);
        copy_add.MM_MOVE_SPEED = System.Convert.ToSingle(str[11], System.Globalization.CultureInfo.InvariantCulture);
        copy_add.MM_SP1_INDEX = System.Convert.ToInt32(str[12]);
        copy_add.MM_SP1_PERSENT = System.Convert.ToInt32(str[13]);
        copy_add.MM_SP1_VALUE = System.Convert.ToInt32(str[14]);
        copy_add.MM_Passive_Effect_Index = System.Convert.ToInt32(str[15]);
        copy_add.MM_Passive_Effect_Value = System.Convert.ToInt32(str[16]);

        // Add throws ArgumentException if this id is already in the table.
        refMergemon.Add(hkey, copy_add);

    }
    /// <summary>
    /// Builds one RefSkin from a 13-column row (0 to 12). Every column after the name string is an
    /// integer, including the attack-speed column.
    /// </summary>
    void AddDictionaryRefSkin(string[] str)
    {
        int hkey = 0;
        RefSkin copy_add = new RefSkin();

        hkey = (System.Convert.ToInt32(str[0]));

        copy_add.S_NAME_STRING = System.Convert.ToString(str[1]);
        copy_add.S_NAME = System.Convert.ToInt32(str[2]);
        copy_add.S_STAR = System.Convert.ToInt32(str[3]);
        copy_add.S_A_DAMAGE = System.Convert.ToInt32(str[4]);
        copy_add.S_A_HP = System.Convert.ToInt32(str[5]);
        copy_add.S_A_DEFENSE = System.Convert.ToInt32(str[6]);
        copy_add.S_A_ATTACK_SPEED = System.Convert.ToInt32(str[7]);
        copy_add.S_A_GETGOLD = System.Convert.ToInt32(str[8]);
        copy_add.S_A_GETITEM = System.Convert.ToInt32(str[9]);
        copy_add.S_SP_INDEX = System.Convert.ToInt32(str[10]);
        copy_add.S_SP_VALUE = System.Convert.ToInt32(str[11]);
        copy_add.S_ETC = System.Convert.ToInt32(str[12]);

        // Keyed by column 0, and a repeated id throws.
        refSkin.Add(hkey, copy_add);

    }
    /// <summary>
    /// Builds one RefSkinCollect from a 12-column row (0 to 11). Columns 3 to 8 fill six numbered
    /// slots in order.
    /// </summary>
    void AddDictionaryRefSkinCollect(string[] str)
    {
        int hkey = 0;
        RefSkinCollect copy_add = new RefSkinCollect();

        hkey = (System.Convert.ToInt32(str[0]));

        copy_add.S_SCO_NAME_STRING = System.Convert.ToString(str[1]);
        copy_add.S_SCO_NAME_INT = System.Convert.ToInt32(str[2]);
        copy_add.S_SCO_S1 = System.Convert.ToInt32(str[3]);
        copy_add.S_SCO_S2 = System.Convert.ToInt32(str[4]);
        copy_add.S_SCO_S3 = System.Convert.ToInt32(str[5]);
        copy_add.S_SCO_S4 = System.Convert.ToInt32(str[6]);
        copy_add.S_SCO_S5 = System.Convert.ToInt32(str[7]);
        copy_add.S_SCO_S6 = System.Convert.ToInt32(str[8]);
        copy_add.S_SCO_SP_INDEX = System.Convert.ToInt32(str[9]);
        copy_add.S_SCO_SP_VALUE = System.Convert.ToInt32(str[10]);
        // Unlike S_ETC in the skin table, the last column here is kept as text, so it may be
        // non-numeric.
        copy_add.S_SCO_ETC = System.Convert.ToString(str[11]);

        refSkinCollect.Add(hkey, copy_add);

    }
    /// <summary>
    /// Builds one RefRune from a 10-column row (0 to 9). Columns 8 and 9 are floats and the rest
    /// are integers.
    /// </summary>
    void AddDictionaryRefRune(string[] str)
    {
        int hkey = 0;
        RefRune copy_add = new RefRune();

        hkey = (System.Convert.ToInt32(str[0]));

        copy_add.R_NAME_STRING = System.Convert.ToString(str[1]);
        copy_add.R_NAME = System.Convert.ToInt32(str[2]);
        copy_add.R_STAR = System.Convert.ToInt32(str[3]);
        copy_add.R_GRADE = System.Convert.ToInt32(str[4]);
        copy_add.R_TYPE = System.Convert.ToInt32(str[5]);
        copy_add.R_AB_INDEX = System.Convert.ToInt32(str[6]);
        copy_add.R_AB_DEFAULT = System.Convert.ToInt32(str[7]);
        // Parsed with the invariant culture, like the float columns of the unit table.
        copy_add.R_AB_UP = System.Convert.ToSingle(str[8], System.Globalization.CultureInfo.InvariantCulture);
        copy_add.R_MAX_VALUE = System.Convert.ToSingle(str[9], System.Globalization.CultureInfo.InvariantCulture);

        refRune.Add(hkey, copy_add);

    }
    /// <summary>
    /// Builds one RefStage from a 22-column row (0 to 21). The same layout is parsed by the four
    /// AddDictionaryRefStage_N methods, which differ only in the dictionary they fill.
    /// </summary>
    void AddDictionaryRefStage(string[] str)
    {
        int hkey = 0;
        RefStage copy_add = new RefStage();

        hkey = (System.Convert.ToInt32(str[0]));

        // Column 1 is the name, 2 to 4 are level and index values, 5 to 14 fill STAGE_M1 to
        // STAGE_M10 in order, and 15 to 21 are the map, weather, obstacle, music and reward
        // fields.
        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        copy_add.STAGE_GETITEM = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[20]);
        copy_add.STAGE_GETBONE = System.Convert.ToInt32(str[21]);

        // Rows can arrive from the bundled asset or from the sheet download, but only one of them
        // per run, so the Add calls do not clash across sources.
        refStage.Add(hkey, copy_add);

    }
    /// <summary>
    /// Same 22-column parsing as AddDictionaryRefStage, but it adds to refStage_2.
    /// </summary>
    void AddDictionaryRefStage_2(string[] str)
    {
        int hkey = 0;
        RefStage copy_add = new RefStage();

        hkey = (System.Convert.ToInt32(str[0]));


        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        copy_add.STAGE_GETITEM = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[20]);
        copy_add.STAGE_GETBONE = System.Convert.ToInt32(str[21]);

        refStage_2.Add(hkey, copy_add);

    }
    /// <summary>
    /// Same 22-column parsing, but it adds to refStage_3.
    /// </summary>
    void AddDictionaryRefStage_3(string[] str)
    {
        int hkey = 0;
        RefStage copy_add = new RefStage();

        hkey = (System.Convert.ToInt32(str[0]));

        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        copy_add.STAGE_GETITEM = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[20]);
        copy_add.STAGE_GETBONE = System.Convert.ToInt32(str[21]);

        refStage_3.Add(hkey, copy_add);

    }
    /// <summary>
    /// Same 22-column parsing, but it adds to refStage_4.
    /// </summary>
    void AddDictionaryRefStage_4(string[] str)
    {
        int hkey = 0;
        RefStage copy_add = new RefStage();

        hkey = (System.Convert.ToInt32(str[0]));

        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        copy_add.STAGE_GETITEM = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[20]);
        copy_add.STAGE_GETBONE = System.Convert.ToInt32(str[21]);

        refStage_4.Add(hkey, copy_add);

    }
    /// <summary>
    /// Same 22-column parsing, but it adds to refStage_5.
    /// </summary>
    void AddDictionaryRefStage_5(string[] str)
    {
        int hkey = 0;
        RefStage copy_add = new RefStage();

        hkey = (System.Convert.ToInt32(str[0]));

        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        copy_add.STAGE_GETITEM = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[20]);
        copy_add.STAGE_GETBONE = System.Convert.ToInt32(str[21]);

        refStage_5.Add(hkey, copy_add);

    }
    /// <summary>
    /// Builds one RefAdv_0 from a 25-column row (0 to 24). Columns 0 to 20 match the stage layout.
    /// </summary>
    void AddDictionaryRefAdv_0(string[] str)
    {
        int hkey = 0;
        RefAdv_0 copy_add = new RefAdv_0();

        hkey = (System.Convert.ToInt32(str[0]));


        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        copy_add.STAGE_GETITEM = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[20]);
        // Columns 21 to 24 are specific to this table, so a row with only the 22 stage columns
        // throws IndexOutOfRangeException here.
        copy_add.STAGE_TAMING_INDEX = System.Convert.ToInt32(str[21]);
        copy_add.STAGE_TAMING_PER = System.Convert.ToInt32(str[22]);
        copy_add.STAGE_BOSS_IMG_INDEX = System.Convert.ToInt32(str[23]);
        copy_add.STAGE_BOSS_IMG_STAR = System.Convert.ToInt32(str[24]);

        refAdv_0.Add(hkey, copy_add);

    }
    /// <summary>
    /// Builds one RefAdv_1 from a 24-column row (0 to 23). It shares columns 0 to 20 with the stage
    /// layout.
    /// </summary>
    void AddDictionaryRefAdv_1(string[] str)
    {
        int hkey = 0;
        RefAdv_1 copy_add = new RefAdv_1();

        hkey = (System.Convert.ToInt32(str[0]));


        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        copy_add.STAGE_GETITEM = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[20]);
        // Columns 21 to 23 hold the three rune values, in the order min, max, percent.
        copy_add.STAGE_RUNE_MIN = System.Convert.ToInt32(str[21]);
        copy_add.STAGE_RUNE_MAX = System.Convert.ToInt32(str[22]);
        copy_add.STAGE_RUNE_PERSENT = System.Convert.ToInt32(str[23]);

        refAdv_1.Add(hkey, copy_add);

    }
    /// <summary>
    /// Same 24-column layout as AddDictionaryRefAdv_1, stored as RefAdv_2 in refAdv_2.
    /// </summary>
    void AddDictionaryRefAdv_2(string[] str)
    {
        int hkey = 0;
        RefAdv_2 copy_add = new RefAdv_2();

        hkey = (System.Convert.ToInt32(str[0]));


        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        copy_add.STAGE_GETITEM = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[20]);
        copy_add.STAGE_RUNE_MIN = System.Convert.ToInt32(str[21]);
        copy_add.STAGE_RUNE_MAX = System.Convert.ToInt32(str[22]);
        copy_add.STAGE_RUNE_PERSENT = System.Convert.ToInt32(str[23]);

        refAdv_2.Add(hkey, copy_add);

    }
    /// <summary>
    /// Builds one RefAdv_4 from a 24-column row (0 to 23). It matches the stage layout only up to
    /// column 18.
    /// </summary>
    void AddDictionaryRefAdv_4(string[] str)
    {
        int hkey = 0;
        RefAdv_4 copy_add = new RefAdv_4();

        hkey = (System.Convert.ToInt32(str[0]));

        copy_add.STAGE_NAME = System.Convert.ToString(str[1]);
        copy_add.STAGE_LV_B = System.Convert.ToInt32(str[2]);
        copy_add.STAGE_INDEX_B = System.Convert.ToInt32(str[3]);
        copy_add.STAGE_LV = System.Convert.ToInt32(str[4]);
        copy_add.STAGE_M1 = System.Convert.ToInt32(str[5]);
        copy_add.STAGE_M2 = System.Convert.ToInt32(str[6]);
        copy_add.STAGE_M3 = System.Convert.ToInt32(str[7]);
        copy_add.STAGE_M4 = System.Convert.ToInt32(str[8]);
        copy_add.STAGE_M5 = System.Convert.ToInt32(str[9]);
        copy_add.STAGE_M6 = System.Convert.ToInt32(str[10]);
        copy_add.STAGE_M7 = System.Convert.ToInt32(str[11]);
        copy_add.STAGE_M8 = System.Convert.ToInt32(str[12]);
        copy_add.STAGE_M9 = System.Convert.ToInt32(str[13]);
        copy_add.STAGE_M10 = System.Convert.ToInt32(str[14]);

        copy_add.STAGE_BG_MAP = System.Convert.ToInt32(str[15]);
        copy_add.STAGE_BG_WEATHER = System.Convert.ToInt32(str[16]);
        copy_add.STAGE_OBSTACLE = System.Convert.ToInt32(str[17]);
        copy_add.STAGE_BGM = System.Convert.ToInt32(str[18]);
        // This table has no GETITEM column, so gold sits at column 19 instead of 20 and every
        // later column moves one place left compared with the other stage tables.
        copy_add.STAGE_GETGOLD = System.Convert.ToInt32(str[19]);
        copy_add.STAGE_CRI_INDEX = System.Convert.ToInt32(str[20]);
        copy_add.STAGE_CRI_NUMB = System.Convert.ToInt32(str[21]);

        // Columns 22 and 23 close the row. The CRI and EGG pairs each take an index column
        // followed by a number column.
        copy_add.STAGE_EGG_INDEX = System.Convert.ToInt32(str[22]);
        copy_add.STAGE_EGG_NUMB = System.Convert.ToInt32(str[23]);


        refAdv_4.Add(hkey, copy_add);

    }

    /// <summary>
    /// Builds one RefLanguage from an 11-column row: column 0 is the id, and columns 1 to 10 hold
    /// the text for language codes 0 to 9.
    /// </summary>
    void AddDictionaryRefLanguage(string[] str)
    {
        int hkey = 0;
        RefLanguage copy_add = new RefLanguage();

        hkey = (System.Convert.ToInt32(str[0]));


        // The column order must match the case order in GetLanguageData, or a language code would
        // read another language's text.
        copy_add.EN = System.Convert.ToString(str[1]);
        copy_add.KO = System.Convert.ToString(str[2]);
        copy_add.JP = System.Convert.ToString(str[3]);
        copy_add.CN = System.Convert.ToString(str[4]);
        copy_add.TI = System.Convert.ToString(str[5]);
        copy_add.IN = System.Convert.ToString(str[6]);
        copy_add.RU = System.Convert.ToString(str[7]);
        copy_add.VI = System.Convert.ToString(str[8]);
        copy_add.PO = System.Convert.ToString(str[9]);
        copy_add.GE = System.Convert.ToString(str[10]);

        refLanguage.Add(hkey, copy_add);
    }
    /// <summary>
    /// Same 11-column layout as the language table, stored in refInforText and read by
    /// GetInfortextData.
    /// </summary>
    void AddDictionaryRefInforText(string[] str)
    {
        int hkey = 0;
        RefInforText copy_add = new RefInforText();

        hkey = (System.Convert.ToInt32(str[0]));


        copy_add.EN = System.Convert.ToString(str[1]);
        copy_add.KO = System.Convert.ToString(str[2]);
        copy_add.JP = System.Convert.ToString(str[3]);
        copy_add.CN = System.Convert.ToString(str[4]);
        copy_add.TI = System.Convert.ToString(str[5]);
        copy_add.IN = System.Convert.ToString(str[6]);
        copy_add.RU = System.Convert.ToString(str[7]);
        copy_add.VI = System.Convert.ToString(str[8]);
        copy_add.PO = System.Convert.ToString(str[9]);
        copy_add.GE = System.Convert.ToString(str[10]);

        refInforText.Add(hkey, copy_add);

    }
    /// <summary>
    /// Same 11-column layout, filled from csv_Name into refDataText and read by GetData_Name.
    /// </summary>
    void AddDictionaryRefDataText(string[] str)
    {
        int hkey = 0;
        RefDataText copy_add = new RefDataText();

        hkey = (System.Convert.ToInt32(str[0]));


        copy_add.EN = System.Convert.ToString(str[1]);
        copy_add.KO = System.Convert.ToString(str[2]);
        copy_add.JP = System.Convert.ToString(str[3]);
        copy_add.CN = System.Convert.ToString(str[4]);
        copy_add.TI = System.Convert.ToString(str[5]);
        copy_add.IN = System.Convert.ToString(str[6]);
        copy_add.RU = System.Convert.ToString(str[7]);
        copy_add.VI = System.Convert.ToString(str[8]);
        copy_add.PO = System.Convert.ToString(str[9]);
        copy_add.GE = System.Convert.ToString(str[10]);

        refDataText.Add(hkey, copy_add);

    }
}
