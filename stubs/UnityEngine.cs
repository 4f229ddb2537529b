// Stand-in for the Unity engine: the members the scripts call, and the frame step that runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0f);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public Vector3 normalized => this * (1f / MathF.Max(MathF.Sqrt(x * x + y * y + z * z), 1e-5f));
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
    public static Quaternion identity => new(0f, 0f, 0f, 1f);
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

    // about z, then x, then y
    public static Quaternion Euler(float x, float y, float z)
    {
        float h = Mathf.Deg2Rad / 2f, cx = MathF.Cos(x * h), sx = MathF.Sin(x * h), cy = MathF.Cos(y * h), sy = MathF.Sin(y * h), cz = MathF.Cos(z * h), sz = MathF.Sin(z * h);
        return new(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
    }

    // along the shorter arc
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0f ? -1f : 1f;
        float angle = MathF.Acos(MathF.Min(dot * sign, 1f)), sin = MathF.Sin(angle);
        if (sin < 1e-4f)
            return b;
        float wa = MathF.Sin((1f - t) * angle) / sin, wb = sign * MathF.Sin(t * angle) / sin;
        return new(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
    }
}

public static class Mathf
{
    public const float Rad2Deg = 180f / MathF.PI, Deg2Rad = MathF.PI / 180f;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Random
{
    static readonly System.Random generator = new();
    public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
}

public static class Time
{
    public static float time, deltaTime, timeScale = 1f;
}

public static class Input
{
    public static float horizontal;
    /// <summary>
    /// Unlike Unity, the axis jumps straight to the set value with no smoothing, and an unknown
    /// axis name gives 0 instead of throwing.
    /// </summary>
    public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0f;
}

public static class Physics2D
{
    internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new();
    public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.UnionWith(new[] { (collider1, collider2), (collider2, collider1) });
}

public class Object
{
    public string name;

    /// <summary>
    /// Unlike Unity, the copy is always active, even when made from an inactive prefab, and it
    /// keeps the original's name without a (Clone) suffix. The spawned clouds and Count rely on
    /// both.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        foreach (var component in original.components.Skip(1))
            copy.Add((Component)component.MemberwiseClone());
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Removes the object at once, where Unity waits until the frame ends, and does nothing when
    /// given a component, which Unity would destroy.
    /// </summary>
    public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform => (Transform)components[0];
    internal readonly List<Component> components = new();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        Engine.objects.Add(this);
        foreach (var type in components.Prepend(typeof(Transform)))
            Add((Component)Activator.CreateInstance(type));
    }

    internal void Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
}

public class Collider2D : Component { }

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new(1f, 1f);
}

/// <summary>
/// Unlike Unity's default gravity scale of 1, no gravity acts here: a body moves only by its
/// velocity.
/// </summary>
public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Material
{
    public Vector2 mainTextureOffset;
}

public class Renderer : Component
{
    public Material material = new();
}

// The engine's own part: the scene's objects, loading scenes, the frame step.
public static class Engine
{
    public static readonly List<GameObject> objects = new();
    public static readonly Dictionary<string, Action> scenes = new();
    internal static string scene, pending;
    static readonly HashSet<Component> started = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Load(string name)
    {
        objects.Clear();
        (scene, pending) = (name, null);
        scenes[name]();
        Send(Active<MonoBehaviour>().Where(started.Add), "Start");
    }

    public static void Step(float frameLength)
    {
        Send(Active<MonoBehaviour>().Where(started.Add), "Start");
        Time.deltaTime = frameLength * Time.timeScale;
        Time.time += Time.deltaTime;
        Send(Active<MonoBehaviour>(), "Update");
        foreach (var body in Active<Rigidbody2D>())
            body.transform.position += (Vector3)body.velocity * Time.deltaTime;
        Contacts();
        if (pending != null)
            Load(pending);
    }

    // OnTriggerEnter2D on both sides when two boxes begin to overlap
    static void Contacts()
    {
        // Unlike Unity, any two overlapping boxes get OnTriggerEnter2D without needing a
        // Rigidbody2D or a trigger setting, and the overlap test ignores rotation.
        var boxes = Active<BoxCollider2D>();
        var now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < boxes.Length; i++)
            for (int j = i + 1; j < boxes.Length; j++)
            {
                var (a, b) = (boxes[i], boxes[j]);
                var d = a.transform.position - b.transform.position;
                if (MathF.Abs(d.x) * 2f < a.size.x + b.size.x && MathF.Abs(d.y) * 2f < a.size.y + b.size.y
                    && !Physics2D.ignored.Contains((a, b)) && now.Add((a, b)) && !touching.Contains((a, b)))
                {
                    Send(a.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter2D", b);
                    Send(b.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter2D", a);
                }
            }
        touching = now;
    }

    static T[] Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();

    static void Send(IEnumerable<MonoBehaviour> scripts, string method, params object[] args)
    {
        foreach (var script in scripts)
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}
