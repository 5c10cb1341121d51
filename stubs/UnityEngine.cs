// A stand-in for the Unity engine, with no renderer and no physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { A, D, S, W, Space, X, C, Z, T, Y }
public enum Space { World }
public enum ForceMode { Impulse }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x}, {y}, {z})";
}

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion identity => default;
    public static Quaternion Euler(float x, float y, float z) => new(new(x, y, z));
    public static Quaternion LookRotation(Vector3 d) => Euler(0, (MathF.Atan2(d.x, d.z) * 180 / MathF.PI + 360) % 360, 0);
}

public static class Time
{
    public static float deltaTime = 0.125f, time;
}

public static class Input
{
    public static HashSet<KeyCode> held = new(), before = new();
    static int Held(KeyCode k) => held.Contains(k) ? 1 : 0;
    public static float GetAxisRaw(string axis) => axis == "Horizontal" ? Held(KeyCode.D) - Held(KeyCode.A) : Held(KeyCode.W) - Held(KeyCode.S);
    public static bool GetKeyDown(KeyCode k) => held.Contains(k) && !before.Contains(k);
    public static bool GetKeyUp(KeyCode k) => !held.Contains(k) && before.Contains(k);
}

public class Object
{
    protected static List<(float at, Action call)> due = new();

    public static void Destroy(GameObject g, float delay) => due.Add((Time.time + delay, () => GameObject.scene.Remove(g)));

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var g = new GameObject { tag = original.tag };
        g.transform.position = position;
        g.transform.rotation = rotation;
        foreach (var c in original.components)
        {
            var copy = (Component)c.MemberwiseClone();
            copy.gameObject = g;
            g.components.Add(copy);
        }
        return g;
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string tag;
    public Transform transform = new();
    public List<Component> components = new();

    public GameObject() => scene.Add(this);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        // Start runs here right after Awake, unlike Unity, which delays Start until just before
        // the component's first Update.
        c.SendMessage("Awake");
        c.SendMessage("Start");
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string t) => tag == t;

    public static void Frame()
    {
        Time.time += Time.deltaTime;
        foreach (var d in due.Where(d => d.at <= Time.time).ToList())
        {
            due.Remove(d);
            d.call();
        }
        foreach (var c in scene.SelectMany(g => g.components))
        {
            c.SendMessage("Update");
        }
        Input.before = Input.held;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public void SendMessage(string name, object arg = null)
    {
        // Only this component's method is called, unlike Unity, which calls the method on every
        // script of the GameObject.
        var method = GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        try
        {
            method?.Invoke(this, arg == null ? null : new[] { arg });
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.Message);
        }
    }
}

public class Transform
{
    public Vector3 position, localPosition;
    public Quaternion rotation, localRotation;
    public Transform parent;
    /// <summary>
    /// Only the y angle counts, unlike Unity, whose forward follows the full rotation.
    /// </summary>
    public Vector3 forward => new(MathF.Sin(rotation.eulerAngles.y * MathF.PI / 180), 0, MathF.Cos(rotation.eulerAngles.y * MathF.PI / 180));
    public void Translate(Vector3 d, Space space) => position += d;
    public void Rotate(float x, float y, float z) => rotation = new(rotation.eulerAngles + new Vector3(x, y, z));
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    /// <summary>
    /// Velocity never moves the position here, unlike Unity, where physics applies it each step.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}

public class Animator : Component
{
    /// <summary>
    /// Both calls do nothing, unlike Unity, which sets animator parameters.
    /// </summary>
    public void SetBool(string name, bool value) { }
    public void SetTrigger(string name) { }
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Console.WriteLine(message);
    public void Invoke(string method, float delay) => due.Add((Time.time + delay, () => SendMessage(method)));
}

public class Collision
{
    public GameObject gameObject;
}
