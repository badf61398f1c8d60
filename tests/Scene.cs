// The one test helper: sets up objects and their serialized fields as a loaded scene would, and
// drives the stand-in engine's frames and input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    protected Scene()
    {
        Engine.Reset();
        foreach (var f in typeof(SaveScript).GetFields(BindingFlags.Static | BindingFlags.Public)) f.SetValue(null, Activator.CreateInstance(f.FieldType));
        Crosshair.KrabsUncovered = false;
    }

    /// <summary>Adds T, and a new scene object for each empty serialized field (layer masks: all).</summary>
    protected static T Add<T>(GameObject go = null) where T : Component => (T)Add(typeof(T), go);
    protected static Component Add(Type type, GameObject go = null)
    {
        if (go == null) (go = new GameObject(type.Name)).AddComponent<Animator>();
        return Fill(go.AddComponent(type));
    }

    static Component Fill(Component c)
    {
        foreach (var f in c.GetType().GetFields(Flags | BindingFlags.DeclaredOnly))
        {
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
            if (f.FieldType == typeof(LayerMask)) f.SetValue(c, (LayerMask)~0);
            else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null) f.SetValue(c, Make(f.Name, f.FieldType));
        }
        return c;
    }

    static object Make(string name, Type type)
    {
        if (type == typeof(AudioMixer)) return new AudioMixer();
        var go = new GameObject(name);
        if (type == typeof(Transform)) return go.transform;
        if (type != typeof(GameObject)) return Quiet(Fill(go.AddComponent(type)));
        go.AddComponent<Animator>();
        Quiet(go.AddComponent<AudioSource>());
        go.AddComponent<Rigidbody>().useGravity = false;
        return go;
    }

    static Component Quiet(Component c) { if (c is AudioSource a) a.playOnAwake = false; return c; }

    /// <summary>The field's value, or that object's component of type T.</summary>
    protected static T F<T>(object c, string field)
    {
        object v = c.GetType().GetField(field, Flags).GetValue(c);
        if (v is T t) return t;
        GameObject go = v as GameObject ?? ((Component)v).gameObject;
        return go is T g ? g : go.GetComponent<T>();
    }

    protected static bool Trigger(object c, string field, string trigger) => F<Animator>(c, field).GetBool(trigger);
    protected static bool Playing(object c, string field) => F<AudioSource>(c, field).isPlaying;
    protected static bool Shown(object c, string field) => F<GameObject>(c, field).activeSelf;

    /// <summary>A sphere with that tag on layer 0, for rays to meet.</summary>
    protected static GameObject Sphere(string tag, Vector3 position)
    {
        var go = new GameObject(tag) { tag = tag };
        go.AddComponent<SphereCollider>();
        go.transform.position = position;
        return go;
    }

    GameObject target;

    /// <summary>Puts a sphere with that tag in front of the player's camera.</summary>
    protected void Aim(Component player, string tag, float distance = 2)
    {
        UnityEngine.Object.Destroy(target);
        target = Sphere(tag, new Vector3(0, 0, distance));
        Look(F<Transform>(player, "playerCameraTransform"), target.transform.position);
    }

    protected void Use(Component player, string tag)
    {
        Aim(player, tag);
        Tap(KeyCode.E);
    }

    protected static void Look(Transform eye, Vector3 at) => eye.rotation = Quaternion.LookRotation(at - eye.position);

    /// <summary>Presses the key for one frame.</summary>
    protected static void Tap(KeyCode key)
    {
        Input.Press(key);
        Engine.Step();
        Input.Release(key);
    }

    protected static void Enter(Component c, string tag, string message = "OnTriggerEnter")
    {
        var other = new GameObject(tag) { tag = tag }.AddComponent<Collider>();
        c.gameObject.SendMessage(message, other);
    }
}
