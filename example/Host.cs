// The typed commands of the host, one a line: each runs frames at a fixed step and prints what it
// changed (the player's figures, labels, shown and hidden objects).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class Host
{
    /// <summary>
    /// One frame of 1/30 second: wait converts seconds to frames with a ceiling, so any positive
    /// wait runs at least one frame, and zero or a negative wait runs none.
    /// </summary>
    public const float Step = 1f / 30f;
    public const string Help =
        "send <object> <method> [number|text]   message an object (what a button's notify does)\n" +
        "click <object>                         OnClick\n" +
        "down x y | move x y | up x y           mouse at world coordinates\n" +
        "drag x1 y1 x2 y2 | tap x y             press, move and release (a point may be an object)\n" +
        "esc | wait <seconds> | show [filter] | find <name> | list [filter] | restart | quit\n" +
        "<object> is a name, a path a/b/c, a script's class name, with #n for the n-th (from 0)";

    /// <summary>
    /// Every result, change list and error message of a command is written here, one line each.
    /// </summary>
    readonly TextWriter output;
    /// <summary>
    /// Set by quit, or after any other command that leaves EngineHost asking to quit; the caller is
    /// expected to stop feeding lines once it is true.
    /// </summary>
    public bool Done { get; private set; }

    public Host(TextWriter output_)
    {
        output = output_;
    }

    public void Run(string line)
    {
        // A null separator array splits on any whitespace, and empty entries are dropped, so
        // several spaces between words are fine; a first word starting with # makes the line a
        // comment.
        string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        // Taken before the command runs, so that Diff at the end lists only what this command
        // changed.
        Snap before = new Snap();
        try
        {
            switch (w[0])
            {
                // Every word after the method is joined with single spaces into one text argument,
                // so "send a b hello  world" passes "hello world"; a missing object or method word
                // throws IndexOutOfRange, reported below.
                case "send": Send(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
                // Locked prints why a click is refused (not found, hidden or collider off);
                // otherwise the click is an OnClick message sent like any send.
                case "click": if (!Locked(w[1])) Send(w[1], "OnClick", null); break;
                case "down": Mouse(Points(w)[0], true, true, false); break;
                case "move": Mouse(Points(w)[0], false, true, false); break;
                // The first call moves the held mouse to the point, the second releases it there,
                // so the release never happens away from where the press moved.
                case "up": Mouse(Points(w)[0], false, true, false); Mouse(Points(w)[0], false, false, true); break;
                // Three frames: press at the first point, held at the second, release at the
                // second.
                case "drag": Vector3[] p = Points(w); Mouse(p[0], true, true, false); Mouse(p[1], false, true, false); Mouse(p[1], false, false, true); break;
                case "tap": Mouse(Points(w)[0], true, true, false); Mouse(Points(w)[0], false, false, true); break;
                case "esc": EngineHost.PressKey(KeyCode.Escape); Frames(1); break;
                case "wait": Frames((int)Math.Ceiling(Num(w[1]) / Step)); break;
                // show, find, list, quit, help and unknown words return here, so they print no
                // change list.
                case "show": Show(w.Length > 1 ? w[1] : ""); return;
                case "find": foreach (GameObject go in Matches(w[1])) output.WriteLine(Describe(go)); return;
                case "list": foreach (GameObject go in EngineHost.Objects.Where(g => Path(g).Contains(w.Length > 1 ? w[1] : ""))) output.WriteLine(Describe(go)); return;
                case "restart": Scenes.Restart(); Frames(1); break;
                case "quit": Done = true; return;
                case "help": output.WriteLine(Help); return;
                default: output.WriteLine("unknown command: " + w[0] + " (help lists them)"); return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is NullReferenceException || e is FormatException)
        {
            // Only a missing word, an object not found (Points uses the null from Object) or an
            // unreadable number lands here; any other exception leaves Run.
            output.WriteLine("cannot do: " + line + " (" + e.Message + "; help lists the commands)");
            return;
        }
        before.Diff(new Snap(), output);
        // Checked after the diff, so the last command's changes are still printed before Done
        // stops the host.
        if (EngineHost.QuitRequested) Done = true;
    }

    public void Frames(int n)
    {
        // Stops early as soon as the engine asks to quit, so a long wait does not run frames past
        // that point.
        for (int i = 0; i < n && !EngineHost.QuitRequested; i++) EngineHost.Step(Step);
    }

    static float Num(string s)
    {
        // Invariant culture, so a decimal point is always '.' whatever the machine's locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // Points given as x y, or as an object (at its position).
    Vector3[] Points(string[] w)
    {
        var points = new List<Vector3>();
        for (int i = 1; i < w.Length; i++)
        {
            // A number takes the next word as its y through ++i, so "drag 1 2 Ob" gives (1, 2, 0)
            // and Ob's position; a lone trailing x throws IndexOutOfRange, and an unknown object
            // gives a null that throws when its transform is read.
            if (float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)) points.Add(new Vector3(x, Num(w[++i]), 0));
            else points.Add(Object(w[i]).transform.position);
        }
        return points.ToArray();
    }

    void Mouse(Vector3 point, bool down, bool held, bool up)
    {
        // Each call sets the mouse state and runs exactly one frame, so every press, move and
        // release is seen in a frame of its own.
        EngineHost.SetMouse(point, down, held, up);
        Frames(1);
    }

    // Delivered in a frame of its own, after the Start of what the last frame made (as a button's
    // event comes in the engine's update); the argument goes as the type the method takes.
    void Send(string name, string method, string arg)
    {
        Frames(1);
        GameObject go = Object(name);
        // A null object has already been reported by Object; Answer refuses methods that only an
        // outside service should call.
        if (go == null || Answer(go, method)) return;
        // The lookup only checks that some component has the method with the right count of
        // parameters and finds its parameter type; SendMessage then delivers to every component of
        // the object that has it.
        System.Reflection.MethodInfo m = go.GetComponents<MonoBehaviour>()
            .SelectMany(b => b.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
        if (m == null)
        {
            output.WriteLine(Path(go) + " has no " + method + (arg == null ? "()" : "(1 argument)"));
            return;
        }
        if (arg == null) go.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(method, Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture), SendMessageOptions.DontRequireReceiver);
        // A frame after the message, so that what the handler starts or shows has run before the
        // diff.
        Frames(1);
    }

    GameObject Object(string spec)
    {
        Match m = Regex.Match(spec, "^(.*)#([0-9]+)$");
        // "BTN#2" picks the third match of "BTN"; without a suffix the first match, the active one
        // if there is one.
        int index = m.Success ? int.Parse(m.Groups[2].Value) : 0;
        List<GameObject> found = Matches(m.Success ? m.Groups[1].Value : spec);
        if (index < found.Count) return found[index];
        output.WriteLine("no object " + spec + " (find, list show names)");
        return null;
    }

    // By path or name (a clone's too), else by a script's class name; active ones first.
    public static List<GameObject> Matches(string spec)
    {
        GameObject[] all = EngineHost.Objects.ToArray();
        // Paths are compared with "(Clone)" removed, either whole or by their last segments, so
        // "UI_ALL[0]" and "Lobby/UI_ALL[0]" both match but "ALL[0]" does not.
        List<GameObject> found = all.Where(g => Path(g).Replace("(Clone)", "") == spec || Path(g).Replace("(Clone)", "").EndsWith("/" + spec)).ToList();
        if (found.Count == 0) found = all.Where(g => g.GetComponents<MonoBehaviour>().Any(b => b.GetType().Name == spec)).ToList();
        // OrderBy is stable: active objects come first and each group keeps the order of
        // EngineHost.Objects.
        return found.OrderBy(g => g.activeInHierarchy ? 0 : 1).ToList();
    }

    public static string Path(GameObject go)
    {
        Transform p = go.transform.parent;
        return p == null ? go.name : Path(p.gameObject) + "/" + go.name;
    }

    static string Describe(GameObject go)
    {
        return Path(go) + (go.activeInHierarchy ? "" : " (hidden)") + " at " + Xy(go.transform.position) + " [" +
            string.Join(", ", go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name)) + "]" +
            (go.tag != "Untagged" ? " tag " + go.tag : "");
    }

    static string Count(int n)
    {
        // " x3" for three, nothing for one or none.
        return n > 1 ? " x" + n : "";
    }

    static string Xy(Vector3 p)
    {
        // One decimal at most: 2.46 prints as 2.5 and 3.0 as 3.
        return "(" + p.x.ToString("0.#", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.#", CultureInfo.InvariantCulture) + ")";
    }

    void Show(string filter)
    {
        Snap now = new Snap();
        foreach (var kv in now.Figures) output.WriteLine(kv.Key + ": " + kv.Value);
        foreach (GameObject go in EngineHost.Objects.Where(g => g.activeInHierarchy))
        {
            M_Merge mon = go.GetComponent<M_Merge>();
            if (mon != null) output.WriteLine("monster tier " + mon.Tier + " at " + Xy(go.transform.position) + (mon.Moving ? " (moving)" : ""));
            else if (go.tag == "Chest") output.WriteLine("chest at " + Xy(go.transform.position));
        }
        output.WriteLine("shown: " + string.Join(", ", now.Shown.Select(kv => kv.Key + Count(kv.Value))));
        // An empty filter matches every label, since Contains("") is true; sprites are listed only
        // for a given filter.
        foreach (var kv in now.Labels.Where(kv => kv.Key.Contains(filter))) output.WriteLine("label " + kv.Key + ": " + kv.Value);
        if (filter == "") return;
        foreach (UISprite s in EngineHost.Objects.Where(g => g.activeInHierarchy && Path(g).Contains(filter)).Select(g => g.GetComponent<UISprite>()).Where(s => s != null))
            output.WriteLine("sprite " + Path(s.gameObject) + ": " + s.spriteName + " " + s.color);
    }

    // What only an outside service's answer calls (the store, offerwall, coupon and cloud save):
    // no typed command stands in for it.
    static readonly HashSet<string> Answers = new HashSet<string>
    {
        "Shop_Script.BuySuccess", "Shop_Script.FakeInApp",
        "Adpopcon_Listener.mOnGetRewardInfo", "Adpopcon_Listener.mOnDidGiveRewardItemRequestResult", "Adpopcon_Listener.mOnClosedOfferwallPage",
        "Adpopcon_Script.GetGold", "Tapjoy_Script.GetGold",
        "Coupon_Cymelix.mOnSendCouponSucceed", "Coupon_Cymelix.mOnSendCouponFailed",
        "Game_Option.loadend", "Game_Option.loadend_error", "Game_Option.saveend"
    };

    bool Answer(GameObject go, string method)
    {
        // Checks "Class.method" for each component in turn and keeps the first name found in
        // Answers.
        string answer = go.GetComponents<MonoBehaviour>().Select(b => b.GetType().Name + "." + method).FirstOrDefault(Answers.Contains);
        if (answer == null) return false;
        output.WriteLine(answer + " is only an outside service's answer: send does not call it");
        return true;
    }

    // NGUI sends a click only to a shown object whose collider is on.
    bool Locked(string name)
    {
        GameObject go = Object(name);
        if (go == null) return true;
        if (!go.activeInHierarchy)
        {
            output.WriteLine(Path(go) + " is hidden");
            return true;
        }
        Collider c = go.GetComponent<Collider>();
        // An object without a collider is not locked; only a collider that is present and switched
        // off locks it.
        if (c == null || c.enabled) return false;
        output.WriteLine(Path(go) + " is locked");
        return true;
    }

    // What a command may change: the figures, the visible labels, and which top objects, panels
    // (UI_*) and tagged objects show.
    class Snap
    {
        public readonly Dictionary<string, string> Figures = new Dictionary<string, string>();
        public readonly Dictionary<string, string> Labels = new Dictionary<string, string>();
        public readonly Dictionary<string, int> Shown = new Dictionary<string, int>();

        public Snap()
        {
            GameData gd = Singleton<DataManager>.Instance.gameData;
            GameScript_Lobby_RENVATEC l = GameScript_Lobby_RENVATEC.instance;
            // In the lobby the figures come from the lobby script's own fields, elsewhere from
            // GameData.
            bool lobby = l != null;
            Figures["level"] = lobby ? l.LV + " (exp " + l.EXP + ")" : gd.playerLevel + " (exp " + gd.playerExp + ")";
            Figures["gold"] = "" + (lobby ? l.GOLD : gd.Gold);
            Figures["gems"] = "" + (lobby ? l.GEM : gd.Gem);
            Figures["ruby"] = "" + (lobby ? l.RUBY : gd.Ruby);
            Figures["soulstone"] = "" + (lobby ? l.SOULSTONE : gd.SoulStone);
            if (lobby)
            {
                Figures["stage"] = l.NOW_STAGE + " of area " + gd.NOW_STAGE_ELEMENTAL + " (best " + gd.Max_Stage[gd.NOW_STAGE_ELEMENTAL] + ")";
                if (DataStreamManager.instance != null) Figures["eggs"] = DataStreamManager.instance.NowEgg + " / " + DataStreamManager.instance.MaxEgg;
                // Counts every M_Merge in EngineHost.Objects, hidden ones too, with tiers sorted
                // low to high.
                List<int> tiers = EngineHost.Objects.Select(g => g.GetComponent<M_Merge>()).Where(m => m != null).Select(m => m.Tier).OrderBy(t => t).ToList();
                Figures["field"] = tiers.Count + " / " + l.MAX_MERGEMON_NORMAL + (tiers.Count > 0 ? " (tiers " + string.Join(" ", tiers) + ")" : "");
                Figures["team"] = string.Join(" ", l.Index_MM_Rare);
                if (GameScript_Lobby_Battle.instance != null) Figures["trainer"] = GameScript_Lobby_Battle.instance.Sprite_Trainer_Skin.spriteName;
                Figures["screen"] = "State_All " + l.State_All + ", State_UI " + l.State_UI + (l.UI_ACTIVE ? "" : ", input blocked by a popup");
            }
            else if (GameScript_Adv_RENVATEC.instance != null)
            {
                GameScript_Adv_RENVATEC a = GameScript_Adv_RENVATEC.instance;
                Figures["stage"] = "mode " + a.GAME_MODE + " stage " + a.GAME_NUMB;
                Figures["screen"] = "State_UI " + a.State_UI;
            }
            if (BGM_MANAGER.instance != null) Figures["music"] = BGM_MANAGER.instance.thisaudio.mute ? "off" : "on";
            Figures["battle"] = GameObject.FindGameObjectsWithTag("PLAYERMM").Length + " of ours against " + GameObject.FindGameObjectsWithTag("ENEMYMM").Length;

            var seen = new Dictionary<string, int>();
            foreach (GameObject go in EngineHost.Objects)
            {
                // Objects with Des_Second destroy themselves after a while (the damage texts), so
                // they are left out of the diff.
                if (!go.activeInHierarchy || go.GetComponent<Des_Second>() != null) continue;
                string path = Path(go);
                // seen counts the objects that share a path; Shown keeps that count for top
                // objects, UI_ panels and tagged objects, so three clones show as "x3".
                seen[path] = seen.TryGetValue(path, out int k) ? k + 1 : 1;
                if (go.transform.parent == null || go.name.StartsWith("UI_") || go.tag != "Untagged") Shown[path] = seen[path];
                // Later objects with the same path get #1, #2 and so on, so their labels do not
                // overwrite the first one's.
                if (seen[path] > 1) path += "#" + (seen[path] - 1);
                UILabel label = go.GetComponent<UILabel>();
                if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) Labels[path] = label.text;
            }
        }

        public void Diff(Snap now, TextWriter output)
        {
            foreach (var kv in now.Figures)
                if (!Figures.TryGetValue(kv.Key, out string old) || old != kv.Value) output.WriteLine(kv.Key + ": " + (old == null ? "" : old + " -> ") + kv.Value);
            foreach (var kv in now.Shown)
                if (!Shown.TryGetValue(kv.Key, out int n) || n < kv.Value) output.WriteLine("+ " + kv.Key + Count(kv.Value));
            foreach (var kv in Shown)
                if (!now.Shown.TryGetValue(kv.Key, out int n) || n < kv.Value) output.WriteLine("- " + kv.Key + (n > 0 ? " (" + n + " left)" : ""));
            // Only new or changed labels are printed; a label that disappears is not reported.
            foreach (var kv in now.Labels)
                if (!Labels.TryGetValue(kv.Key, out string old) || old != kv.Value) output.WriteLine("label " + kv.Key + ": " + kv.Value);
        }
    }
}
