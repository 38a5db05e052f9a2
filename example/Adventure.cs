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
        Add<GameScript_Adv_RENVATEC>("Adventure");
        Hands();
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
