// Stand-in for the Unity engine: only the members the scripts in src/ use, and Engine, which does
// the engine's part (Awake, Start, Update, coroutines, frame time, filling a scene's fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class WaitForSeconds(float seconds)
{
    internal readonly float seconds = seconds;
}

public class GameObject
{
    private readonly List<Component> components = new List<Component>();
    public bool activeSelf = true;
    /// <summary>
    /// Transform is added the first time this is read, so GetComponent&lt;Transform&gt;() gives
    /// null before that, unlike Unity, where every GameObject has one from creation.
    /// </summary>
    public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        if (component is MonoBehaviour behaviour)
            Engine.Add(behaviour);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component { public Vector3 position; }

public class CanvasGroup : Component { public float alpha; public bool blocksRaycasts; }

public class SpriteRenderer : Component { public int sortingOrder; }

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public static class Engine
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    private static readonly Dictionary<IEnumerator, float> waits = new Dictionary<IEnumerator, float>();

    /// <summary>
    /// Fills a [SerializeField] field by name, as loading a scene does.
    /// </summary>
    public static void SetField(object target, string field, object value) =>
        target.GetType().GetField(field, Members).SetValue(target, value);

    /// <summary>
    /// Runs one frame: Start once, then Update, on each behaviour of an active object; then coroutines.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var active = behaviours.Where(b => b.gameObject.activeSelf).ToList();
        foreach (var behaviour in active)
            if (started.Add(behaviour))
                Call(behaviour, "Start");
        active.ForEach(b => Call(b, "Update"));
        foreach (var routine in waits.Keys.ToList())
            if ((waits[routine] -= deltaTime) <= 0)
                Resume(routine);
    }

    /// <summary>
    /// Awake runs here even on an inactive object, unlike Unity, which waits until the object
    /// becomes active.
    /// </summary>
    internal static void Add(MonoBehaviour behaviour)
    {
        behaviours.Add(behaviour);
        Call(behaviour, "Awake");
    }

    /// <summary>
    /// Coroutines keep resuming after their object is deactivated, unlike Unity, which stops them.
    /// </summary>
    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
            waits[routine] = (routine.Current as WaitForSeconds)?.seconds ?? 0;
        else
            waits.Remove(routine);
    }

    private static void Call(MonoBehaviour behaviour, string name) =>
        behaviour.GetType().GetMethod(name, Members)?.Invoke(behaviour, null);
}
