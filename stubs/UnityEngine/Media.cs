// Stand-in for the Unity engine (UnityEngine): animation, sound, sprites, text assets, WWW, the
// immediate-mode GUI and the Java bridge. Nothing is drawn or heard; WWW has no network.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
  // Parameters only (no state machine): a trigger stays set.
  public sealed class Animator : Behaviour {
    List<string> setParameters = new List<string>();
    public void SetBool(string name, bool value) {
      setParameters.Remove(name);
      if (value) setParameters.Add(name);
    }
    public void SetTrigger(string name) => SetBool(name, true);
    public bool GetBool(string name) => setParameters.Contains(name);
  }

  public sealed class Animation : Behaviour {
    public bool isPlaying { get; private set; }
    public bool Play() {
      isPlaying = true;
      return true;
    }
  }

  public sealed class AudioClip : Object { }

  public sealed class AudioSource : Behaviour {
    public AudioClip clip;
    public bool mute;
    public bool isPlaying { get; private set; }
    public void Play() { isPlaying = true; }
    public void PlayOneShot(AudioClip clip) { isPlaying = true; }
  }

  public sealed class Sprite : Object { }

  public sealed class SpriteRenderer : Component {
    public Sprite sprite;
    public Color color = Color.white;
  }

  public sealed class TextAsset : Object {
    public TextAsset(string text) { this.text = text; }
    public string text { get; }
  }

  // A file:// address or a plain path reads the file; any other address fails at once.
  public sealed class WWW {
    public WWW(string url) {
      text = "";
      string path = url.StartsWith("file://") ? url.Substring(7) : url.Contains("://") ? null : url;
      if (path == null) {
        error = "No network: " + url;
        return;
      }
      try {
        text = File.ReadAllText(path);
      } catch (Exception e) {
        error = e.Message;
      }
    }
    public string text { get; }
    public string error { get; }
  }

  public static class GUI {
    public static bool Button(Rect position, string text) => false;
    public static void Label(Rect position, string text) { }
  }

  // No Java here: constructs nothing and answers default values.
  public class AndroidJavaObject {
    public AndroidJavaObject(string className, params object[] args) { }
    public FieldType GetStatic<FieldType>(string fieldName) => default;
  }

  public class AndroidJavaClass : AndroidJavaObject {
    public AndroidJavaClass(string className) : base(className) { }
  }
}
