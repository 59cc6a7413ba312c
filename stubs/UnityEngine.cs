// Stand-in for the Unity engine; it draws nothing. It keeps the objects, calls the scripts' messages
// frame by frame, and plays scene and prefab data with blank objects. Time.RunFrame is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => default(Vector3);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

// Keeps the Euler angles, so the tilt can be read back.
public struct Quaternion {
    public Vector3 eulerAngles;
    public static Quaternion identity => default(Quaternion);
    public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
}

public class Object {
    /// <summary>
    /// Copies only the component types onto a new, active, childless object; field values and
    /// children are not copied, unlike Unity, which clones the whole hierarchy with its values.
    /// </summary>
    public static GameObject Instantiate(GameObject original) {
        GameObject copy = new GameObject();
        foreach (Component c in original.components) {
            copy.AddComponent(c.GetType());
        }
        return copy;
    }

    /// <summary>
    /// Takes effect during the call, OnDestroy included, where Unity destroys the object at the end
    /// of the frame.
    /// </summary>
    public static void Destroy(GameObject obj) {
        foreach (Transform child in obj.transform.children.ToArray()) {
            Destroy(child.gameObject);
        }
        obj.transform.parent = null;
        foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>()) {
            b.destroyed = true;
            MonoBehaviour.all.Remove(b);
            b.Call("OnDestroy");
        }
    }
}

public class GameObject : Object {
    internal readonly List<Component> components = new List<Component>();
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject() { transform = new Transform { gameObject = this }; }

    public void SetActive(bool value) { activeSelf = value; }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    // Scene data: empty public fields of engine object types get a blank child, lists of them three.
    internal Component AddComponent(Type type) {
        Component c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
            Type t = f.FieldType;
            if (f.GetValue(c) != null) { continue; }
            if (typeof(Object).IsAssignableFrom(t)) {
                f.SetValue(c, Blank(t));
            } else if (t.IsGenericType && typeof(Object).IsAssignableFrom(t.GetGenericArguments()[0])) {
                IList list = (IList)Activator.CreateInstance(t);
                for (int i = 0; i < 3; i++) { list.Add(Blank(t.GetGenericArguments()[0])); }
                f.SetValue(c, list);
            }
        }
        if (c is MonoBehaviour b) {
            MonoBehaviour.all.Add(b);
            if (activeInHierarchy) { b.Call("Awake"); }
        }
        return c;
    }

    Object Blank(Type type) {
        GameObject child = new GameObject();
        child.transform.parent = transform;
        return type == typeof(GameObject) ? child : child.AddComponent(type);
    }

    public void SendMessage(string methodName) {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) { b.Call(methodName); }
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    /// <summary>
    /// Inactive objects are searched too, unlike Unity's default, which skips them.
    /// </summary>
    public T GetComponentInChildren<T>() {
        T found = gameObject.GetComponent<T>();
        foreach (Transform child in transform.children) {
            if (found != null) { break; }
            found = child.GetComponentInChildren<T>();
        }
        return found;
    }
}

public class Transform : Component {
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 localScale = Vector3.one;

    public Transform parent {
        get => parentTransform;
        set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
    }

    // The parents' offsets added up.
    public Vector3 position {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
}

public class MonoBehaviour : Component {
    internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
    internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
    internal bool started, destroyed;

    public void Invoke(string methodName, float time) { invokes.Add((this, methodName, Time.time + time)); }

    // A message by name, private ones too.
    internal void Call(string methodName) {
        for (Type t = GetType(); t != null; t = t.BaseType) {
            MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (m != null) { m.Invoke(this, null); return; }
        }
    }
}

public class Camera : Component {
    /// <summary>
    /// Only subtracts the camera's position, with no projection to pixels as in Unity.
    /// </summary>
    public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
    public Vector3 ScreenToWorldPoint(Vector3 position) => position + transform.position;
}

public static class Time {
    public static float deltaTime;
    internal static float time;

    /// <summary>
    /// Start runs just before a behaviour's own first Update in the same pass, whereas Unity runs
    /// every pending Start before any Update of that frame.
    /// </summary>
    public static void RunFrame(float seconds) {
        deltaTime = seconds;
        time += seconds;
        foreach (MonoBehaviour b in MonoBehaviour.all.ToArray()) {
            if (b.destroyed || !b.gameObject.activeInHierarchy) { continue; }
            if (!b.started) { b.started = true; b.Call("Start"); }
            b.Call("Update");
        }
        foreach (var i in MonoBehaviour.invokes.Where(i => i.due <= time).ToArray()) {
            MonoBehaviour.invokes.Remove(i);
            if (!i.target.destroyed) { i.target.Call(i.method); }
        }
    }
}

// A blank, inactive prefab carrying the component named by the path's last part.
public static class Resources {
    public static T Load<T>(string path) where T : Object {
        GameObject prefab = new GameObject();
        prefab.SetActive(false);
        Type type = Type.GetType(path.Substring(path.LastIndexOf('/') + 1));
        if (type != null) { prefab.AddComponent(type); }
        return prefab as T;
    }
}

public static class AudioListener {
    public static float volume = 1;
}

public static class PlayerPrefs {
    /// <summary>
    /// Values live only in memory for the process, where Unity's PlayerPrefs persist them.
    /// </summary>
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
    public static void SetInt(string key, int value) { ints[key] = value; }
}

public static class Random {
    static readonly System.Random random = new System.Random();

    // Max exclusive; with max below min the result lies in (max, min].
    public static int Range(int min, int max) => min <= max ? random.Next(min, max) : min - random.Next(min - max);
}

public static class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
}
