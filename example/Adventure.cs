// The adventure scene (reached through 4_Loading_togame): one stage of a mode, its battle and the taming.
using UnityEngine;

public static partial class Scenes
{
    static void Adventure()
    {
        Managers();
        Add<DataStreamManager>("DataStreamManager");
        Add<EffectManager_Game>("EffectManager_Game");
        Add<UIEF_Battle_Script>("UIEF_Battle_Script");
        Social();
        Add<UnityAds_RENVATEC>("UnityAds_RENVATEC");

        GameScript_Adv_Battle battle = Add<GameScript_Adv_Battle>("Adventure_Battle");
        battle.Ob_Skin_Trainer = Add<Trainer_Skin>("Ob_Skin_Trainer", battle.transform).gameObject;
        battle.OB_ENEMY_TRAINER = Ob("OB_ENEMY_TRAINER", battle.transform, 9, 1);
        battle.Animation_Enemy_Trainer = battle.OB_ENEMY_TRAINER.AddComponent<Animator>();
        Fill(battle.OB_ENEMY_TRAINER.AddComponent<Trainer_Skin>());
        battle.Pos_P_MM = Ob("Pos_P_MM", battle.transform, -8, 0).transform;
        battle.Pos_E_MM = Ob("Pos_E_MM", battle.transform, 8, 0).transform;
        battle.Pos_E_MM_Tower = Ob("Pos_E_MM_Tower", battle.transform, 8, 0).transform;
        battle.Pos_Trainer_Skill = Ob("Pos_Trainer_Skill", battle.transform, -9, 1).transform;
        battle.TAMING_POS = Ob("TAMING_POS", battle.transform, -3, 1).transform;
        battle.TAMING_ENENYOB = Taming_Target("TAMING_ENENYOB");
        battle.TAMING_ENENYOB_Black = Taming_Target("TAMING_ENENYOB_Black");
        battle.T_Egg_Normal = Taming_Ball("T_Egg_Normal", false);
        battle.T_Egg_Rare = Taming_Ball("T_Egg_Rare", true);
        Adventure_Buttons(Add<GameScript_Adv_RENVATEC>("Adventure"), battle);
        Hands();
    }

    // The scene's buttons on the screens that SetUI switches: in the game the trainer skills (1 to 5,
    // the ones src shows), the team skills, the auto skill and the pause; the resume and the leave in
    // the pause; the leave after a clear or a fail; the taming's question, its throws (free, for gems),
    // its extra chance by video and the giving up.
    static void Adventure_Buttons(GameScript_Adv_RENVATEC adv, GameScript_Adv_Battle battle)
    {
        GameObject a = adv.gameObject;
        foreach (string screen in new[] { "UI_GAME", "UI_PAUSE", "UI_CLEAR", "UI_OVER", "UI_TAMING_CHECK", "UI_TAMING_ING" })
            typeof(GameScript_Adv_RENVATEC).GetField(screen).SetValue(adv, Ob(screen, adv.transform));
        Under(adv, "^(BTN_TRAINER_SKILL|BTN_AUTOSKILL)$", adv.UI_GAME.transform);
        Under(adv, "^(BTN_VIDEO_PLUS_TAMING|Sprite_Btn_Taming_Free|Sprite_Btn_Taming_Gem)$", adv.UI_TAMING_ING.transform);
        Buttons(adv, a, ("BTN_TRAINER_SKILL", "touse_skill", 0), ("BTN_AUTOSKILL", "BTN_SK_AUTO", 0), ("BTN_VIDEO_PLUS_TAMING", "ToVideo_Taming_Plus", 0),
            ("Sprite_Btn_Taming_Free", "togo_taming_normal", 0), ("Sprite_Btn_Taming_Gem", "togo_taming_gem", 0));
        adv.BTN_TRAINER_SKILL[0].SetActive(false);
        Buttons(battle, battle.gameObject, ("OB_MM_RARE_SKILL", "to_mm_skill", 0));
        adv.Sprite_AutoSkill = adv.BTN_AUTOSKILL.AddComponent<UISprite>();
        var plain = new[] { (adv.UI_GAME, "BTN_PAUSE", "topause"), (adv.UI_PAUSE, "BTN_RESUME", "toresume"), (adv.UI_PAUSE, "BTN_EXIT", "toexit"),
            (adv.UI_CLEAR, "BTN_EXIT", "toexit"), (adv.UI_OVER, "BTN_EXIT", "toexit"), (adv.UI_TAMING_CHECK, "BTN_TAMING", "togo_taming"),
            (adv.UI_TAMING_CHECK, "BTN_GIVEUP", "togiveup_taming"), (adv.UI_TAMING_ING, "BTN_GIVEUP", "togiveup_taming") };
        foreach ((GameObject screen, string name, string functionName) in plain) Button(screen.transform, name, a, functionName);
    }

    // The monster to tame, hit by the ball (tag Taming); OB_ENEMY is indexed by monster id.
    static GameObject Taming_Target(string name)
    {
        GameObject go = Ob(name, null, 0, 0, "Taming");
        Box(go, 2, 2, true);
        Monster_Taming m = go.AddComponent<Monster_Taming>();
        m.OB_ENEMY = new GameObject[42];
        Fill(m);
        return EngineHost.MakePrefab(go);
    }

    // The thrown ball: it flies from the trainer to TAMING_POS, then an egg waits and rolls the
    // catch; a catch flies to Hand_player.
    static GameObject Taming_Ball(string name, bool premium)
    {
        GameObject ball = Ob(name);
        Box(ball, 0.5f, 0.5f, true);
        Trainer_Taming_Ball b = ball.AddComponent<Trainer_Taming_Ball>();
        b.rg = ball.AddComponent<Rigidbody2D>();
        b.Speed = 300;
        b.Speed_Up = 250;
        b.Bomb_Time = 3;

        GameObject wait = Ob(name + "_Wait");
        Trainer_Taming_Wait w = wait.AddComponent<Trainer_Taming_Wait>();
        w.rg = wait.AddComponent<Rigidbody2D>();
        w.rg.gravityScale = 0;
        w.Primium_Egg = premium;
        w.Wait_Time = 1.5f;

        GameObject success = Ob(name + "_Success");
        Box(success, 0.5f, 0.5f, true);
        success.AddComponent<Rigidbody2D>();
        w.FX_SUCCESS = success;
        Fill(success.AddComponent<MMR_T_Success_Move>());
        Fill(w);
        b.FX_NEXT_EGG = wait;
        Fill(b);
        EngineHost.MakePrefab(success);
        EngineHost.MakePrefab(wait);
        return EngineHost.MakePrefab(ball);
    }
}
