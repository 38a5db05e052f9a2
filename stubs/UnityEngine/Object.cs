// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
  public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

  [AttributeUsage(AttributeTargets.Field)]
  public sealed class HideInInspector : Attribute { }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class AddComponentMenu : Attribute {
    public AddComponentMenu(string menuName) { }
  }

  public class Object {
    static int lastId;
    internal int id = ++lastId;
    internal bool destroyed;
    string objectName = "";

    public virtual string name { get => objectName; set => objectName = value; }

    static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
    public static implicit operator bool(Object o) => !IsNull(o);
    public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => other is Object o ? ReferenceEquals(this, o) : other == null && destroyed;
    public override int GetHashCode() => id;
    public override string ToString() => name + " (" + GetType().Name + ")";

    public static Object Instantiate(Object original) => Clone(original, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);
    public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null);

    public static void Destroy(Object obj) => Destroy(obj, 0f);
    public static void Destroy(Object obj, float t) {
      if (!IsNull(obj)) EngineHost.pendingDestroys.Add((obj, Time.time + t));
    }

    // Copies a whole hierarchy (or a plain asset); references into the copied hierarchy are
    // redirected to the copy, arrays and lists are copied, everything else is shared.
    static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
      if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
      GameObject source = original as GameObject ?? (original as Component)?.gameObject;
      if (source == null) {
        Object asset = (Object)original.MemberwiseClone();
        asset.id = ++lastId;
        return asset;
      }
      var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
      GameObject root = CopyTree(source, map);
      root.name = source.name + "(Clone)";
      root.transform.localPosition = position ?? source.transform.position;
      root.transform.localRotation = rotation ?? source.transform.rotation;
      foreach (var pair in map)
        if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
      EngineHost.SyncTree(root);
      return (Object)map[original];
    }

    static GameObject CopyTree(GameObject source, Dictionary<object, object> map) {
      var copy = new GameObject(source.name) { tag = source.tag };
      copy.active = source.active;
      map[source] = copy;
      map[source.transform] = copy.transform;
      copy.transform.localPosition = source.transform.localPosition;
      copy.transform.localRotation = source.transform.localRotation;
      copy.transform.localScale = source.transform.localScale;
      foreach (Component c in source.components) {
        if (c is Transform) continue;
        map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
      }
      foreach (Transform child in source.transform.children) {
        CopyTree(child.gameObject, map).transform.Link(copy.transform);
      }
      return copy;
    }

    static void CopyFields(Component from, Component to, Dictionary<object, object> map) {
      if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
      // Every declared field is copied, private ones included. Unity's Instantiate copies only
      // serialized fields, so this stub may carry over values that a real clone would reset.
      for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
          f.SetValue(to, Translate(f.GetValue(from), map));
    }

    static object Translate(object value, Dictionary<object, object> map) {
      if (value is Object o) return map.TryGetValue(o, out object copy) ? copy : o;
      if (value is Array a) {
        Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
        for (int i = 0; i < a.Length; i++) arr.SetValue(Translate(a.GetValue(i), map), i);
        return arr;
      }
      if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
        var list = (IList)Activator.CreateInstance(value.GetType());
        foreach (object item in (IList)value) list.Add(Translate(item, map));
        return list;
      }
      return value;
    }
  }

  public sealed class GameObject : Object {
    internal readonly List<Component> components = new List<Component>();
    internal bool active = true, prefab;
    public Transform transform { get; }
    /// <summary>
    /// Any string is accepted, unlike Unity, which throws when a tag is not defined in the project.
    /// </summary>
    public string tag { get; set; } = "Untagged";

    public GameObject() : this("New Game Object") { }
    public GameObject(string name) {
      this.name = name;
      transform = (Transform)Attach(new Transform());
      EngineHost.objects.Add(this);
    }

    public GameObject gameObject => this;
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    internal bool IsPrefab => prefab || transform.parent != null && transform.parent.gameObject.IsPrefab;
    internal bool InScene => !destroyed && !IsPrefab;

    public void SetActive(bool value) {
      if (active == value) return;
      active = value;
      EngineHost.SyncTree(this);
    }

    internal Component Attach(Component c) {
      c.owner = this;
      components.Add(c);
      EngineHost.components.Add(c);
      return c;
    }

    public T AddComponent<T>() where T : Component {
      var c = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
      if (c is MonoBehaviour b) EngineHost.Sync(b);
      return c;
    }

    public T GetComponent<T>() {
      foreach (Component c in components) if (c is T t) return t;
      return default;
    }
    public T[] GetComponents<T>() {
      var found = new List<T>();
      foreach (Component c in components) if (c is T t) found.Add(t);
      return found.ToArray();
    }
    public T GetComponentInChildren<T>() {
      T[] all = GetComponentsInChildren<T>();
      return all.Length > 0 ? all[0] : default;
    }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
      var found = new List<T>();
      Collect(this, includeInactive, found);
      return found.ToArray();
    }
    static void Collect<T>(GameObject go, bool includeInactive, List<T> found) {
      if (!includeInactive && !go.activeInHierarchy) return;
      foreach (Component c in go.components) if (c is T t) found.Add(t);
      foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, found);
    }

    public void SendMessage(string methodName) => Send(methodName, null, false, SendMessageOptions.RequireReceiver);
    public void SendMessage(string methodName, object value) => Send(methodName, value, true, SendMessageOptions.RequireReceiver);
    public void SendMessage(string methodName, SendMessageOptions options) => Send(methodName, null, false, options);
    public void SendMessage(string methodName, object value, SendMessageOptions options) => Send(methodName, value, true, options);

    // Calls the method on every script of an active object, public or not, inherited too; a
    // parameterless method also takes a message that carries a value.
    void Send(string methodName, object value, bool hasValue, SendMessageOptions options) {
      bool received = false;
      if (!destroyed && activeInHierarchy)
        foreach (Component c in components.ToArray()) {
          if (!(c is MonoBehaviour b) || b.destroyed) continue;
          MethodInfo m = EngineHost.FindMethod(b.GetType(), methodName, p => hasValue && p.Length == 1 &&
              (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
            ?? EngineHost.FindMethod(b.GetType(), methodName, p => p.Length == 0);
          if (m == null) continue;
          received = true;
          EngineHost.Invoke(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
        }
      if (!received && options == SendMessageOptions.RequireReceiver)
        EngineHost.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
    }

    /// <summary>
    /// Only an exact name matches. Unity reads a name that contains '/' as a path through the
    /// hierarchy.
    /// </summary>
    public static GameObject Find(string name) {
      foreach (GameObject go in EngineHost.objects)
        if (go.InScene && go.activeInHierarchy && go.name == name) return go;
      return null;
    }

    /// <summary>
    /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) {
      var found = new List<GameObject>();
      foreach (GameObject go in EngineHost.objects)
        if (go.InScene && go.activeInHierarchy && go.tag == tag) found.Add(go);
      return found.ToArray();
    }
  }

  public class Component : Object {
    internal GameObject owner;
    public GameObject gameObject => owner;
    public Transform transform => owner.transform;
    public string tag { get => owner.tag; set => owner.tag = value; }
    public override string name { get => owner.name; set => owner.name = value; }
    public T GetComponent<T>() => owner.GetComponent<T>();
    public T[] GetComponents<T>() => owner.GetComponents<T>();
    public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
  }

  public class Behaviour : Component {
    internal bool isEnabled = true;
    public bool enabled {
      get => isEnabled;
      set {
        if (isEnabled == value) return;
        isEnabled = value;
        if (this is MonoBehaviour b) EngineHost.Sync(b);
      }
    }
  }

  public class MonoBehaviour : Behaviour {
    // awoken: Awake ran; live: OnEnable ran and OnDisable not since; started: Start ran.
    internal bool awoken, live, started;

    public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null, false);
    public Coroutine StartCoroutine(string methodName, object value) => StartCoroutine(methodName, value, true);
    Coroutine StartCoroutine(string methodName, object value, bool hasValue) {
      MethodInfo m = EngineHost.FindMethod(GetType(), methodName, p => p.Length == (hasValue ? 1 : 0))
        ?? EngineHost.FindMethod(GetType(), methodName, p => p.Length == 0);
      if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
        EngineHost.LogError("Coroutine '" + methodName + "' couldn't be started! (" + GetType().Name + ")");
        return null;
      }
      if (!CanRun()) return null;
      var routine = (IEnumerator)EngineHost.Invoke(this, m, m.GetParameters().Length == 1 ? new[] { value } : null);
      return routine == null ? null : EngineHost.StartRoutine(this, routine, methodName);
    }
    public Coroutine StartCoroutine(IEnumerator routine) => CanRun() ? EngineHost.StartRoutine(this, routine, null) : null;

    bool CanRun() {
      if (!destroyed && gameObject.activeInHierarchy) return true;
      EngineHost.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
      return false;
    }

    public void StopCoroutine(string methodName) => EngineHost.StopRoutines(this, methodName);
    public void StopAllCoroutines() => EngineHost.StopRoutines(this, null);
  }

  public sealed class Transform : Component {
    Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;

    public Transform parent { get => parentTransform; set => SetParent(value); }
    public void SetParent(Transform p) => SetParent(p, true);
    public void SetParent(Transform p, bool worldPositionStays) {
      Vector3 pos = position, scale = lossyScale;
      Quaternion rot = rotation;
      Link(p);
      if (worldPositionStays) {
        position = pos;
        rotation = rot;
        Vector3 ps = p == null ? Vector3.one : p.lossyScale;
        localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
      }
      EngineHost.SyncTree(gameObject);
    }
    internal void Link(Transform p) {
      parentTransform?.children.Remove(this);
      parentTransform = p;
      p?.children.Add(this);
    }
    static float Div(float a, float b) => b == 0f ? a : a / b;

    public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
    public Vector3 position {
      get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
      set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
    }
    public Quaternion rotation {
      get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
      set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
    }
    public Vector3 right => rotation * Vector3.right;
    public Vector3 up => rotation * Vector3.up;
    public Vector3 forward => rotation * Vector3.forward;

    public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
    public Vector3 InverseTransformPoint(Vector3 p) {
      Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
      return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
    }
  }
}
