// Stand-in for the Unity engine: objects, components, time, input and maths, as the code calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
public class CreateAssetMenuAttribute : Attribute { }

public class Object
{
    public string name;
    /// <summary>
    /// Only null is false here; in Unity a destroyed object also compares false.
    /// </summary>
    public static implicit operator bool(Object o) => o is not null;

    // Effect prefabs are plain objects: a copy is a new object named after it
    public static GameObject Instantiate(GameObject original, Transform parent = null) =>
        new GameObject(original.name + "(Clone)") { transform = { parent = parent } };
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public readonly Transform transform;
    private readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        SceneManager.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;
    /// <summary>
    /// Sets only this flag, so children keep running here, unlike Unity, where a hidden parent
    /// deactivates them.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => SceneManager.objects.Find(o => o.activeSelf && o.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        // A scene's components wake once it is loaded, one added in play at once
        if (!Engine.loading) Engine.Send(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }

/// <summary>
/// No Awake or OnEnable is sent here, unlike Unity's CreateInstance.
/// </summary>
public class ScriptableObject : Object { public static T CreateInstance<T>() where T : ScriptableObject, new() => new T(); }

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;
    private readonly List<Transform> children = new();

    public Vector3 position
    {
        // Adds only the parent's position; Unity also applies the parent's rotation and scale.
        get => parent ? parent.position + localPosition : localPosition;
        set => localPosition = parent ? value - parent.position : value;
    }

    /// <summary>
    /// Keeps localPosition, so the child moves with the new parent; Unity's parent setter keeps the
    /// world position instead.
    /// </summary>
    public Transform parent { get; set { field = value; value?.children.Add(this); } }

    public Transform GetChild(int index) => children[index];
    public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

    public void LookAt(Transform target)
    {
        Vector3 d = target.position - position;
        rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
    }
}

public static class Time
{
    /// <summary>
    /// unscaledDeltaTime stays 1/60 s here, where Unity measures each frame, and fixedTime follows
    /// time instead of advancing in fixed steps.
    /// </summary>
    public static float timeScale = 1, time, fixedTime, deltaTime, unscaledTime, unscaledDeltaTime = 1 / 60f;
    public const float fixedDeltaTime = 0.02f;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public record struct Touch(Vector2 position, TouchPhase phase);

public static class Input
{
    public static Touch[] touches = new Touch[0];
    public static Vector3 mousePosition;
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int index) => touches[index];
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application
{
    public static event Action quitting;
    /// <summary>
    /// Only raises quitting here; Unity's player also shuts down.
    /// </summary>
    public static void Quit() => quitting?.Invoke();
}

public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }

public record struct Color(float r, float g, float b, float a = 1);

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z)
{
    public static readonly Vector3 zero = new(0, 0, 0), one = new(1, 1, 1), down = new(0, -1, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
    public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public record struct Quaternion(float x, float y, float z, float w)
{
    public static readonly Quaternion identity = new(0, 0, 0, 1);
    public static Quaternion Euler(Vector3 angles) => Euler(angles.x, angles.y, angles.z);
    public static Quaternion Euler(float x, float y, float z) => Axis(y, 1) * Axis(x, 0) * Axis(z, 2);

    private static Quaternion Axis(float degrees, int axis)
    {
        float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
        return new(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, MathF.Cos(half));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
        return new(r.x, r.y, r.z);
    }
}
