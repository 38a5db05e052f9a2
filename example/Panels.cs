// The lobby's menu screens: each panel script under the menu (and tab) that shows it, one per
// entry of its list, its number buttons (Btn_Send_Numb) sending to the handler the menu implies.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    // The lobby's own fields go under the menu that shows them; the rest stay on the field screen.
    static void Places(GameScript_Lobby_RENVATEC lobby)
    {
        lobby.UI_ALL = Table(8, 0, i => Ob("UI_ALL[" + i + "]", lobby.transform));
        lobby.UI_INVEN = Table(10, 0, i => Ob("UI_INVEN[" + i + "]", lobby.UI_ALL[1].transform));
        foreach (GameObject screen in lobby.UI_ALL.Skip(1)) screen.SetActive(false);
        string[] menus = {
            "^(?!.*CLOSE)((UI|SPRITE)_INVEN_MERGEMON|(TEAM|SELECTED|UPGRADE|Evol)_|.*Evolv|.*(Rune|RUNE)|UI_ONOFF_PLUS|.*(?i:lvup))",
            "^(UI|SPRITE)_INVEN_TRAINER", ".*(Skin|SKIN|_Mix_4)|^Sprite_Trainer_Icon$", "^(UI|SPRITE)_INVEN_SHOP",
            "^(UI|SPRITE)_INVEN_OPTION", "^(UI|SPRITE)_INVEN_QUEST", "^(UI|SPRITE)_INVEN_INFOR", "^(UI|SPRITE)_INVEN_BOOK",
            ".*(BATTLE|Tower|TOWER)|^Label_Ticket$",
        };
        for (int i = 0; i < menus.Length; i++) places.Add((lobby, new System.Text.RegularExpressions.Regex(menus[i]), lobby.UI_INVEN[i].transform));
    }

    // The tabs of an array field, made now so that panels can go under them.
    static Transform[] Tabs_Of(Component owner, string field)
    {
        GameObject[] tabs = Table(Lengths[field], 0, i => Ob(field + "[" + i + "]", Place(owner, field)));
        foreach (GameObject tab in tabs.Skip(1)) tab.SetActive(false);
        owner.GetType().GetField(field).SetValue(owner, tabs);
        return tabs.Select(t => t.transform).ToArray();
    }

    // The owner's fields that match go under that tab, before the rules made earlier.
    static void Under(Component owner, string fields, Transform tab)
    {
        places.Insert(0, (owner, new System.Text.RegularExpressions.Regex(fields), tab));
    }

    // A panel's buttons go where its places say (the panel itself unless told); its collider field
    // is its button's own collider, which the panel switches off to lock the button.
    static T Panel<T>(Transform parent, int numb, Action<T> set, GameObject target = null, params string[] buttons) where T : MonoBehaviour
    {
        T panel = Add<T>(typeof(T).Name + "_" + numb, parent);
        set(panel);
        for (int i = 0; i + 1 < buttons.Length; i += 2)
        {
            Btn_Send_Numb b = Add<Btn_Send_Numb>(buttons[i], Place(panel, buttons[i]));
            b.target = target;
            b.functionName = buttons[i + 1];
            typeof(T).GetField(buttons[i]).SetValue(panel, b.gameObject);
            typeof(T).GetFields().FirstOrDefault(f => f.FieldType == typeof(Collider))?.SetValue(panel, b.gameObject.AddComponent<BoxCollider>());
        }
        return panel;
    }

    static GameObject Button(Transform parent, string name, GameObject target, string functionName)
    {
        Btn_Send_Numb b = Add<Btn_Send_Numb>(name, parent);
        b.target = target;
        b.functionName = functionName;
        return b.gameObject;
    }

    // Buttons held by the owner's fields, made where the field's placeholder would go, so that what the
    // code shows, hides, dims or locks is the button itself (the object, or its sprite or collider); an
    // array field gets a button per entry, sending the entry's number, a single one sends the number given.
    static void Buttons(Component owner, GameObject target, params (string field, string functionName, int numb)[] table)
    {
        foreach ((string field, string functionName, int numb) in table)
        {
            var f = owner.GetType().GetField(field);
            bool array = f.FieldType.IsArray;
            Type type = array ? f.FieldType.GetElementType() : f.FieldType;
            Array made = Array.CreateInstance(type, !array ? 1 : Lengths.TryGetValue(field, out int n) ? n : ((Array)f.GetValue(owner))?.Length ?? Generous);
            for (int i = 0; i < made.Length; i++)
            {
                GameObject b = Button(Place(owner, field), array ? field + "[" + i + "]" : field, target, functionName);
                Numb(b, array ? i : numb);
                made.SetValue(type == typeof(GameObject) ? b : Own(b, type), i);
            }
            f.SetValue(owner, array ? made : made.GetValue(0));
        }
    }

    // A button's number, given as its GetNumb_ message would be, also to a button not yet shown.
    static void Numb(GameObject button, int numb)
    {
        typeof(Btn_Send_Numb).GetMethod("GetNumb_", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(button.GetComponent<Btn_Send_Numb>(), new object[] { numb });
    }

    // The lobby's buttons held by fields: the egg that hatches, the tabs (the sprites the menus dim) with
    // the locks of Lobby_UI_Script on their colliders, the selected monster's and rune's buttons, the team
    // slots, the trainer skills (1 to 5, the ones src shows) and team skills, the rush, the tower, the skin
    // mixes and the event stage.
    static void Lobby_Buttons(GameScript_Lobby_RENVATEC lobby, Lobby_UI_Script ui, GameScript_Lobby_Battle battle)
    {
        GameObject l = lobby.gameObject;
        Under(lobby, "^SPRITE_INVEN_MERGEMON_IN_INVEN", lobby.UI_INVEN_MERGEMON[1].transform);
        Under(lobby, "^SPRITE_INVEN_MERGEMON_WAREHOUSE", lobby.UI_INVEN_MERGEMON[5].transform);
        Under(lobby, "^SPRITE_INVEN_QUEST_1", lobby.UI_INVEN_QUEST[0].transform);
        Transform[] popup = Tabs_Of(lobby, "UI_INVEN_RUNE_POPUP");
        Under(lobby, "(?i)_popup$", popup[1]);
        Under(lobby, "^Ani_Egg$", lobby.UI_ALL[0].transform);
        Buttons(lobby, l, ("Ani_Egg", "Btn_Make_Merge_Mon", 0), ("SPRITE_INVEN_MERGEMON", "select_mergemon_top", 0), ("SPRITE_INVEN_MERGEMON_IN_INVEN", "select_mergemon_inven", 0),
            ("SPRITE_INVEN_MERGEMON_WAREHOUSE", "select_mergemon_warehouse", 0), ("Sprite_Btn_Rune_Selected_Type_Middle", "select_rune_top", 0),
            ("SPRITE_INVEN_TRAINER", "select_trainer_top", 0), ("SPRITE_INVEN_TRAINER_1_Lab", "select_trainer_lab", 0),
            ("SPRITE_INVEN_TRAINER_4_Lab_Rush", "select_trainer_rush", 0), ("SPRITE_INVEN_SKIN", "select_skin_top", 0),
            ("SPRITE_INVEN_SKIN_1_Skin", "select_skin_star", 0), ("SPRITE_INVEN_SKIN_2_mix", "select_skin_mix", 0),
            ("SPRITE_INVEN_SKIN_2_star", "select_skin_mix_star", 0), ("SPRITE_INVEN_OPTION", "select_option_top", 0),
            ("SPRITE_INVEN_SHOP", "select_shop_top", 0), ("SPRITE_INVEN_SHOP_1_GEMSHOP", "select_shop_gem", 0), ("SPRITE_INVEN_SHOP_2_ITEMSHOP", "select_shop_item", 0),
            ("SPRITE_INVEN_SHOP_3_MM", "select_shop_mm", 0), ("SPRITE_INVEN_SHOP_4_Mileage", "select_shop_mileage", 0),
            ("SPRITE_INVEN_INFOR", "select_infor_top", 0), ("SPRITE_INVEN_BOOK", "select_book_top", 0),
            ("SPRITE_INVEN_BOOK_1_MIDDLE", "select_book_mergemon", 0), ("SPRITE_INVEN_BOOK_2_MIDDLE", "select_book_skin", 0),
            ("SPRITE_INVEN_QUEST", "select_quest_top", 0), ("SPRITE_INVEN_QUEST_1_MIDDLE", "select_quest_1_middle", 0),
            ("SPRITE_INVEN_BATTLE", "select_battle_top", 0), ("SPRITE_INVEN_BATTLE_1_MIDDLE", "select_battle_1_middle", 0),
            ("SPRITE_INVEN_BATTLE_2_MIDDLE", "select_battle_2_middle", 0), ("SPRITE_INVEN_BATTLE_3_MIDDLE", "select_battle_3_middle", 0),
            ("SPRITE_INVEN_BATTLE_5_MIDDLE", "select_battle_5_middle", 0),
            ("SELECTED_BTN_EQUIP", "toequip_mmr", 0), ("SELECTED_BTN_UNEQUIP", "toeunquip_mmr", 0), ("SELECTED_BTN_LVUP", "tolvup_mm", 0),
            ("SELECTED_BTN_UPGRADE", "toupgrade_mmr", 0), ("SELECTED_BTN_TOLOCK", "tolock_mergemon", 0), ("SELECTED_BTN_TOUNLOCK", "tounlock_mergemon", 0),
            ("Evol_OB_Can", "toevolve", 0), ("TEAM_COLLIDER_LOCK_", "Open_Monster_Inven", 0),
            ("BTN_Selected_Rune_EQUIP", "toequip_rune", 0), ("BTN_Selected_Rune_UNEQUIP", "tounequip_rune", 0),
            ("BTN_Selected_Rune_TOLOCK", "tolock_rune", 0), ("BTN_Selected_Rune_TOUNLOCK", "tounlock_rune", 0), ("BTN_Selected_Rune_SELL", "tosell_rune", 0),
            ("BTN_Selected_Rune_UPGRADE", "select_rune_popup", 1), ("BTN_Selected_Rune_UPGRADE_POPUP", "toupgrade_rune", 0),
            ("BTN_TRAINER_SKILL", "touse_skill", 0), ("OB_TOWER_BTN_LEFT", "toleft_tower", 0), ("OB_TOWER_BTN_RIGHT", "toright_tower", 0),
            ("OB_TOWER_BTN_GO", "togo_tower", 0), ("Sprite_Btn_Mix_4x", "tomix_skin", 0), ("Sprite_Btn_Mix_44x", "tomix_skin_44x", 0));
        lobby.BTN_TRAINER_SKILL[0].SetActive(false);
        Buttons(battle, battle.gameObject, ("OB_MM_RARE_SKILL", "to_mm_skill", 0));
        Buttons(ui, battle.gameObject, ("BTN_SKILL_RUSH", "Move_Skill", 0));
        lobby.Sprite_Tower_Btn_Go = lobby.OB_TOWER_BTN_GO.AddComponent<UISprite>();
        lobby.Sprite_Selected_Rune_Upgrade = lobby.BTN_Selected_Rune_UPGRADE_POPUP.AddComponent<UISprite>();
        lobby.Sprite_Selected_Rune_Unequip = lobby.BTN_Selected_Rune_UNEQUIP.AddComponent<UISprite>();
        var locks = new[] { ("RUSH", lobby.SPRITE_INVEN_TRAINER[3]), ("TRAINBOOK", lobby.SPRITE_INVEN_TRAINER[1]), ("SKILL", lobby.SPRITE_INVEN_TRAINER[2]),
            ("RUNE", lobby.SPRITE_INVEN_MERGEMON[4]), ("SHOP_ITEM", lobby.SPRITE_INVEN_SHOP[1]), ("SHOP_MONSTER", lobby.SPRITE_INVEN_SHOP[2]),
            ("BATTLE_GOLEM", lobby.SPRITE_INVEN_BATTLE[1]), ("BATTLE_DRAGON", lobby.SPRITE_INVEN_BATTLE[2]),
            ("BATTLE_EVENT", lobby.SPRITE_INVEN_BATTLE[3]), ("BATTLE_TOWER", lobby.SPRITE_INVEN_BATTLE[4]) };
        foreach ((string tab, UISprite sprite) in locks) typeof(Lobby_UI_Script).GetField("BTN_TAP_COLLIDER_" + tab).SetValue(ui, sprite.gameObject.AddComponent<BoxCollider>());

        // Without a field: the mixes' fill and reset, the event stage's enter
        Transform[] mixes = lobby.UI_INVEN_SKIN_2_mix.Select(g => g.transform).ToArray();
        Button(mixes[0], "Btn_Into_Mix_4x", l, "to_into_skinmix");
        Button(mixes[1], "Btn_Into_Mix_44x", l, "to_into_skinmix_44x");
        foreach (Transform mix in mixes) Button(mix, "Btn_Reset_Mix", l, "toreset_skin_mix");
        Numb(Button(lobby.UI_INVEN_BATTLE[3].transform, "BTN_ENTER_EVENT", l, "togo_event"), 1);
    }

    static void Panels(GameScript_Lobby_RENVATEC lobby, Shop_Script shop, Quest_Script quest)
    {
        GameObject l = lobby.gameObject, s = shop.gameObject, q = quest.gameObject;
        DataTableManager dtm = EngineHost.Objects.Select(g => g.GetComponent<DataTableManager>()).First(d => d != null);
        Transform[] menu = lobby.UI_INVEN.Select(g => g.transform).ToArray();

        // 0 monsters, by the tabs of State_Mergemon_T_Top (SelectUI): 0 level-ups of the field tiers, 1 the
        // team and the list by element, 2 plus upgrades, 3 evolution, 4 runes by type, 5 the bag (field
        // monsters, rare eggs); the cells send their monster or rune slot to the lobby
        Transform[] top = Tabs_Of(lobby, "UI_INVEN_MERGEMON");
        Under(lobby, "^UPGRADE_", top[2]);
        Under(lobby, "^Evol_|Evolv", top[3]);
        Under(lobby, "Rune|RUNE", top[4]);
        Transform[] inven = Tabs_Of(lobby, "UI_INVEN_MERGEMON_IN_INVEN"), rune = Tabs_Of(lobby, "UI_INVEN_RUNE"), bag = Tabs_Of(lobby, "UI_INVEN_MERGEMON_WAREHOUSE");
        foreach (Transform t in inven) t.SetParent(top[1], false);
        foreach (Transform t in bag) t.SetParent(top[5], false);
        for (int i = 12; i <= 41; i++) { int n = i; Panel<BTN_Mergemon_Inven>(inven[(n - 12) / 6], n, p => { p.Mon_Index = n; p.target = l; p.functionName = "select_mergemon"; }); }
        for (int i = 1; i <= 6; i++) { int n = i; Panel<Btn_Upgrade_Mergemon>(top[2], n, p => { p.Numb = n; p.Value_Need_star = Math.Max(1, n - 1); Under(p, "^Btn_", (p.UI_ACTIVE = Ob("UI_ACTIVE", p.transform)).transform); }, l, "Btn_Upgrade", "upgrade_plus"); }
        for (int i = 1; i <= 11; i++) { int n = i; Panel<Btn_Lvup_MM_Normal>(top[0], n, p => p.Index_ = n, l, "Btn_Upgrade", "tolvup_mm_normal"); }
        for (int i = 1; i <= 11; i++) { int n = i; Panel<Btn_Warehouse_MM_Normal>(bag[0], n, p => p.Index_ = n, l, "Btn_Get", "towarehouse_get"); }
        for (int i = 0; i <= 5; i++) { int n = i; Panel<Btn_Warehouse_MM_Rare>(bag[1], n, p => p.Index_ = n, l, "Btn_Get", "towarehouse_get_rare"); }
        for (int t = 1; t <= 4; t++)
        {
            int type = t;
            int slots = ((int[])typeof(GameData).GetField("Inven_Rune_Index_Type_" + t).GetValue(Singleton<DataManager>.Instance.gameData)).Length;
            GameObject[] cells = Table(slots, 0, i => Panel<BTN_Rune_Inven>(rune[type - 1], type * 100 + i, p => { p.Rune_numb = i; p.Rune_Type = type; p.target = l; p.functionName = "select_rune"; }).gameObject);
            typeof(GameScript_Lobby_RENVATEC).GetField("All_Rune_Inven_" + t).SetValue(lobby, cells);
        }

        // 1 lab: lab (ruby) by pages (eggs and field, merge chances, hatcheries), training book (gold), trainer skills, rush (gem upgrades, figures)
        Transform[] lab = Tabs_Of(lobby, "UI_INVEN_TRAINER");
        Under(lobby, "^(UI|SPRITE)_INVEN_TRAINER_1", lab[0]);
        Under(lobby, "^(UI|SPRITE)_INVEN_TRAINER_4", lab[3]);
        Transform[] lines = Tabs_Of(lobby, "UI_INVEN_TRAINER_1_Lab"), rush = Tabs_Of(lobby, "UI_INVEN_TRAINER_4_Lab_Rush");
        for (int i = 0; i <= 6; i++) { int n = i; Panel<Btn_Upgrade_Lab_1>(lines[n == 4 ? 2 : n / 5], n, p => p.Numb = n, l, "Btn_Upgrade", "toupgrade_lab_1"); }
        for (int i = 40; i <= 44; i++) { int n = i; Panel<Btn_Upgrade_Lab_3>(lines[2], n, p => p.Numb = n, l, "Btn_Upgrade", "toupgrade_lab_1"); }
        for (int i = 10; i <= 13; i++) { int n = i; Panel<Btn_Upgrade_Lab_1>(lab[1], n, p => { p.Numb = n; p.Gold_Bool = true; }, l, "Btn_Upgrade", "toupgrade_lab_1_gold"); }
        for (int i = 1; i <= 5; i++) { int n = i; Panel<Btn_Skill_Lab>(lab[2], n, p => p.Numb = n, l, "Btn_Learn", "tolearn_skill", "Btn_Upgrade", "toupgrade_skill"); }
        for (int i = 20; i <= 23; i++) { int n = i; Panel<Btn_Upgrade_Lab_2>(rush[0], n, p => p.Numb = n, l, "Btn_Upgrade", "toupgrade_lab_2"); }
        Panel<Btn_Frame_Rush>(rush[1], 0, p => { });

        // 2 trainer skins: the list by star with the selected skin, the mixes of four and of forty-four, the collections
        Transform[] skin = Tabs_Of(lobby, "UI_INVEN_SKIN");
        Under(lobby, "^(UI|SPRITE)_INVEN_SKIN_1|Selected_Skin|SKIN_SELECTED", skin[0]);
        Under(lobby, "^(UI|SPRITE)_INVEN_SKIN_2|Mix_4", skin[1]);
        Transform[] stars = Tabs_Of(lobby, "UI_INVEN_SKIN_1_Skin"), mixes = Tabs_Of(lobby, "UI_INVEN_SKIN_2_mix");
        lobby.BTN_OB_SKIN_SELECTED_EQUIP = Button(skin[0], "BTN_OB_SKIN_SELECTED_EQUIP", l, "toequip_skin");
        Under(lobby, "Mix_4x", mixes[0]);
        Under(lobby, "Mix_44x", mixes[1]);
        for (int i = 1; i <= 40; i++) { int n = i; Panel<BTN_Skin_Inven>(stars[dtm.refSkin[n].S_STAR - 1], n, p => { p.Skin_Index = n; p.target = l; p.functionName = "select_skin"; }); }
        Panel<Lobby_Skin_Data>(skin[2], 0, p => { });

        // 3 shop, by the tabs the red icons, toticket and Select_Bot imply: 0 gems (0 packs, 1 goal packs, 3 free
        // gems), 1 items (0 skin draws, 1 tickets), 2 monsters (0 for crystals, 1 field tiers for gems), 3 mileage
        // (0 monsters, 1 the skin box and crystals); the shop's own buttons and their labels go on those pages
        Transform[] shop_tabs = Tabs_Of(lobby, "UI_INVEN_SHOP");
        for (int t = 0; t < 4; t++) Under(lobby, "^(UI|SPRITE)_INVEN_SHOP_" + (t + 1), shop_tabs[t]);
        Transform[] gem = Tabs_Of(lobby, "UI_INVEN_SHOP_1_GEMSHOP"), item = Tabs_Of(lobby, "UI_INVEN_SHOP_2_ITEMSHOP");
        Transform[] mm = Tabs_Of(lobby, "UI_INVEN_SHOP_3_MM"), mileage = Tabs_Of(lobby, "UI_INVEN_SHOP_4_Mileage");
        Under(shop, "ONEBUY", gem[0]);
        Under(shop, "GOALPACK", gem[1]);
        Under(shop, "FREE", gem[3]);
        Under(shop, "SKIN", item[0]);
        Under(shop, "_M_", mileage[1]);
        Shop_Buttons(shop);
        for (int i = 12; i <= 41; i++) { int n = i; Panel<Btn_MM_Shop>(mm[0], n, p => p.Index_ = n, s, "Btn_Buy", "buy_rare_mergemon"); }
        for (int i = 1; i <= 11; i++) { int n = i; Panel<Btn_MM_Shop_Mat>(mm[1], n, p => p.Index_ = n, s, "Btn_Buy", "buy_mat_mergemon"); }
        for (int i = 1; i <= 11; i++) { int n = i; Panel<Btn_MM_Shop_Mat_Mileage>(mileage[0], n, p => p.Index_ = n, s, "Btn_Buy", "buy_mat_mergemon_mileage"); }
        for (int i = 12; i <= 41; i++) { int n = i; Panel<Btn_MM_Shop_Mileage>(mileage[0], n, p => p.Index_ = n, s, "Btn_Buy", "buy_rare_mergemon_mileage"); }
        for (int i = 1; i <= 5; i++) { int n = i; Panel<Btn_Shop_Ticket>(item[1], n, p => p.Numb = n, s, "Btn_Buy", "tobuy_ticket"); }

        // 5 quests, by the tabs the quest badges and ToPlus_Btn imply: 0 level and merge quests (middle
        // tabs 0 and 1), 1 normal quests for gems, 2 normal quests for soul stones, 3 repeat quests;
        // the quest manager redraws them
        Transform[] quest_tabs = Tabs_Of(lobby, "UI_INVEN_QUEST");
        Transform[] quests = Tabs_Of(lobby, "UI_INVEN_QUEST_1_MIDDLE");
        foreach (Transform t in quests) t.SetParent(quest_tabs[0], false);
        var onoff = new System.Collections.Generic.List<GameObject>();
        for (int i = 5; i <= 50; i += 5) { int n = i; onoff.Add(Panel<Btn_Quest_Level>(quests[0], n, p => p.Level_This = n, q, "Reward_Yet", "QuestEnd_Level").gameObject); }
        for (int i = 7; i <= 11; i++) { int n = i; onoff.Add(Panel<Btn_Quest_Merge>(quests[1], n, p => p.Index_This = n, q, "Reward_Yet", "QuestEnd_Build").gameObject); }
        for (int i = 1; i <= 10; i++) { int n = i; onoff.Add(Panel<Btn_Quest_Normal>(quest_tabs[1], n, p => p.Numb = n, q, "Btn_Reward", "QuestEnd_Normal_Gem", "Btn_Video", "QuestEnd_Normal_Video_Gem").gameObject); }
        for (int i = 1; i <= 10; i++) { int n = i; onoff.Add(Panel<Btn_Quest_Normal>(quest_tabs[2], n, p => p.Numb = n, q, "Btn_Reward", "QuestEnd_Normal", "Btn_Video", "QuestEnd_Normal_Video").gameObject); }
        for (int i = 1; i <= 9; i++) { int n = i; onoff.Add(Panel<Btn_Quest>(quest_tabs[3], n, p => p.Numb = n, q, "Btn_Reward", "QuestEnd", "Btn_Video", "QuestEnd_Video").gameObject); }
        quest.QUEST_ONOFF = onoff.ToArray();

        // 8 battle, by the tabs of State_UI_BATTLE: 0 explore, 1 golem and 2 dragon stages by pages of ten
        // (their middle tabs), 4 the tower and its difficulties; the return
        Transform[] battle = Tabs_Of(lobby, "UI_INVEN_BATTLE");
        for (int t = 0; t < 3; t++) Under(lobby, "^(UI|SPRITE)_INVEN_BATTLE_" + (t + 1), battle[t]);
        Under(lobby, "^(UI|SPRITE)_INVEN_BATTLE_5|Tower|TOWER", battle[4]);
        Transform[][] pages = { Tabs_Of(lobby, "UI_INVEN_BATTLE_1_MIDDLE"), Tabs_Of(lobby, "UI_INVEN_BATTLE_2_MIDDLE"), Tabs_Of(lobby, "UI_INVEN_BATTLE_3_MIDDLE") };
        for (int i = 1; i <= 50; i++)
        {
            int n = i;
            Transform[] page = pages.Select(p => p[(n - 1) / 10]).ToArray();
            Panel<Btn_Adv_0>(page[0], n, p => p.stage = n, l, "BTN_ENTER", "togo_explore");
            Panel<Btn_Adv_1>(page[1], n, p => p.stage = n, l, "BTN_ENTER", "togo_golem");
            Panel<Btn_Adv_2>(page[2], n, p => p.stage = n, l, "BTN_ENTER", "togo_nazaric");
        }
        Panel<Lobby_Return_Data>(menu[9], 0, p =>
        {
            p.BTN_RETURN = Button(p.transform, "BTN_RETURN", l, "togo_Return");
            p.Sprite_Btn_2x_Return = Button(p.BTN_RETURN.transform, "BTN_RETURN_2X", l, "togo_Return_2x").AddComponent<UISprite>();
        });

        // 4 options, 6 information (the team's bonuses, the belongings), 7 books: monsters by element, skins by star, a monster's page
        Transform[] infor = Tabs_Of(lobby, "UI_INVEN_INFOR");
        Panel<Lobby_Infor_Data>(infor[0], 0, p => { });
        Panel<Lobby_Infor_Data_Property>(infor[1], 0, p => { });
        Transform[] books = Tabs_Of(lobby, "UI_INVEN_BOOK");
        Under(lobby, "^(UI|SPRITE)_INVEN_BOOK_1", books[0]);
        Under(lobby, "^(UI|SPRITE)_INVEN_BOOK_2", books[1]);
        Transform[] elements = Tabs_Of(lobby, "UI_INVEN_BOOK_1_MIDDLE"), book_stars = Tabs_Of(lobby, "UI_INVEN_BOOK_2_MIDDLE");
        for (int i = 1; i <= 41; i++) { int n = i; Panel<Lobby_Mergemon_Book>(elements[dtm.refMergemon[n].MM_ELEMENTAL], n, p => p.Numb = n, l, "OB_BOOK_INFOR", "toinfor_book", "OB_BOOK_GETGEM", "toreward_book"); }
        for (int i = 1; i <= 40; i++) { int n = i; Panel<Lobby_Skin_Book>(book_stars[dtm.refSkin[n].S_STAR - 1], n, p => p.Numb = n, l, "OB_BOOK_INFOR", "", "OB_BOOK_GETGEM", "toreward_book_skin"); }
        Panel<Lobby_Mergemon_Book_Infor>(books[2], 0, p =>
        {
            p.UI_RARE_MON = Ob("UI_RARE_MON", p.transform);
            Under(p, "^(Sprite_Mergemon|OB_LOCK|OB_SELECT)$", p.UI_RARE_MON.transform);
            Buttons(p, l, ("Sprite_Mergemon", "select_book_star", 0));
            p.OB_UI_SOULSTONE = Ob("OB_UI_SOULSTONE", p.transform);
            p.UI_CONVERSION_ON = Ob("UI_CONVERSION_ON", p.OB_UI_SOULSTONE.transform);
            Button(p.UI_CONVERSION_ON.transform, "Btn_Conversion", l, "toconversion_soul");
        }, l, "BTN_RIGHT", "toright_book", "BTN_LEFT", "toleft_book");
    }
}
