// Stand-in for the Unity engine: only what src/ calls, plus Time.Frame for the start.
// Nothing renders: sounds and animations are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static implicit operator bool(Object o) => o != null;

    public static T FindObjectOfType<T>() where T : Component =>
        GameObject.all.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    readonly List<Component> components = new();
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    /// <summary>
    /// Sets only this object's flag. Unlike Unity, children keep activeSelf true and still get
    /// Update in Frame, and no OnEnable or OnDisable is sent.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public bool CompareTag(string tag) => this.tag == tag;

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var behaviour in components.OfType<Behaviour>().Where(b => b.enabled).ToList())
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method that no enabled component has is skipped silently here. Unity's default
            // SendMessage logs an error when nothing receives the message.
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    internal void Print(string what) => Console.WriteLine(what + " on " + gameObject.name + " at " + transform.position);
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal static readonly List<(IEnumerator routine, float resume)> routines = new();

    // Runs the routine to its first yield at once, as Unity does.
    public void StartCoroutine(IEnumerator routine) => Resume(routine);

    internal static void Resume(IEnumerator routine)
    {
        // Routines here keep running after their object is deactivated, unlike Unity, which stops
        // a deactivated object's coroutines.
        if (routine.MoveNext())
            routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
}

public static class Time
{
    public static float time { get; private set; }

    // One frame: time advances, Update runs, and coroutines whose wait is over resume.
    public static void Frame(float deltaTime)
    {
        time += deltaTime;
        foreach (var g in GameObject.all.Where(g => g.activeSelf).ToList())
            g.SendMessage("Update");
        var due = MonoBehaviour.routines.FindAll(r => r.resume <= time);
        MonoBehaviour.routines.RemoveAll(r => r.resume <= time);
        due.ForEach(r => MonoBehaviour.Resume(r.routine));
    }
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Transform : Component
{
    readonly List<Transform> children = new();
    public Vector3 position;
    public Quaternion rotation;

    public Transform parent
    {
        // This only adds the child to the new parent's list. Unlike Unity, there is no getter, the
        // child is not removed from an old parent, and moving the parent moves no child.
        set => value.children.Add(this);
    }

    public Transform GetChild(int index) => children[index];

    public void LookAt(Vector3 point)
    {
        float x = point.x - position.x, y = point.y - position.y, z = point.z - position.z;
        float yaw = MathF.Atan2(x, z) / 2, pitch = -MathF.Atan2(y, MathF.Sqrt(x * x + z * z)) / 2;
        rotation = new Quaternion { x = MathF.Cos(yaw) * MathF.Sin(pitch), y = MathF.Sin(yaw) * MathF.Cos(pitch),
            z = -MathF.Sin(yaw) * MathF.Sin(pitch), w = MathF.Cos(yaw) * MathF.Cos(pitch) };
    }
}

public struct Vector3
{
    public float x, y, z;

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public float x, y, z, w;
}

public static class Random
{
    static readonly System.Random random = new();

    public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
}

public class AudioClip : Object { }

public class AnimationClip : Object { }

public class RuntimeAnimatorController : Object { }

public static class AudioSource
{
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
        Console.WriteLine("sound " + clip.name + " at " + position);
}

public class Animation : Behaviour
{
    public void Play(string animation) => Print("animation " + animation);
}

public class Animator : Behaviour
{
    RuntimeAnimatorController controller;

    public void Play(string stateName) => Print("animator state " + stateName);

    public RuntimeAnimatorController runtimeAnimatorController
    {
        get => controller;
        set { controller = value; Print("animator controller " + value.name); }
    }
}

public class Collider : Component { }

public class Rigidbody : Component { }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
