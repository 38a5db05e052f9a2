// The lobby scene (GamePlay): the merge field, the idle stage battle and all menus.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    // Objects are created in the order their Awake and Start must run: the managers that others
    // read at start-up first, the social manager before the options (whose Start sends the
    // scores), the shop before the lobby (the lobby's first SetUI reads the shop's goal levels),
    // the battle before the lobby (whose Start sets the first wave), the badges and quests after
    // it (their Start reads the figures the lobby's Start loads).
    static void Lobby()
    {
        Managers();
        Add<DataStreamManager>("DataStreamManager");
        Add<EffectManager_Game>("EffectManager_Game");
        Add<UIEF_W_Script>("UIEF_W_Script");
        Social();
        Add<Google_Login>("Google_Login");
        Add<UnityAds_RENVATEC>("UnityAds_RENVATEC");
        Add<FullAD_Ingame>("FullAD_Ingame");
        if (scene.StartsWith("5_")) Add<Admob_Full>("Admob_Full");
        Shop_Script shop = Add<Shop_Script>("Shop_Script");
        shop.Free_Chest_Ob = Chest();
        shop.GOAL_LV = new[] { 5, 10, 15, 20, 25 };
        Game_Option option = Add<Game_Option>("Game_Option");

        GameScript_Lobby_Battle battle = Add<GameScript_Lobby_Battle>("Lobby_Battle");
        battle.Ob_Skin_Trainer = Add<Trainer_Skin>("Ob_Skin_Trainer", battle.transform).gameObject;
        battle.Pos_P_MM = Ob("Pos_P_MM", battle.transform, -8, 0).transform;
        battle.Pos_E_MM = Ob("Pos_E_MM", battle.transform, 8, 0).transform;
        battle.Pos_Trainer_Skill = Ob("Pos_Trainer_Skill", battle.transform, -9, 1).transform;
        // The rush: the trainer walks off to the right while the bird shows.
        battle.Trainer_Move_Script = battle.Ob_Skin_Trainer.AddComponent<Trainer_Move>();
        battle.OB_BIRD = Ob("OB_BIRD");
        battle.OB_BIRD.SetActive(false);
        GameScript_Lobby_RENVATEC lobby = Add<GameScript_Lobby_RENVATEC>("Lobby");
        Places(lobby);
        Lobby_UI_Script ui = Add<Lobby_UI_Script>("Lobby_UI_Script");
        Bottom_Bar(ui, lobby);
        Panels(lobby, shop, Add<Quest_Script>("Quest_Script"));
        Lobby_Buttons(lobby, ui, battle);
        // The options' switches on the option menu; the auto skill's on its own switch, which the shop
        // shows once it is paid for
        Under(option, "^(?!.*AutoSkill)", lobby.UI_INVEN[4].transform);
        Buttons(shop, option.gameObject, ("BTN_AUTOSKILL", "BTN_SK_AUTO", 0));
        Under(option, "AutoSkill", shop.BTN_AUTOSKILL.transform);

        Add<Coupon_Cymelix>("Coupon_Cymelix");
        Adpopcon_Listener offerwall = Add<Adpopcon_Listener>("Adpopcon_Listener");
        offerwall.SENDGETGOLDOB = Add<Adpopcon_Script>("Adpopcon_Script").gameObject;
        Add<Tapjoy_Script>("Tapjoy_Script").PlacementName = "offerwall";
        Add<Admob_Main>("Admob_Main");

        // Gold pickups fly to GoldFormPos and are collected by the Itembox trigger there.
        Box(Ob("GoldFormPos", null, -8, 12, "Itembox"), 1.5f, 1.5f, true);
        Hands();
    }

    // The free chest, shown by the shop when its cooldown is over; it sits at a random x from 0 to
    // 10 to the right of its parent.
    static GameObject Chest()
    {
        GameObject chest = Ob("Free_Chest_Ob", Ob("Free_Chest_Pos", null, -5, -8).transform, 0, 0, "Chest");
        Box(chest, 2, 2);
        chest.AddComponent<Item_Lobby_Chest>();
        chest.SetActive(false);
        return chest;
    }

    // A number button per menu; the locked ones have their collider off until the level opens them.
    static void Bottom_Bar(Lobby_UI_Script ui, GameScript_Lobby_RENVATEC lobby)
    {
        string[] menus = { "MONSTER", "LAB", "TRAINER", "SHOP", "OPTION", "QUEST", "INFOR", "BOOK", "BATTLE", "RETURN" };
        GameObject b = null;
        for (int i = 0; i < menus.Length; i++)
        {
            Numb(b = Button(ui.transform, "BTN_BOT_" + menus[i], lobby.gameObject, "Select_Bot"), i);
            typeof(Lobby_UI_Script).GetField("BTN_BOT_COLLIDER_" + menus[i])?.SetValue(ui, b.AddComponent<BoxCollider>());
        }
        ui.BTN_BOT_RETURN = b;
        lobby.OB_LV_0_FINGER = Table(2, 0, i => Ob("OB_LV_0_FINGER[" + i + "]", lobby.UI_ALL[0].transform));
        foreach (GameObject finger in lobby.OB_LV_0_FINGER) finger.SetActive(false);
    }

    // The shop's own buttons, on the pages its places say: a pack's and a goal's, the first of each
    // timed pair (the one shown while its offer is open), and the draws and mileage buys that no field
    // holds, each with the check that dims it by what it costs; each sends to the shop's handler.
    static void Shop_Buttons(Shop_Script shop)
    {
        Func<string, string, int, GameObject> button = (name, method, numb) => {
            GameObject b = Button(Place(shop, name), name, shop.gameObject, method);
            Numb(b, numb);
            return b;
        };
        var timed = new[] { ("BTN_BUY_SKIN_VIDEO", "tobuy_skin_video", 0), ("BTN_BUY_SKIN_GOLD", "tobuy_skin_gold", 0),
            ("BTN_BUY_SKIN_GOLD_11X", "tobuy_skin_gold_11x", 0), ("BTN_BUY_FREE_0", "tofree_gem", 0), ("BTN_BUY_FREE_3", "tofree_video", 3), ("BTN_BUY_FREE_4", "tofree_video", 4) };
        foreach ((string field, string method, int numb) in timed)
            typeof(Shop_Script).GetField(field).SetValue(shop, new[] { button(field + "[0]", method, numb), null });
        shop.BTN_ONEBUY = Table(17, 0, i => button("BTN_ONEBUY[" + i + "]", "purchase_inapp", i));
        shop.BTN_GOALPACK_GET = Table(5, 0, i => button("BTN_GOALPACK_GET[" + i + "]", "get_reward_goalpack", i));
        shop.BTN_ONEBUY_BUYED = Table(17, 0, i => Ob("BTN_ONEBUY_BUYED[" + i + "]", Place(shop, "BTN_ONEBUY_BUYED")));
        foreach (GameObject bought in shop.BTN_ONEBUY_BUYED) bought.SetActive(false);
        DataBaseScript db = EngineHost.Objects.Select(g => g.GetComponent<DataBaseScript>()).First(d => d != null);
        button("BTN_BUY_SKIN_GIFT", "tobuy_skin_gift", 0).AddComponent<Btn_Check_Box>();
        button("BTN_BUY_SKIN_GEM", "tobuy_skin_gem", 0).AddComponent<Btn_Check_Gem>().NeedGem = db.Get_Price_Skin_1x_gem();
        button("BTN_BUY_SKIN_GEM_11X", "tobuy_skin_gem_11x", 0).AddComponent<Btn_Check_Gem>().NeedGem = db.Get_Price_Skin_11x_gem();
        shop.BTN_BUY_SKIN_GOLD_11X[0].AddComponent<Btn_Check_Gold>().NeedGold = db.Get_Price_Skin_11x_gold();
        button("BTN_BUY_M_SKINBOX", "tobuy_m_skinbox", 0).AddComponent<Btn_Check_Mileage>().NeedGem = db.Get_Mileage_Price_Skinbox();
        for (int i = 3; i <= 5; i++) button("BTN_BUY_M_CRISTAL_" + i, "tobuy_m_cristal", i).AddComponent<Btn_Check_Mileage>().NeedGem = db.Get_Mileage_Price_Cristal(i);
    }

    // Where dying and tamed monsters fly to.
    static void Hands()
    {
        Box(Ob("Hand_player", null, -10, 1, "HandCollider"), 1, 1, true);
        Box(Ob("Hand_player_Enemy", null, 10, 1, "HandCollider"), 1, 1, true);
    }

    // The area choice: one button per area, sending its number to the script.
    static void Select_Map()
    {
        Select_Map_Script map = Add<Select_Map_Script>("Select_Map_Script");
        for (int i = 1; i <= 5; i++) Numb(Button(map.transform, "Btn_Area_" + i, map.gameObject, "toselect_map"), i);
    }

    static void Social()
    {
        SocialManager social = Add<SocialManager>("SocialManager");
        social.A_Rank = social.I_Rank = Enumerable.Range(0, 11).Select(i => "board_" + i).ToArray();
        social.A_Achieve = social.I_Achieve = Enumerable.Range(0, 5).Select(i => "achievement_" + i).ToArray();
    }
}
