/*
 * Fills the detail panel for the monster picked in the lobby. Each enable reads the selected index
 * and star from GameScript_Lobby_RENVATEC, pulls that table row, and sets the name, rarity, stats
 * scaled by star, skill, passive effect, five grade sprites with lock states, soul counts and the
 * conversion toggle. Material monsters, those with an index up to MAX_MERGEMON_MATERIAL, use their
 * own single-sprite layout and are always shown at star 1. The left and right buttons show only
 * while the index is inside 1 to MAX_MERGEMON_INDEX.
 */
using UnityEngine;

public class Lobby_Mergemon_Book_Infor : MonoBehaviour {

    public GameObject BTN_RIGHT;
    public GameObject BTN_LEFT;
    /// <summary>
    /// These start at 1 but are overwritten on every enable before anything reads them.
    /// </summary>
    int This_Index = 1; int This_rare = 1; int This_Damage = 1; int This_Hp = 1; int This_Defense = 1; int This_Type = 1; int This_Skill = 1;
    int This_Selected_Star = 1;
    int This_Mergemon_Numb;
    int This_Get_Soul;
    bool Bool_Material_Mon = false;
    int This_PE_Index; int This_PE_Value;
    public UILabel Label_No;
    public UILabel Label_T_Name;
    public UILabel Label_Rare;
    public GameObject[] OB_STAR;
    public GameObject[] OB_LOCK;
    public GameObject[] OB_SELECT;
    public UISprite[] Sprite_Mergemon;
    public UISprite[] Flame_Mergemon_All;
    public UISprite Sprite_Mergemon_Mat_Mon;
    public GameObject OB_LOCK_Mat_Mon;
    public GameObject UI_RARE_MON;
    public GameObject UI_MATERAIL_MON;
    public GameObject UI_CONVERSION_ON;
    public GameObject UI_CONVERSION_OFF;
    public GameObject OB_UI_SOULSTONE;
    public UISprite Sprite_Mergemon_Soulstone;
    public GameObject OB_LOCK_Soulstone;
    public UILabel Label_Have_Soul;
    public UILabel Label_Get_Soul;
    public UISprite Btn_Sprite_Conversion;
    public UILabel Label_Damage;
    public UILabel Label_Hp;
    public UILabel Label_Defense;
    public UILabel Label_Type;
    public UILabel Label_Skill;
    public UILabel Label_Passive_Effect;
    void Start() {
    }
    void OnEnable() {
        SetUI_Enable();
    }
    void Check_RightLeft_Btn() {
        // Index 1 hides the left button and MAX_MERGEMON_INDEX hides the right one, so browsing
        // cannot step out of range.
        if (This_Index > 1) { BTN_LEFT.SetActive(true); } else { BTN_LEFT.SetActive(false); }
        if (This_Index < DataBaseScript.instance.MAX_MERGEMON_INDEX) { BTN_RIGHT.SetActive(true); } else { BTN_RIGHT.SetActive(false); }
    }
    void SetUI_Enable() {
        This_Index = GameScript_Lobby_RENVATEC.instance.Selected_Mergemon_Book_Index;
        This_rare = DataTableManager.Instance.refMergemon[This_Index].MM_RARE;
        This_Damage = DataTableManager.Instance.refMergemon[This_Index].MM_DAMAGE;
        This_Hp = DataTableManager.Instance.refMergemon[This_Index].MM_HP;
        This_Defense = DataTableManager.Instance.refMergemon[This_Index].MM_DEFENSE;
        This_Type = DataTableManager.Instance.refMergemon[This_Index].MM_TYPE;
        This_Skill = DataTableManager.Instance.refMergemon[This_Index].MM_SP1_INDEX;
        // The lobby stores the star zero-based, so adding 1 gives 1 to 5. For example, a stored 0
        // means star 1. OB_SELECT later uses the raw zero-based value.
        This_Selected_Star = GameScript_Lobby_RENVATEC.instance.Selected_Mergemon_Book_Index_Star + 1;
        // The MergeMon_Have count is shown as souls held and also decides whether the conversion
        // sprite is dimmed.
        This_Mergemon_Numb = Singleton<DataManager>.Instance.gameData.MergeMon_Have[This_Index];
        This_Get_Soul = DataBaseScript.instance.Get_Soul_By_Rare(This_rare);
        This_PE_Index = DataTableManager.Instance.refMergemon[This_Index].MM_Passive_Effect_Index;
        This_PE_Value = DataTableManager.Instance.refMergemon[This_Index].MM_Passive_Effect_Value;
        // For material monsters the star is forced to 1, so stats, skill and passive always show
        // base values. The OB_SELECT highlight still follows the raw selection.
        if (This_Index <= DataBaseScript.instance.MAX_MERGEMON_MATERIAL()) {
            Bool_Material_Mon = true;
            This_Selected_Star = 1;
        } else { Bool_Material_Mon = false; }
        if (Bool_Material_Mon) {
            UI_RARE_MON.SetActive(false);
            UI_MATERAIL_MON.SetActive(true);
            // In the material layout, owned shows a white sprite and unowned shows a black
            // silhouette with its lock.
            if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[This_Index]) {
                Sprite_Mergemon_Mat_Mon.color = Color.white;
                OB_LOCK_Mat_Mon.SetActive(false);
            } else {
                Sprite_Mergemon_Mat_Mon.color = Color.black;
                OB_LOCK_Mat_Mon.SetActive(true);
            }
        } else {
            UI_RARE_MON.SetActive(true);
            UI_MATERAIL_MON.SetActive(false);
        }
        // Each of the five sprites shows grade 1 to 5 of this monster. The soulstone and material
        // sprites both use grade 1.
        Sprite_Mergemon[0].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(This_Index, 1);
        Sprite_Mergemon[1].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(This_Index, 2);
        Sprite_Mergemon[2].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(This_Index, 3);
        Sprite_Mergemon[3].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(This_Index, 4);
        Sprite_Mergemon[4].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(This_Index, 5);
        Sprite_Mergemon_Soulstone.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(This_Index, 1);
        Sprite_Mergemon_Mat_Mon.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(This_Index, 1);
        Label_No.text = "No." + This_Index;
        Label_T_Name.text = "" + DataTableManager.Instance.GetData_Name(DataTableManager.Instance.refMergemon[This_Index].MM_NAME_INT);
        Label_T_Name.color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(This_Index);
        //엘리먼트
        for (int i = 0; i < Flame_Mergemon_All.Length; i++) {
            Flame_Mergemon_All[i].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(This_Index);
        }
        // The message name sent depends on rarity. Each star object gets its position, 1 to 5, so
        // it can set its own look.
        string Send_Name = DataBaseScript.instance.Get_String_Star_Send(This_rare);
        OB_STAR[0].SendMessage(Send_Name, 1, SendMessageOptions.DontRequireReceiver);
        OB_STAR[1].SendMessage(Send_Name, 2, SendMessageOptions.DontRequireReceiver);
        OB_STAR[2].SendMessage(Send_Name, 3, SendMessageOptions.DontRequireReceiver);
        OB_STAR[3].SendMessage(Send_Name, 4, SendMessageOptions.DontRequireReceiver);
        OB_STAR[4].SendMessage(Send_Name, 5, SendMessageOptions.DontRequireReceiver);
        Label_Type.text = "" + DataBaseScript.instance.Get_Name_Type(This_Type);
        Label_Skill.text = "" + DataBaseScript.instance.Get_Skill_Name_With_Star(This_Skill, This_Selected_Star);
        // A passive index of 0 means no passive. It shows a fixed text from the language table in
        // grey.
        if (This_PE_Index == 0) {
            Label_Passive_Effect.text = "" + DataTableManager.Instance.GetLanguageData(41);
            Label_Passive_Effect.color = Color.gray;
        } else {
            string[] PE_String = DataBaseScript.instance.Get_String_Skin_Sp(This_PE_Index);
            // The shown bonus grows with star. For example, a passive value of 3 at star 4 reads "
            // +12%".
            Label_Passive_Effect.text = "" + PE_String[0] + "(" + PE_String[1] + ")" + " +" + This_PE_Value * This_Selected_Star + "%";
            Label_Passive_Effect.color = DataBaseScript.instance.Get_Color_by_Sp(This_PE_Index);
        }
        Label_Rare.text = "" + DataBaseScript.instance.Get_Name_Rare(This_rare);
        Label_Rare.color = DataBaseScript.instance.Get_Color_By_Star(This_rare);
        // Each stat is the star factor from DataBaseScript multiplied by the table's base value,
        // so changing the selected star changes all three stats.
        Label_Damage.text = "" + (DataBaseScript.instance.Star_Plus_Damage(This_Selected_Star) * This_Damage);
        Label_Hp.text = "" + (DataBaseScript.instance.Star_Plus_Hp(This_Selected_Star) * This_Hp);
        Label_Defense.text = "" + (DataBaseScript.instance.Star_Plus_Defense(This_Selected_Star) * This_Defense);
        // The soulstone panel is shown by default, and only the branches below hide it.
        OB_UI_SOULSTONE.SetActive(true);
        if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[This_Index]) {
            // For an owned non-material monster, every grade is first unlocked, then grades above
            // MergeMon_Grade are locked again. With grade 3, i = 3 and 4 (grades 4 and 5) turn
            // black and show their locks.
            if (This_Index > DataBaseScript.instance.MAX_MERGEMON_MATERIAL()) {
                Sprite_Mergemon[0].color = Color.white;
                Sprite_Mergemon[1].color = Color.white;
                Sprite_Mergemon[2].color = Color.white;
                Sprite_Mergemon[3].color = Color.white;
                Sprite_Mergemon[4].color = Color.white;
                OB_LOCK[0].SetActive(false);
                OB_LOCK[1].SetActive(false);
                OB_LOCK[2].SetActive(false);
                OB_LOCK[3].SetActive(false);
                OB_LOCK[4].SetActive(false);
                Sprite_Mergemon_Soulstone.color = Color.white;
                OB_LOCK_Soulstone.SetActive(false);
                // The loop is bounded by Sprite_Mergemon.Length but also indexes OB_LOCK, so
                // OB_LOCK needs at least as many entries.
                for (int i = 0; i < Sprite_Mergemon.Length; i++) {
                    if (Singleton<DataManager>.Instance.gameData.MergeMon_Grade[This_Index] < i + 1) {
                        Sprite_Mergemon[i].color = Color.black;
                        OB_LOCK[i].SetActive(true);
                    }
                }
            } else {
                // An owned material monster shows all five sprites unlocked and hides the
                // soulstone panel.
                Sprite_Mergemon[0].color = Color.white;
                Sprite_Mergemon[1].color = Color.white;
                Sprite_Mergemon[2].color = Color.white;
                Sprite_Mergemon[3].color = Color.white;
                Sprite_Mergemon[4].color = Color.white;
                OB_LOCK[0].SetActive(false);
                OB_LOCK[1].SetActive(false);
                OB_LOCK[2].SetActive(false);
                OB_LOCK[3].SetActive(false);
                OB_LOCK[4].SetActive(false);
                OB_UI_SOULSTONE.SetActive(false);
            }
        } else {
            // Unowned shows every grade locked. The soulstone panel is hidden, and its sprite and
            // lock are still set to the locked look.
            Sprite_Mergemon[0].color = Color.black;
            Sprite_Mergemon[1].color = Color.black;
            Sprite_Mergemon[2].color = Color.black;
            Sprite_Mergemon[3].color = Color.black;
            Sprite_Mergemon[4].color = Color.black;

            OB_LOCK[0].SetActive(true);
            OB_LOCK[1].SetActive(true);
            OB_LOCK[2].SetActive(true);
            OB_LOCK[3].SetActive(true);
            OB_LOCK[4].SetActive(true);
            OB_UI_SOULSTONE.SetActive(false);
            Sprite_Mergemon_Soulstone.color = Color.black;
            OB_LOCK_Soulstone.SetActive(true);
        }
        // Clears every highlight, then lights the raw zero-based selection. That value must be a
        // valid index into OB_SELECT.
        for (int i = 0; i < OB_SELECT.Length; i++) { OB_SELECT[i].SetActive(false); }
        OB_SELECT[GameScript_Lobby_RENVATEC.instance.Selected_Mergemon_Book_Index_Star].SetActive(true);
        Check_RightLeft_Btn();
        Label_Get_Soul.text = "" + DataBaseScript.instance.Get_Soul_By_Rare(This_rare);
        Label_Have_Soul.text = "" + This_Mergemon_Numb;
        // With zero souls held, the conversion sprite dims to 0.3. Only alpha changes, not whether
        // it can be clicked.
        if (This_Mergemon_Numb > 0) {
            Btn_Sprite_Conversion.alpha = 1f;
        } else {
            Btn_Sprite_Conversion.alpha = 0.3f;
        }
        //Lock
        if (Singleton<DataManager>.Instance.gameData.MergeMon_Lock[This_Index]) {
            UI_CONVERSION_ON.SetActive(false);
            UI_CONVERSION_OFF.SetActive(true);
        } else {
            UI_CONVERSION_ON.SetActive(true);
            UI_CONVERSION_OFF.SetActive(false);
        }
    }
}
