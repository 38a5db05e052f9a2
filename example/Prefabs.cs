// The managers every scene holds and the prefabs of their tables (what Unity's prefab assets are).
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void Managers()
    {
        Add<DataBaseScript>("DataBaseScript");
        Add<Unlock_Lv_Manager>("Unlock_Lv_Manager");
        Add<Global_GameData>("Global_GameData");
        Add<FrameManager>("FrameManager");
        Add<BGM_MANAGER>("BGM_MANAGER");
        EffectManager em = Add<EffectManager>("EffectManager");
        em.gameObject.AddComponent<AudioSource>();
        Popups(em);
        Add<EffectManager_Click>("EffectManager_Click").gameObject.AddComponent<AudioSource>();
        Items(Add<ItemManager>("ItemManager"));
    }

    static GameObject[] Table(int length, int from, Func<int, GameObject> make)
    {
        return Enumerable.Range(0, length).Select(i => i < from ? null : make(i)).ToArray();
    }

    static GameObject Prefab(Component c)
    {
        Fill(c);
        return EngineHost.MakePrefab(c.gameObject);
    }

    static void Items(ItemManager im)
    {
        im.OB_Merge_Mon = Table(12, 1, Field_Monster);
        im.Item = Enum.GetValues(typeof(Item_Gold.Type_Item)).Cast<Item_Gold.Type_Item>().Select(Pickup).ToArray();
        im.Item_Eggs = Table(6, 0, i => Effect("Item_Eggs_" + i));
        im.OB_TRAINER_SKILL = Table(6, 1, Trainer_Skill_Prefab);
        Battle_Monsters(im);
    }

    // A monster of the merge field: dragged by tag DRAG, its collider on once it has arrived.
    static GameObject Field_Monster(int tier)
    {
        GameObject go = Ob("Mergemon_" + tier, null, 0, 0, "DRAG");
        M_Merge m = go.AddComponent<M_Merge>();
        m.Tier = tier;
        m.ColliderThis = Box(go, 2, 2);
        m.ColliderThis.enabled = false;
        Fill(m);
        foreach (GameObject part in new[] { m.UI_OB_SAME, m.UI_OB_TRAIL, m.UI_OB_PASSIVE_MIX, m.UI_OB_PASSIVE_EGG }) part.SetActive(false);
        return EngineHost.MakePrefab(go);
    }

    // A gold, gem, ruby or soulstone pickup of the chest and of the lobby battle.
    static GameObject Pickup(Item_Gold.Type_Item type)
    {
        GameObject go = Ob("Item_" + type);
        Box(go, 1, 1, true);
        go.AddComponent<Rigidbody2D>();
        Item_Gold item = go.AddComponent<Item_Gold>();
        item.ITEM_TYPE = type;
        return Prefab(item);
    }

    // Skill 1 heals the whole team where it lands; the others are thrown and hold the enemies they
    // hit for the skill's seconds.
    static GameObject Trainer_Skill_Prefab(int index)
    {
        GameObject area = Ob("Trainer_Skill_" + index);
        Trainer_Skill skill = area.AddComponent<Trainer_Skill>();
        skill.Collider_This = Box(area, index == 1 ? 40 : 6, 8, true);
        skill.rg = area.AddComponent<Rigidbody2D>();
        skill.rg.isKinematic = true;
        skill.Buff = skill.Heal = index == 1;
        skill.SP_INDEX = index - 1;
        if (index == 1) return Prefab(skill);
        Prefab(skill);
        GameObject ball = Ob("Trainer_Skill_Ball_" + index);
        Trainer_Skill_Ball b = ball.AddComponent<Trainer_Skill_Ball>();
        b.rg = ball.AddComponent<Rigidbody2D>();
        b.FX_HIT = area;
        b.Speed = 600;
        b.Speed_Up = 250;
        b.Bomb_Time = 1;
        return Prefab(b);
    }

    // The pop-ups of EffectManager: a new monster (also out of an egg or an evolution), the level-up,
    // a tutorial, one skin draw and an eleven-skin draw, and the short system message.
    static void Popups(EffectManager em)
    {
        em.OB_GET_Mergemon = Get_Mergemon("UI_Get_Mergemon", false, false);
        em.OB_GET_Mergemon_With_Egg = Get_Mergemon("UI_Get_Mergemon_With_Egg", true, false);
        em.OB_GET_Mergemon_With_Evol = Get_Mergemon("UI_Get_Mergemon_With_Evol", false, true);
        // The level-up pop-up also carries the unlock pop-up, which takes the same GetNum_.
        UI_LV_Up lvup = Add<UI_LV_Up>("UI_LV_Up");
        Fill(lvup.gameObject.AddComponent<UI_UNLOCK_TUTO>());
        em.OB_LV_Up = Prefab(lvup);
        em.OB_Tuto_Popup = Prefab(Add<UI_Tuto_Popup>("UI_Tuto_Popup"));
        em.OB_Skin_Draw = Skin_Draw("Skin_Draw_Item", null);
        Draw_Skin_10X draw = Add<Draw_Skin_10X>("Draw_Skin_10X");
        draw.WEAPONOB = Table(11, 0, i => Skin_Draw("Skin_Draw_Item_" + i, draw.transform));
        em.OB_Skin_Draw_11x = Prefab(draw);
        em.OB_System_Message = EngineHost.MakePrefab(Add<UILabel>("System_Message").gameObject);
    }

    static GameObject Get_Mergemon(string name, bool egg, bool evol)
    {
        UI_Get_Mergemon popup = Add<UI_Get_Mergemon>(name);
        popup.With_Egg = egg;
        popup.With_Evol = evol;
        popup.Sprite_Glow_Color = new UISprite[3];
        popup.Sprite_Egg = new UISprite[2];
        popup.FX_ELECT = Ob("FX_ELECT", popup.transform);
        GameObject prefab = Prefab(popup);
        popup.ob_new.SetActive(false);
        popup.FX_ELECT.SetActive(false);
        return prefab;
    }

    static GameObject Skin_Draw(string name, Transform parent)
    {
        Skin_Draw_Item item = Add<Skin_Draw_Item>(name, parent);
        item.bool_10x = parent != null;
        item.Sprite_Glow = new UISprite[3];
        item.Sprite_Star = new UISprite[5];
        Fill(item);
        return parent != null ? item.gameObject : EngineHost.MakePrefab(item.gameObject);
    }
}
