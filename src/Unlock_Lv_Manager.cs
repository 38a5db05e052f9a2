/*
 * Holds the player level at which each menu, tab and mode opens, editable in the inspector and
 * reached through the static instance set in Awake; Get_Unlock_String_By_Level turns a level into
 * names.
 */
using UnityEngine;

public class Unlock_Lv_Manager : MonoBehaviour
{
    public static Unlock_Lv_Manager instance;

    public int LV_0_MONSTER_BTN = 1;
    public int LV_1_LAB_BTN = 2;
    public int LV_2_TRAINER_BTN = 3;
    public int LV_3_SHOP_BTN = 3;
    public int LV_SHOP_ITEM_TAP = 3;
    public int LV_RUSH = 4;
    public int LV_TRAININGBOOK_TAP = 5;
    public int LV_SHOP_MONSTER_TAP = 6;
    public int LV_SKILL_TAP = 7;
    public int LV_8_BATTLE_BTN = 8;
    public int LV_QUEST_FIRST_GET_EVOL = 9;
    public int LV_RUNE_TAP = 10;
    public int LV_BATTLE_2_TAP = 10;
    public int LV_BATTLE_3_TAP = 12;
    public int LV_RETURN = 14;
    public int LV_BATTLE_4_TAP = 16;
    public int LV_BATTLE_5_TOWER = 18;

    void Awake()
    {
        instance = this;
    }

    // Up to three names of what opens at lv_, blank where fewer open.
    public string[] Get_Unlock_String_By_Level(int lv_)
    {
        // lv_all_ and name_all_ are matched by position, so both must keep the same order and
        // length, 17 each.
        int[] lv_all_ = { LV_0_MONSTER_BTN, LV_1_LAB_BTN, LV_2_TRAINER_BTN, LV_3_SHOP_BTN, LV_SHOP_ITEM_TAP, LV_RUSH,
            LV_TRAININGBOOK_TAP, LV_SHOP_MONSTER_TAP, LV_SKILL_TAP, LV_8_BATTLE_BTN, LV_QUEST_FIRST_GET_EVOL, LV_RUNE_TAP,
            LV_BATTLE_2_TAP, LV_BATTLE_3_TAP, LV_RETURN, LV_BATTLE_4_TAP, LV_BATTLE_5_TOWER };
        string[] name_all_ = { "Monster", "Lab", "Trainer", "Shop", "Item Shop", "Rush",
            "Training Book", "Monster Shop", "Skill", "Battle", "Evolution Quest", "Rune",
            "Golem", "Dragon", "Return", "Event", "Tower" };
        string[] get_ = { "", "", "" };
        int n = 0;
        // Keeps the first three matches in array order and drops the rest: by default level 3
        // gives Trainer, Shop, Item Shop and level 10 gives Rune, Golem and a blank.
        for (int i = 0; i < lv_all_.Length && n < 3; i++)
        {
            if (lv_all_[i] == lv_) get_[n++] = name_all_[i];
        }
        return get_;
    }
}
