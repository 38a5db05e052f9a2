// Stand-in for the Unity engine (UnityEngine): the player loop (EngineHost, driven by the host program
// and the tests), Time, Input, coroutines, Debug, Application, Screen and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {
  public static class EngineHost {
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Component> components = new List<Component>();
    internal static readonly List<(Object obj, float time)> pendingDestroys = new List<(Object, float)>();
    static readonly List<Coroutine> routines = new List<Coroutine>();
    static readonly List<(int frame, Action call)> later = new List<(int, Action)>();
    static HashSet<(int, int)> contacts = new HashSet<(int, int)>();
    static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
    static bool loading;
    static int frame;
    internal static string pendingLevel;

    public static Action<string> LevelLoader;
    public static bool QuitRequested { get; set; }
    // Exceptions thrown by scripts and Debug.LogError calls so far (both are written to stderr).
    public static int ErrorCount { get; set; }

    public static IEnumerable<GameObject> Objects => objects.Where(g => g.InScene).ToArray();

    public static void Reset() {
      foreach (GameObject go in objects) go.destroyed = true;
      foreach (Component c in components) c.destroyed = true;
      foreach (Coroutine c in routines) c.done = true;
      objects.Clear();
      components.Clear();
      routines.Clear();
      later.Clear();
      pendingDestroys.Clear();
      contacts.Clear();
      Input.EndFrame();
      Time.timeScale = 1f;
      Time.time = 0f;
      loading = false;
      pendingLevel = null;
    }

    public static void BeginLoad() { loading = true; }

    public static void EndLoad() {
      loading = false;
      foreach (GameObject go in objects.ToArray())
        foreach (Component c in go.components.ToArray())
          if (c is MonoBehaviour b) Sync(b);
    }

    public static GameObject MakePrefab(GameObject go) {
      go.prefab = true;
      foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true)) StopRoutines(b, null);
      return go;
    }

    public static void SetMouse(Vector3 pos, bool down, bool held, bool up) {
      Input.mousePosition = pos;
      Input.down = down;
      Input.held = held;
      Input.up = up;
    }

    public static void PressKey(KeyCode k) { Input.keys.Add(k); }

    public static void ResetPrefsCache() { PlayerPrefs.Drop(); }

    // An SDK's callback, delivered at the start of the next frame, as a plugin's answer would come.
    internal static void Later(Action call) { later.Add((frame, call)); }

    public static void Step(float dt) {
      frame++;
      Time.deltaTime = dt * Time.timeScale;
      Time.time += Time.deltaTime;
      foreach (var l in later.Where(l => l.frame < frame).ToArray()) {
        later.Remove(l);
        l.call();
      }
      foreach (MonoBehaviour b in Live())
        if (b.live && !b.started) {
          b.started = true;
          if (Call(b, "Start") is IEnumerator routine) StartRoutine(b, routine, "Start");
        }
      foreach (MonoBehaviour b in Live()) if (b.live && b.started) Call(b, "Update");
      foreach (Coroutine c in routines.ToArray()) if (!c.done && Ready(c)) Advance(c);
      foreach (MonoBehaviour b in Live()) if (b.live && b.started) Call(b, "LateUpdate");
      // Bodies move once per Step after LateUpdate, using that frame's scaled dt. Unity runs
      // physics in a fixed-timestep stage before Update, and FixedUpdate is never called here.
      MoveBodies();
      Contacts();
      foreach (var p in pendingDestroys.Where(p => p.time <= Time.time).ToArray()) {
        pendingDestroys.Remove(p);
        DestroyNow(p.obj);
      }
      Input.EndFrame();
      if (pendingLevel != null) {
        string level = pendingLevel;
        pendingLevel = null;
        LevelLoader?.Invoke(level);
      }
    }

    static MonoBehaviour[] Live() => components.OfType<MonoBehaviour>().Where(b => b.owner.InScene).ToArray();

    static void MoveBodies() {
      foreach (Rigidbody2D rb in components.OfType<Rigidbody2D>().ToArray()) {
        if (rb.destroyed || !rb.owner.InScene || !rb.owner.activeInHierarchy || rb.isKinematic) continue;
        // Gravity here is a fixed -9.81 times gravityScale rather than Physics2D.gravity. Nothing
        // stops a body on contact, because colliders here only raise messages.
        rb.velocity += new Vector2(0f, -9.81f * rb.gravityScale * Time.deltaTime);
        rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
      }
    }

    // Trigger (and, between two solid colliders, collision) messages for pairs that start to overlap.
    static void Contacts() {
      Collider2D[] cols = components.OfType<Collider2D>()
        .Where(c => c.enabled && c.owner.InScene && c.owner.activeInHierarchy).ToArray();
      var now = new HashSet<(int, int)>();
      for (int i = 0; i < cols.Length; i++)
        for (int j = i + 1; j < cols.Length; j++) {
          Collider2D a = cols[i], b = cols[j];
          // Overlap is tested on axis-aligned bounds alone, and neither side needs a Rigidbody2D,
          // unlike Unity. Messages go out only on the first frame of an overlap, so no Stay or
          // Exit callbacks are sent.
          if (a.owner == b.owner || !a.bounds.Overlaps2D(b.bounds)) continue;
          now.Add((a.id, b.id));
          if (contacts.Contains((a.id, b.id))) continue;
          Message(a, b);
          Message(b, a);
        }
      contacts = now;
    }

    static void Message(Collider2D self, Collider2D other) {
      foreach (Component c in self.owner.components.ToArray()) {
        if (!(c is MonoBehaviour b) || b.destroyed) continue;
        MethodInfo m = FindMethod(b.GetType(), "OnTriggerEnter2D", p => p.Length == 1 && p[0].ParameterType.IsInstanceOfType(other));
        if (m != null) Invoke(b, m, new object[] { other });
        // OnTriggerEnter2D has already gone out for every new overlap, even between two solid
        // colliders. Unity would send only OnCollisionEnter2D for such a pair.
        if (self.isTrigger || other.isTrigger) continue;
        m = FindMethod(b.GetType(), "OnCollisionEnter2D", p => p.Length == 1 && p[0].ParameterType == typeof(Collision2D));
        if (m != null) Invoke(b, m, new object[] { new Collision2D(other) });
      }
    }

    static void DestroyNow(Object obj) {
      if (obj.destroyed) return;
      if (obj is GameObject go) {
        foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour b) Retire(b);
        foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
        foreach (Component c in go.components) {
          c.destroyed = true;
          components.Remove(c);
        }
        go.transform.Link(null);
        objects.Remove(go);
      } else if (obj is Component c) {
        // Destroying a Transform is silently ignored here, whereas Unity logs an error.
        if (c is Transform) return;
        if (c is MonoBehaviour b) Retire(b);
        c.owner.components.Remove(c);
        components.Remove(c);
      }
      obj.destroyed = true;
    }

    static void Retire(MonoBehaviour b) {
      if (b.live) {
        b.live = false;
        Call(b, "OnDisable");
      }
      if (b.awoken) Call(b, "OnDestroy");
      StopRoutines(b, null);
    }

    // Brings a script's callbacks in line with its object's state: Awake on first activation,
    // OnEnable/OnDisable when "active and enabled" changes; coroutines end with the activation.
    internal static void Sync(MonoBehaviour b) {
      if (loading || b.destroyed || b.owner.IsPrefab) return;
      bool active = b.owner.activeInHierarchy;
      if (active && !b.awoken) {
        b.awoken = true;
        Call(b, "Awake");
      }
      if (!active) StopRoutines(b, null);
      bool want = active && b.enabled && !b.destroyed;
      if (want == b.live) return;
      b.live = want;
      Call(b, want ? "OnEnable" : "OnDisable");
    }

    internal static void SyncTree(GameObject go) {
      if (loading) return;
      foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour b) Sync(b);
      foreach (Transform child in go.transform.children.ToArray()) SyncTree(child.gameObject);
    }

    // The most derived instance method of that name (public or not) that fits.
    internal static MethodInfo FindMethod(Type type, string name, Func<ParameterInfo[], bool> fits) {
      if (!methods.TryGetValue((type, name), out MethodInfo[] found)) {
        var list = new List<MethodInfo>();
        for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
          list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
            .Where(m => m.Name == name && !m.IsGenericMethodDefinition));
        methods[(type, name)] = found = list.ToArray();
      }
      return found.FirstOrDefault(m => fits(m.GetParameters()));
    }

    static object Call(MonoBehaviour b, string name) {
      MethodInfo m = FindMethod(b.GetType(), name, p => p.Length == 0);
      return m == null ? null : Invoke(b, m, null);
    }

    // Like the engine, an exception in a script is logged and the frame goes on.
    internal static object Invoke(MonoBehaviour b, MethodInfo m, object[] args) {
      try {
        return m.Invoke(b, args);
      } catch (TargetInvocationException e) {
        LogError(e.InnerException.ToString());
        return null;
      }
    }

    internal static void LogError(string message) {
      ErrorCount++;
      Console.Error.WriteLine(message);
    }

    internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method) {
      var c = new Coroutine { owner = owner, routine = routine, method = method };
      routines.Add(c);
      Advance(c);
      return c;
    }

    static void Advance(Coroutine c) {
      bool more;
      try {
        more = c.routine.MoveNext();
      } catch (Exception e) {
        LogError(e.ToString());
        more = false;
      }
      if (c.done) return;
      if (!more) {
        c.done = true;
        routines.Remove(c);
        return;
      }
      object yielded = c.routine.Current;
      c.frame = frame;
      c.until = yielded is WaitForSeconds w ? Time.time + w.seconds : float.MinValue;
      c.wait = yielded is IEnumerator nested ? StartRoutine(c.owner, nested, null) : yielded as Coroutine;
    }

    static bool Ready(Coroutine c) => frame > c.frame && Time.time >= c.until && (c.wait == null || c.wait.done);

    internal static void StopRoutines(MonoBehaviour b, string method) {
      foreach (Coroutine c in routines)
        if (ReferenceEquals(c.owner, b) && (method == null || c.method == method)) c.done = true;
      routines.RemoveAll(c => c.done);
    }
  }

  public class YieldInstruction { }

  public sealed class WaitForSeconds : YieldInstruction {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
  }

  public sealed class Coroutine : YieldInstruction {
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal string method;
    internal bool done;
    internal int frame;
    internal float until;
    internal Coroutine wait;
    internal Coroutine() { }
  }

  public static class Time {
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
    public static float timeScale { get; set; } = 1f;
  }

  /// <summary>
  /// Only Escape is defined in this stub.
  /// </summary>
  public enum KeyCode { Escape = 27 }

  public static class Input {
    internal static bool down, held, up;
    internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    public static Vector3 mousePosition { get; internal set; }
    /// <summary>
    /// Only button 0 is simulated here, so buttons 1 and 2 always read false, unlike Unity.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && down;
    public static bool GetMouseButton(int button) => button == 0 && held;
    public static bool GetMouseButtonUp(int button) => button == 0 && up;
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    internal static void EndFrame() {
      down = up = false;
      keys.Clear();
    }
  }

  public static class Debug {
    public static void Log(object message) => Console.Out.WriteLine(message);
    public static void LogWarning(object message) => Console.Error.WriteLine(message);
    public static void LogError(object message) => EngineHost.LogError(message?.ToString());
  }

  public static class Screen {
    /// <summary>
    /// The screen here is a fixed 720 by 1280 whatever the window, whereas Unity reports the real
    /// screen size.
    /// </summary>
    public static int width => 720;
    public static int height => 1280;
  }

  public static class Application {
    /// <summary>
    /// This value is kept but never read here; frame timing comes only from the dt passed to
    /// EngineHost.Step.
    /// </summary>
    public static int targetFrameRate { get; set; } = -1;
    public static string persistentDataPath => Directory.CreateDirectory(DataDir).FullName;
    internal static string DataDir {
      get {
        // The data folder is GAME_DATA_DIR, or a savedata folder under the working directory,
        // instead of Unity's per-platform persistent folder.
        string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        return Path.GetFullPath(string.IsNullOrEmpty(dir) ? "savedata" : dir);
      }
    }
    public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
    /// <summary>
    /// This only prints the address; unlike Unity, no browser opens.
    /// </summary>
    public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }
    public static void Quit() {
      // This only sets QuitRequested and prints, so the host program decides when to stop; a Unity
      // player would exit.
      EngineHost.QuitRequested = true;
      Console.Out.WriteLine("Application.Quit");
    }
  }

  // Kept in playerprefs.txt in the data folder, one "type<TAB>key<TAB>value" line per key, rewritten on every change.
  public static class PlayerPrefs {
    static Dictionary<string, object> values;
    static string loadedFrom;

    static string FilePath => Path.Combine(Application.DataDir, "playerprefs.txt");

    internal static void Drop() { values = null; }

    static Dictionary<string, object> Values {
      get {
        string path = FilePath;
        if (values != null && path == loadedFrom) return values;
        values = new Dictionary<string, object>();
        loadedFrom = path;
        if (File.Exists(path))
          foreach (string line in File.ReadAllLines(path)) {
            string[] f = line.Split('\t');
            if (f.Length != 3) continue;
            string key = Unescape(f[1]), v = Unescape(f[2]);
            values[key] = f[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
              : f[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
          }
        return values;
      }
    }

    static void Set(string key, object value) {
      Values[key] = value;
      // Every Set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk on
      // Save or when the application quits.
      Save();
    }

    public static void Save() {
      var sb = new StringBuilder();
      foreach (var kv in Values) {
        string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
        sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t')
          .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
      }
      File.WriteAllText(Path.Combine(Application.persistentDataPath, "playerprefs.txt"), sb.ToString());
    }

    static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
    static string Unescape(string s) {
      var sb = new StringBuilder();
      for (int i = 0; i < s.Length; i++) {
        if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
        char c = s[++i];
        sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
      }
      return sb.ToString();
    }

    public static int GetInt(string key) => GetInt(key, 0);
    public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
    public static float GetFloat(string key) => GetFloat(key, 0f);
    public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
    public static string GetString(string key) => GetString(key, "");
    public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
    public static void SetInt(string key, int value) => Set(key, value);
    public static void SetFloat(string key, float value) => Set(key, value);
    public static void SetString(string key, string value) => Set(key, value);
    public static void DeleteAll() {
      Values.Clear();
      Save();
    }
  }
}
