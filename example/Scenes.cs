// Builds the game's scenes in code, as Unity's scene files would: every script of the scene with
// its inspector fields set, blank placeholder objects where art or UI would be, and the prefabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static partial class Scenes
{
    static readonly Assembly Game = typeof(GameScript_Lobby_RENVATEC).Assembly;

    // Arrays the scene leaves empty get the length their users index (six, enough for most, otherwise).
    const int Generous = 6;
    static readonly Dictionary<string, int> Lengths = new Dictionary<string, int> {
        ["INS_OB_IN_PLAYERMM"] = 50, ["INS_OB_IN_PLAYERMM_RARE"] = 6, ["INS_OB_IN_ENEMYMM"] = 20,
        ["BTN_ONEBUY"] = 17, ["BTN_ONEBUY_BUYED"] = 17, ["WEAPONOB"] = 11, ["Label_Elemental_Stone"] = 6,
        ["BTN_GOALPACK_GET_END"] = 5, ["BTN_GOALPACK_LOCKED"] = 5, ["SPRITE_BTN_GOALPACK_GET"] = 5,
        ["Sprite_Mergemon"] = 5, ["OB_LOCK"] = 5, ["OB_SELECT"] = 5,
        ["AudioSound_"] = 9, ["Language_Selected"] = 10, ["Sprite"] = 10, ["OBUI_GET_POS_SETTING"] = 8,
        ["EF_LVUP_NORMAL_MM"] = 12, ["Sprite_Fps"] = 2, ["EF_UPGRADE_RARE_PLUS"] = 7, ["EF_UPGRADE_LAB"] = 45,
        ["RedIcon_Monster_Btn"] = 2, ["RedIcon_Monster_Upgrade_In"] = 2, ["RedIcon_Monster_Bag"] = 2, ["RedIcon_Monster_Upgrade_Rune"] = 4,
        ["RedIcon_Lab_Tap"] = 3, ["RedIcon_Lab_Production_Tap"] = 3, ["RedIcon_Trainer_Tap"] = 4, ["RedIcon_Trainer_Bot"] = 5,
        ["RedIcon_Shop_Tap"] = 3, ["RedIcon_Shop_Tap_1"] = 4, ["RedIcon_Shop_Tap_2"] = 4, ["RedIcon_Advanture_Tap"] = 5,
        ["RedIcon_Book_Tap"] = 4, ["RedIcon_Book_Tap_skin"] = 5,
    };
    // The lobby's panels and their tab sprites: one entry per screen, tab or page the lobby switches to.
    static readonly (string, int)[] Tabs = {
        ("ALL", 8), ("INVEN", 10), ("INVEN_RUNE_POPUP", 2), ("INVEN_MERGEMON", 6), ("INVEN_RUNE", 4), ("INVEN_MERGEMON_IN_INVEN", 5),
        ("INVEN_MERGEMON_TEAM_SELECT", 6), ("INVEN_MERGEMON_WAREHOUSE", 2), ("INVEN_TRAINER", 4), ("INVEN_TRAINER_1_Lab", 3),
        ("INVEN_TRAINER_4_Lab_Rush", 2), ("INVEN_SKIN", 4), ("INVEN_SKIN_1_Skin", 5), ("INVEN_SKIN_2_mix", 2), ("INVEN_SKIN_2_star", 5),
        ("INVEN_BATTLE", 5), ("INVEN_BATTLE_1_MIDDLE", 5), ("INVEN_BATTLE_2_MIDDLE", 5), ("INVEN_BATTLE_3_MIDDLE", 5),
        ("INVEN_BATTLE_5_MIDDLE", 3), ("INVEN_BOOK", 4), ("INVEN_BOOK_1_MIDDLE", 6), ("INVEN_BOOK_2_MIDDLE", 5),
        ("INVEN_OPTION", 2), ("INVEN_INFOR", 2), ("INVEN_SHOP", 4), ("INVEN_SHOP_1_GEMSHOP", 4), ("INVEN_SHOP_2_ITEMSHOP", 4),
        ("INVEN_SHOP_3_MM", 2), ("INVEN_SHOP_4_Mileage", 2), ("INVEN_QUEST", 5), ("INVEN_QUEST_1_MIDDLE", 3),
    };
    static Scenes()
    {
        foreach ((string tab, int n) in Tabs) Lengths["UI_" + tab] = Lengths["SPRITE_" + tab] = n;
    }
    // Filled by the scripts at run time, not in the scene.
    static readonly HashSet<string> Runtime = new HashSet<string> {
        "INS_OB_IN_PLAYERMM", "INS_OB_IN_PLAYERMM_RARE", "INS_OB_IN_ENEMYMM", "INS_OB_IN_ENEMYMM_BOSS",
        "INS_OB_IN_PLAYERMM_RARE_Compo", "TriggerOb", "TriggerOb_All", "playerob", "target",
    };
    // Fields only ever passed to Instantiate: one short-lived effect prefab per name.
    static readonly HashSet<string> Effects = new HashSet<string> {
        "FX_HIT", "FX_DIE", "EF_Slash", "EF_HIT", "UI_EFFECT", "FX_NGUI_2D_UPGRADE", "FX_UI_BLACK_FADE",
        "FX_OTHER", "FX_FAIL", "FX_FAIL_DUST", "FX_EMOTE", "Ef_Ob", "EF_Ping", "FX_DUST",
        "Effect_1", "Effect_UI", "Effect_UI_ALPHA",
    };
    static readonly Regex Star = new Regex("(?i)star(?!t)");
    static readonly Regex Select = new Regex("^OB_[A-Z]+_IMG$");
    static Dictionary<string, GameObject> effects = new Dictionary<string, GameObject>();
    static List<(Component owner, Regex field, Transform parent)> places = new List<(Component, Regex, Transform)>();
    static string scene = "";

    // The scene of that name, after everything of the old one is gone; also what Application.LoadLevel leads to.
    public static void Load(string name)
    {
        EngineHost.LevelLoader = Load;
        scene = name;
        switch (name)
        {
            case "GamePlay":
            case "5_Loading_tolobby":
            case "5_Loading_tolobby_move":
                Build(Lobby);
                break;
            case "8_Loading_toselectmap":
                Build(Select_Map);
                break;
            case "4_Loading_togame":
                Build(Adventure);
                break;
            default:
                Console.WriteLine("No scene is built for " + name);
                return;
        }
        Console.WriteLine("Scene " + name + " loaded");
    }

    static void Build(Action objects)
    {
        EngineHost.Reset();
        effects = new Dictionary<string, GameObject>();
        places.Clear();
        EngineHost.BeginLoad();
        Tables();
        objects();
        foreach (GameObject go in EngineHost.Objects.ToArray())
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Fill(b);
        EngineHost.EndLoad();
    }

    // As if the program were quit and started again: the game's static instances are dropped, the
    // saved data and PlayerPrefs are read anew, and the lobby is loaded.
    public static void Restart()
    {
        Drop_Statics();
        Load("GamePlay");
    }

    public static void Drop_Statics()
    {
        EngineHost.Reset();
        foreach (Type t in Game.GetTypes().Where(t => !t.IsGenericTypeDefinition))
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.Name == "instance" || f.Name == "Instance") f.SetValue(null, null);
        typeof(Singleton<DataManager>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        EngineHost.ResetPrefsCache();
        // The sign-in lasts a session: a new start signs in again.
        typeof(Prime31.PlayGameServices).GetField("signedIn", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        EngineHost.QuitRequested = false;
    }

    // The data folder beside the sources, found from the current directory, the program's own or
    // where this file was built from.
    public static string DataDir => Find_Data();

    static string Find_Data([System.Runtime.CompilerServices.CallerFilePath] string source = "")
    {
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory, Path.GetDirectoryName(source) })
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "data", "Mergemon.csv"))) return Path.Combine(d.FullName, "data");
        throw new DirectoryNotFoundException("data/Mergemon.csv is not above " + Directory.GetCurrentDirectory());
    }

    // The tables are read before any Awake or OnEnable of the scene, as the lobby's scripts expect; the
    // manager is then switched off so that its Start does not read them a second time.
    static void Tables()
    {
        DataTableManager dtm = Add<DataTableManager>("DataTableManager");
        string dir = DataDir;
        foreach (FieldInfo f in typeof(DataTableManager).GetFields())
            if (f.FieldType == typeof(TextAsset))
                f.SetValue(dtm, new TextAsset(File.ReadAllText(Path.Combine(dir, f.Name.Substring(4) + ".csv"))));
        // The languages the tables hold (their EN and KO columns); the others fall back to English.
        dtm.EN = dtm.KR = true;
        typeof(DataTableManager).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dtm, null);
        dtm.enabled = false;
    }

    static GameObject Ob(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Ob(name, parent).AddComponent<T>();
    }

    static Component Add(GameObject go, Type type)
    {
        if (type == typeof(Collider)) type = typeof(BoxCollider);
        if (type == typeof(Collider2D)) type = typeof(BoxCollider2D);
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }

    static Component Own(GameObject go, Type type)
    {
        return go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? Add(go, type);
    }

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    // Sets every inspector reference a script has left empty, as one rule for the whole scene: a
    // blank child object named after the field (with the component the field asks for), the
    // object's own body or collider, a short-lived effect prefab for what is only instantiated, and
    // for arrays the length their users index. Scripts on the new children are filled the same way.
    public static void Fill(Component c)
    {
        for (Type t = c.GetType(); t != null && t.Assembly == Game; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (f.IsDefined(typeof(HideInInspector))) continue;
                Type type = f.FieldType;
                if (type.IsArray && Reference(type.GetElementType()))
                {
                    Array a = (Array)f.GetValue(c);
                    int n = Lengths.TryGetValue(f.Name, out int m) ? m : a == null || a.Length == 0 ? Generous : a.Length;
                    if (a == null || a.Length < n)
                    {
                        Array longer = Array.CreateInstance(type.GetElementType(), n);
                        if (a != null) Array.Copy(a, longer, a.Length);
                        f.SetValue(c, a = longer);
                    }
                    if (Runtime.Contains(f.Name)) continue;
                    for (int i = 0; i < a.Length; i++)
                        if (a.GetValue(i) as UnityEngine.Object == null)
                            a.SetValue(Placeholder(c, type.GetElementType(), f.Name, f.Name + "[" + i + "]"), i);
                }
                else if (Reference(type) && !Runtime.Contains(f.Name) && f.GetValue(c) as UnityEngine.Object == null)
                {
                    f.SetValue(c, Placeholder(c, type, f.Name, f.Name));
                }
            }
    }

    static bool Reference(Type t)
    {
        return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t == typeof(Sprite) || t == typeof(AudioClip);
    }

    static object Placeholder(Component owner, Type type, string field, string name)
    {
        if (type == typeof(Sprite)) return new Sprite();
        if (type == typeof(AudioClip)) return new AudioClip();
        if (type == typeof(Rigidbody2D) || type == typeof(Collider2D)) return Own(owner.gameObject, type);
        if (type == typeof(GameObject) && Effects.Contains(field)) return Effect(field);
        GameObject go = Ob(name, Place(owner, field));
        if (type == typeof(GameObject))
        {
            if (Star.IsMatch(field)) Fill(go.AddComponent<Set_Star_Grade>());
            else if (Select.IsMatch(field)) Fill(go.AddComponent<SelectOb>());
            return go;
        }
        if (type == typeof(Transform)) return go.transform;
        Component made = Add(go, type);
        if (made is MonoBehaviour && type.Assembly == Game) Fill(made);
        return made;
    }

    static Transform Place(Component owner, string field)
    {
        return places.Where(p => p.owner == owner && p.field.IsMatch(field)).Select(p => p.parent).FirstOrDefault() ?? owner.transform;
    }

    static GameObject Effect(string name)
    {
        if (!effects.TryGetValue(name, out GameObject go))
        {
            go = new GameObject(name);
            go.AddComponent<Des_Second>();
            effects[name] = EngineHost.MakePrefab(go);
        }
        return go;
    }
}
