/*
 * Keeps one shop entry for buying a Mergemon with crystals in step with table data and the
 * player's crystal balance. SetUI colors the name and frame by element. It picks the crystal type
 * and price from the rarity and points the star display at that rarity. CheckBtn then turns the
 * buy collider on or off depending on whether the matching crystal balance covers the price. Start
 * does the first refresh, OnEnable refreshes on later re-enables, and Update repeats it about once
 * a second.
 */
using UnityEngine;

public class Btn_MM_Shop : MonoBehaviour {
    /// <summary>
    /// Guards against OnEnable refreshing before Start has done the first one.
    /// </summary>
    public bool StartBool;
    double Value_Need_Price;
    double Value_Now_Have_Price;

    public UILabel Label_Name;
    public UILabel Label_Numb;
    public UILabel Label_Buy_Price;

    public UISprite Sprite_MM;

    public UISprite[] Sprite_MM_Flame;

    public UISprite Sprite_Buy;
    public GameObject Btn_Buy;

    int Elemental_type;
    int rare_type;

    public GameObject OB_STAR;

    public UISprite Sprite_Material;
    public Collider Collider_Buy;
    public int Index_ = 1;
    float Time_Repeat = 1;
    float Stream_Time;
    // Use this for initialization
    void Start () {
        if (!StartBool)
        {
            SetUI();
            StartBool = true;
        }
    }
    void OnEnable()
    {
        if (StartBool)
        {
            SetUI();
        }
    }
    void SetUI()
    {
        // Elemental_type is stored but is not used anywhere else; coloring goes through the
        // monster index instead.
        Elemental_type = DataTableManager.Instance.refMergemon[Index_].MM_ELEMENTAL;

        rare_type = DataTableManager.Instance.refMergemon[Index_].MM_RARE;

        Sprite_MM.spriteName = "mm_" + Index_;
        Label_Name.text = "" + DataBaseScript.instance.Get_Name_Mergemon(Index_);

        Label_Name.color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Index_);

        // Both frame sprites get the same element color as the name.
        Sprite_MM_Flame[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Index_);
        Sprite_MM_Flame[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Index_);


        Label_Buy_Price.color = DataBaseScript.instance.Get_Color_By_Star(rare_type);

        // Rarity doubles as the crystal index, so a rarity-4 Mergemon is priced and checked
        // against Cristacl[4]. Only rarities 3, 4 and 5 assign price, balance and material sprite
        // here.
        switch (rare_type)
        {
            case 3:
                Value_Now_Have_Price = GameScript_Lobby_RENVATEC.instance.Cristacl[3];
                Value_Need_Price = DataBaseScript.instance.Need_Price_Buy_Mergemon_Rare_Cristal(3);
                Sprite_Material.spriteName = "IMG_CRI_" + rare_type;
                break;
            case 4:
                Value_Now_Have_Price = GameScript_Lobby_RENVATEC.instance.Cristacl[4];
                Value_Need_Price = DataBaseScript.instance.Need_Price_Buy_Mergemon_Rare_Cristal(4);
                Sprite_Material.spriteName = "IMG_CRI_" + rare_type;
                break;
            case 5:
                Value_Now_Have_Price = GameScript_Lobby_RENVATEC.instance.Cristacl[5];
                Value_Need_Price = DataBaseScript.instance.Need_Price_Buy_Mergemon_Rare_Cristal(5);
                Sprite_Material.spriteName = "IMG_CRI_" + rare_type;
                break;
        }
        // The message name sent to the star object comes from the rarity, with argument 1; a
        // receiver is not required.
        OB_STAR.SendMessage(DataBaseScript.instance.Get_String_Star_Send(rare_type), 1, SendMessageOptions.DontRequireReceiver);

        Label_Buy_Price.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Value_Need_Price);
        {
            Btn_Buy.SetActive(true);
            Btn_Buy.SendMessage("GetNumb_", Index_, SendMessageOptions.DontRequireReceiver);
        }
        CheckBtn();
    }
    // Update is called once per frame
    void Update()
    {
        // Stream_Time builds up by frame time and triggers a refresh on the frame after it passes
        // one second.
        if (Time_Repeat < Stream_Time)
        {
            SetUI();
            Stream_Time = 0;
        }
        else
        {
            Stream_Time += Time.deltaTime;
        }
    }
    void CheckBtn()
    {

        // Besides dimming the sprite, this disables the collider, so an unaffordable entry cannot
        // be clicked. For example, a price of 30 with a balance of 20 gives 40% alpha and no
        // collider.
        if (Value_Need_Price <= Value_Now_Have_Price)
        {
            Sprite_Buy.alpha = 1;
            Collider_Buy.enabled = true;
        }
        else
        {
            Sprite_Buy.alpha = 0.4f;
            Collider_Buy.enabled = false;
        }
    }
}
