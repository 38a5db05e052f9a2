// Stand-in for the Unity engine (UnityEngine): colliders, 2D bodies, 2D ray casts and the camera.
// The camera maps screen coordinates to world coordinates one to one.
using System;

namespace UnityEngine {
  public abstract class Collider : Behaviour {
    public bool isTrigger;
    public abstract Bounds bounds { get; }
  }

  public class BoxCollider : Collider {
    public Vector3 center;
    public Vector3 size = Vector3.one;
    public override Bounds bounds {
      get {
        Vector3 s = Vector3.Scale(size, transform.lossyScale);
        return new Bounds(transform.position + center, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
      }
    }
  }

  public class Collider2D : Behaviour {
    public Vector2 offset;
    public bool isTrigger;
    internal virtual Vector2 Size => Vector2.one;
    public Bounds bounds {
      get {
        Vector3 s = transform.lossyScale;
        return new Bounds(transform.position + (Vector3)offset, new Vector3(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y), 0f));
      }
    }
  }

  public class BoxCollider2D : Collider2D {
    public Vector2 size = Vector2.one;
    internal override Vector2 Size => size;
  }

  public sealed class Collision2D {
    internal Collision2D(Collider2D other) { collider = other; }
    public Collider2D collider { get; }
    public GameObject gameObject => collider.gameObject;
  }

  // Moved each frame by the player loop: gravity -9.81 * gravityScale, then velocity; a kinematic
  // body is left where it is. A force acts for one physics step of 0.02 s.
  public sealed class Rigidbody2D : Component {
    public Vector2 velocity;
    public bool isKinematic;
    public float gravityScale = 1f;
    public float mass = 1f;
    public void AddForce(Vector2 force) {
      if (!isKinematic) velocity += force * (0.02f / mass);
    }
  }

  public static class Physics2D {
    // A ray straight into the screen: the last created enabled collider under the point.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
      var hit = new RaycastHit2D();
      foreach (Component c in EngineHost.components)
        if (c is Collider2D col && col.enabled && col.gameObject.InScene && col.gameObject.activeInHierarchy && col.bounds.Contains2D(origin))
          hit.collider = col;
      return hit;
    }
  }

  public sealed class Camera : Behaviour {
    static Camera fallback;

    // The first enabled camera tagged MainCamera, else a default one outside the scene.
    public static Camera main {
      get {
        foreach (Component c in EngineHost.components)
          if (c is Camera cam && cam.enabled && cam.tag == "MainCamera" && cam.gameObject.InScene && cam.gameObject.activeInHierarchy) return cam;
        if (fallback == null) fallback = EngineHost.MakePrefab(new GameObject("Main Camera")).AddComponent<Camera>();
        return fallback;
      }
    }

    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    public Ray ScreenPointToRay(Vector3 position) => new Ray(position, Vector3.forward);
    public Vector3 ViewportToWorldPoint(Vector3 position) => new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
    public Vector3 WorldToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
  }
}
