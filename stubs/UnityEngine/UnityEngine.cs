// Stand-in for the Unity engine: a plain host for the game's scripts; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool dead;

    // As in Unity, a destroyed object equals null and is false
    public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => o != null;
    public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

    /// <summary>
    /// Unity destroys an object at the end of the frame; this stub removes it, and everything under
    /// its transform, at once, and accepts only GameObjects.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        foreach (GameObject g in Engine.objects.Where(g => obj is not null && g.transform.Under(obj.transform)).ToList())
        {
            g.dead = true;
            g.components.ForEach(c => c.dead = true);
            Engine.objects.Remove(g);
        }
    }

    /// <summary>
    /// Unlike Unity's Instantiate, the copy gets a fresh Transform at the origin, with no parent,
    /// no children and the default tag and layer, and its other components are shallow copies.
    /// </summary>
    public static GameObject Instantiate(GameObject original)
    {
        GameObject copy = new GameObject(original.name + "(Clone)") { activeSelf = original.activeSelf };
        copy.components.AddRange(original.components.Skip(1).Select(c => (Component)c.MemberwiseClone())); // all but its Transform
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    public Transform transform;
    internal bool kept;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public GameObject gameObject => this;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Includes inactive objects, while Unity's default call skips them.
    /// </summary>
    public T[] GetComponentsInChildren<T>() => Engine.objects.Where(g => g.transform.Under(transform)).SelectMany(g => g.components.OfType<T>()).ToArray();
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
    /// <summary>
    /// Setting parent here keeps the local offset, so the world position shifts; Unity's parent
    /// setter keeps the world position.
    /// </summary>
    public Transform parent;
    Vector3 local;

    // In the world; a child follows its parent
    public Vector3 position
    {
        get => parent is null ? local : parent.position + local;
        set => local = parent is null ? value : value - parent.position;
    }

    internal bool Under(Transform t) => this == t || parent is not null && parent.Under(t);
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
}

public class ScriptableObject : Object { }
public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
public class SerializeFieldAttribute : Attribute { }

public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<(MonoBehaviour b, string method, float time)> invokes = new();
    static HashSet<MonoBehaviour> awoken = new(), started = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    /// <summary>
    /// Unity runs Awake as soon as AddComponent adds a script to an active object; here scripts
    /// wake in the next Frame, and only an object's own activeSelf is checked, not its parents'.
    /// </summary>
    public static void Frame()
    {
        Time.deltaTime = Time.timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30f);
        Time.time += Time.deltaTime;
        foreach (string message in new[] { "Awake", "Start", "Update" })
            foreach (MonoBehaviour b in All<MonoBehaviour>())
                if (b && b.gameObject.activeSelf && (message == "Update" || (message == "Awake" ? awoken : started).Add(b))) Send(b, message);
        foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
        {
            invokes.Remove(i);
            if (i.b) Send(i.b, i.method);
        }
        foreach (Rigidbody2D rb in All<Rigidbody2D>()) rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);

        // Triggers: each pair of circles that begins or stops overlapping
        List<Collider2D> cs = All<Collider2D>();
        var now = cs.SelectMany(a => cs.Where(b => a != b && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching)) Send(a, "OnTriggerEnter2D", b);
        foreach (var (a, b) in touching.Except(now)) Send(a, "OnTriggerExit2D", b);
        touching = now;
        Input.last = new(Input.keys);
    }

    static List<T> All<T>() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

    static void Send(Collider2D to, string message, Collider2D other)
    {
        foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>()) if (b) Send(b, message, other);
    }

    // A message is called by name, private or public
    static void Send(MonoBehaviour b, string message, params object[] args) =>
        b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
}

public static class Time
{
    public static float deltaTime, time, timeScale = 1;
}

public enum KeyCode { A, D, S, W, P, LeftShift, Mouse0 }

public static class Input
{
    public static HashSet<KeyCode> keys = new(); // Held in the next frame
    internal static HashSet<KeyCode> last = new();
    public static bool GetKey(KeyCode key) => keys.Contains(key);
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !last.Contains(key);
}

public static class Application
{
    public static int targetFrameRate = -1;
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public static class Random
{
    public static float value => System.Random.Shared.NextSingle();
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new();
    public float magnitude => ((Vector3)this).magnitude;
    public Vector2 normalized => ((Vector3)this).normalized;
    public void Normalize() => this = normalized;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static Vector2 operator *(float d, Vector2 a) => a * d;
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new();
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color white => new(1, 1, 1);

    public static Color Lerp(Color x, Color y, float t)
    {
        t = Math.Clamp(t, 0, 1);
        return new(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
    }
}

// From one colour to another
public class Gradient
{
    public Color start, end = Color.white;
    public Color Evaluate(float time) => Color.Lerp(start, end, time);
}

public enum ForceMode2D { Impulse }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force; // Mass 1
}

public class Collider2D : Component
{
    public float radius = 0.5f; // A circle, and a trigger
}

public class SpriteRenderer : Component
{
    public Color color = Color.white;
    public string sortingLayerName = "Default";
}

public class Animator : Component
{
    public Dictionary<string, object> parameters = new();
    public void SetInteger(string name, int value) => parameters[name] = value;
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetFloat(string name, float value) => parameters[name] = value;
    /// <summary>
    /// The trigger stays true here; Unity clears a trigger once a transition uses it.
    /// </summary>
    public void SetTrigger(string name) => parameters[name] = true;
    public float GetFloat(string name) => (float)parameters[name];
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public static class LayerMask
{
    static string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", "Layer 1", "Layer 2", "Layer 3" };
    public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
}
