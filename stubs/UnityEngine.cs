// A plain stand-in for the Unity engine: only the members the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
  public struct Vector3 {}

  public struct Quaternion {}

  public class Object {
    public string name;

    /// <summary>
    /// Returns a new empty GameObject that gets none of the original's components, unlike Unity,
    /// which clones them.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
      Debug.Log("Instantiate " + original.name);
      var copy = new GameObject(original.name + "(Clone)");
      copy.transform.position = position;
      copy.transform.rotation = rotation;
      return copy;
    }

    /// <summary>
    /// Only logs and destroys nothing, unlike Unity, which destroys the object after t seconds.
    /// </summary>
    public static void Destroy(Object obj, float t) {
      Debug.Log("Destroy " + obj.name + " after " + t + " s");
    }
  }

  public class Component : Object {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
  }

  public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation;
  }

  public class MonoBehaviour : Component {}

  public class Collider : Component {}

  public class GameObject : Object {
    /// <summary>
    /// Any tag text is accepted here, unlike Unity, which throws for a tag the project does not
    /// define.
    /// </summary>
    public string tag = "Untagged";
    public Transform transform = new Transform();
    public bool activeSelf { get; private set; } = true;
    List<Component> components = new List<Component>();

    public GameObject(string name) {
      this.name = name;
      transform.gameObject = this;
    }

    public bool CompareTag(string tag) { return this.tag == tag; }

    public void SetActive(bool value) {
      if (activeSelf == value) return;
      activeSelf = value;
      SendMessage(value ? "OnEnable" : "OnDisable");
    }

    public T GetComponent<T>() where T : Component {
      return (T)components.Find(c => c is T);
    }

    public T AddComponent<T>() where T : Component, new() {
      var component = new T { gameObject = this };
      components.Add(component);
      return component;
    }

    // The engine's messages reach private methods too.
    public void SendMessage(string methodName, object value = null) {
      // Inactive objects get messages too, and a missing receiver is skipped silently, unlike
      // Unity.
      foreach (var component in components.ToArray()) {
        var method = component.GetType().GetMethod(methodName,
          BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null) {
          method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
      }
    }
  }

  public static class Time {
    public static float deltaTime;
  }

  public static class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
  }

  // Kept in memory for the run.
  public static class PlayerPrefs {
    static Dictionary<string, int> ints = new Dictionary<string, int>();
    static Dictionary<string, string> strings = new Dictionary<string, string>();

    public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
    public static void SetInt(string key, int value) { ints[key] = value; }
    public static string GetString(string key) { return strings.GetValueOrDefault(key, ""); }
    public static void SetString(string key, string value) { strings[key] = value; }
  }

  public class Animator : Component {
    Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string flag, bool value) { bools[flag] = value; }
    public bool GetBool(string flag) { return bools.GetValueOrDefault(flag); }
  }

  public class AudioClip : Object {}

  public class AudioSource : Component {
    public float volume;

    public void Stop() {}
    public void PlayOneShot(AudioClip clip) { Debug.Log("Play " + clip.name); }
    public void PlayDelayed(float delay) {}
  }
}

namespace UnityEngine.UI {
  public class Text : Component {
    public string text;
  }
}

namespace UnityStandardAssets.Vehicles.Aeroplane {
  public class AeroplaneController : UnityEngine.MonoBehaviour {
    public float Altitude, Throttle, m_AirSpeed, m_Fuel;
  }
}
