// The battle monsters of ItemManager's tables (both sides of the lobby battle and the adventure),
// with their shots, skills and damage numbers.
using UnityEngine;

public static partial class Scenes
{
    static void Battle_Monsters(ItemManager im)
    {
        GameObject[] player = { Shot<Bim_Trigger>("Bim_Player", 750), Shot<Bim_Trigger_Skill>("Bim_Player_Skill", 750) };
        GameObject[] enemy = { Shot<Bim_Trigger_Enemy>("Bim_Enemy", -750), Shot<Bim_Trigger_Enemy_Skill>("Bim_Enemy_Skill", 750) };
        GameObject[] texts = { Damage_Text<Img_Text>("DAMAGETEXT"), Damage_Text<Img_Text_Cri>("DAMAGETEXT_CRI") };
        im.OB_PLAYER_MERGEMON = Table(42, 1, i => Battle_Monster("Player_Mergemon_" + i, false, player, texts));
        im.OB_ENEMY_MERGEMON = Table(42, 1, i => Battle_Monster("Enemy_Mergemon_" + i, true, enemy, texts));
        im.OB_BOSS_ENEMY_MERGEMON = Table(42, 1, i => Battle_Monster("Boss_Mergemon_" + i, true, enemy, texts, 1.5f));
        im.OB_BOSS_ENEMY_GOLEM = Table(6, 1, i => Battle_Monster("Golem_" + i, true, enemy, texts, 2));
        im.OB_BOSS_ENEMY_GOLEM_Small = Table(6, 1, i => Battle_Monster("Golem_Small_" + i, true, enemy, texts));
        im.OB_BOSS_ENEMY_ANCIENT = Table(6, 1, i => Battle_Monster("Ancient_" + i, true, enemy, texts, 2));
        im.OB_BOSS_ENEMY_ANCIENT_Small = Table(6, 1, i => Battle_Monster("Ancient_Small_" + i, true, enemy, texts));
    }

    static GameObject Battle_Monster(string name, bool enemy, GameObject[] shots, GameObject[] texts, float size = 1)
    {
        GameObject go = Ob(name);
        go.transform.localScale = new Vector3(size, size, 1);
        Box(go, 1, 2);
        Player_Mergemon m = go.AddComponent<Player_Mergemon>();
        m.Enemy = enemy;
        // Our monsters fill their skill bar in four shots, so that a lobby fight can reach it.
        if (!enemy) m.Skill_P_Plus = 25;
        m.Bim_Ob = shots[0];
        m.Skill_Ob = shots[1];
        m.DAMAGETEXT = texts[0];
        m.DAMAGETEXT_CRI = texts[1];
        GameObject prefab = Prefab(m);
        foreach (GameObject condition in m.OB_CONDITION) condition.SetActive(false);
        return prefab;
    }

    // A shot flies along x at Speed / 50 units a second (the enemy's skill shot turns the sign
    // itself) and hits the other side's tag; a skill shot passes through everyone it hits.
    static GameObject Shot<T>(string name, float speed) where T : MonoBehaviour
    {
        GameObject go = Ob(name);
        Box(go, 0.5f, 0.5f, true);
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        T shot = go.AddComponent<T>();
        shot.GetType().GetField("Speed").SetValue(shot, speed);
        if (typeof(T).GetField("PASS") != null) typeof(T).GetField("PASS").SetValue(shot, name.EndsWith("_Skill"));
        return Prefab(shot);
    }

    static GameObject Damage_Text<T>(string name) where T : MonoBehaviour
    {
        T text = Add<T>(name);
        text.gameObject.AddComponent<Des_Second>().DesTime = 1;
        GameObject prefab = Prefab(text);
        ((GameObject)typeof(T).GetField("OB_K").GetValue(text)).SetActive(false);
        return prefab;
    }
}
