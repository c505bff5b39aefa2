// Stand-in for the Unity engine, which can't run here: only what is called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum ForceMode
{
    Impulse
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 forward = new(0, 0, 1);

    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public struct Quaternion
{
}

public class Object
{
    internal static List<GameObject> scene = new();
    internal bool destroyed;

    public virtual string name { get; set; }

    public static implicit operator bool(Object o) => o is not null && !o.destroyed && (o is not Component c || c.gameObject);

    public static void Destroy(Object o, float t = 0) => Time.Schedule(t, o, () =>
    {
        o.destroyed = true;
        scene.Remove(o as GameObject);
        (o as Component)?.gameObject.components.Remove((Component)o);
    });

    /// <summary>
    /// The rotation argument is ignored here, while Unity applies it; only public fields of
    /// components other than the Transform are copied.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        GameObject copy = new(original.name + "(Clone)") { tag = original.gameObject.tag };
        copy.transform.position = position;
        foreach (Component c in original.gameObject.components.Skip(1))
        {
            Component n = (Component)Activator.CreateInstance(c.GetType());
            foreach (FieldInfo f in c.GetType().GetFields())
            {
                f.SetValue(n, f.GetValue(c));
            }
            copy.Add(n);
        }
        return copy.GetComponent<T>();
    }

    public static T[] FindObjectsOfType<T>() => scene.SelectMany(g => g.components).OfType<T>().ToArray();

    internal object Call(string method, object arg = null)
    {
        MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { arg } : null);
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        Add(transform = new Transform());
    }

    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        c.Call("Awake");
        Time.Schedule(0, c, () => c.Call("Start"));
        return c;
    }

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string t) => tag == t;

    /// <summary>
    /// Calls the method on every component and stays silent when none has it, unlike Unity's
    /// default, which logs an error.
    /// </summary>
    public void SendMessage(string method, object value) => Array.ForEach(components.ToArray(), c => c.Call(method, value));
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name => gameObject.name;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() => scene.Where(g => g.transform.parent == transform)
        .Select(g => g.transform.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;

    /// <summary>
    /// Returns the vector unchanged, unlike Unity, which rotates it by the transform's rotation.
    /// </summary>
    public Vector3 TransformDirection(Vector3 v) => v;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public static void print(object message) => Console.WriteLine(message);

    public void InvokeRepeating(string method, float delay, float rate)
    {
        Time.Schedule(delay, this, () =>
        {
            Call(method);
            InvokeRepeating(method, rate, rate);
        });
    }

    public void StartCoroutine(string method) => Step((IEnumerator)Call(method));

    void Step(IEnumerator routine)
    {
        // Only WaitForSeconds keeps a routine going; any other yield, null included, ends it here,
        // whereas Unity resumes on the next frame.
        if (routine.MoveNext() && routine.Current is WaitForSeconds wait)
        {
            Time.Schedule(wait.seconds, this, () => Step(routine));
        }
    }
}

public record WaitForSeconds(float seconds);

public class Rigidbody : Component
{
    public bool useGravity = true;
    public Vector3 velocity;

    /// <summary>
    /// Adds the force straight to velocity whatever the mode, as an impulse on a mass of 1 would;
    /// Unity divides by the body's mass.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode) => velocity = new(velocity.x + force.x, velocity.y + force.y, velocity.z + force.z);
}

public class Collider : Component
{
    public bool isTrigger;
}

public class Collision : Component
{
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine(name + " plays " + clip.name);
}

public class Animator : Behaviour
{
    public void SetTrigger(string trigger) => Console.WriteLine(name + " sets trigger " + trigger);
}

// The clock: a frame runs the timers due in it, a new script's Start first of all.
public static class Time
{
    public static float time;
    static List<(float at, Object owner, Action act)> timers = new();

    internal static void Schedule(float delay, Object owner, Action act) => timers.Add((time + delay, owner, act));

    public static void Frame(float seconds)
    {
        float end = time + seconds;
        while (timers.Any(t => t.at <= end))
        {
            var due = timers.MinBy(t => t.at);
            timers.Remove(due);
            time = due.at;
            if (due.owner)
            {
                due.act();
            }
        }
        time = end;
    }

    public static void Reset()
    {
        timers.Clear();
        Object.scene.Clear();
    }
}
