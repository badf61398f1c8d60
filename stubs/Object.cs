// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, SerializeField): a plain replacement, since no registry serves the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum Space { World, Self }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && this == null;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Acts at once here and sends no OnDisable or OnDestroy; a Component passed in takes its
        /// whole GameObject with it. Unity waits until the current frame's Update loop ends and
        /// removes only the given component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c) obj = c.gameObject;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
                go.destroyed = true;
                go.components.ForEach(k => k.destroyed = true);
                go.transform.SetParent(null);
                Engine.objects.Remove(go);
            }
        }

        /// <summary>Copies the object with its components and children, as a fresh scene object.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Clone(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            // Each child copy gets the suffix too here; Unity adds "(Clone)" only to the root
            // copy's name.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            var map = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
            foreach (Component c in original.components.Skip(1))
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                k.awoken = k.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Component k in copy.components.Skip(1))
                foreach (var f in k.GetType().GetFields(Engine.Fields))
                    if (f.GetValue(k) is object v && map.TryGetValue(v, out object m)) f.SetValue(k, m);
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Wake(this, true);
            // Deactivation calls no OnDisable here, unlike Unity; it only ends the coroutines
            // whose scripts are no longer active.
            if (was && !activeInHierarchy) Engine.coroutines.ForEach(c => c.done |= !c.owner.gameObject.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;
        public bool CompareTag(string value) => tag == value;

        /// <summary>Calls the named method on every script of this object, as physics events arrive.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is passed over silently here; Unity's SendMessage by
            // default logs an error when nothing receives it.
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
        public bool CompareTag(string value) => gameObject.CompareTag(value);
        internal virtual void OnEngineEnable() { }
        internal virtual void EngineUpdate() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                // Turning the script off calls no OnDisable here, unlike Unity.
                if (value && awoken && gameObject.activeInHierarchy) OnEngineEnable();
            }
        }
        internal bool running => isEnabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, Engine.Fields);
            if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal override void OnEngineEnable() => Call("OnEnable");

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // An inactive object still runs the routine to its first yield here, and the next Step
            // ends it; Unity refuses to start it and logs an error.
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Advance(c);
            if (!c.done) Engine.coroutines.Add(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class ScriptableObject : Object { }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => parentTransform;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        /// <summary>Keeps the world position and rotation; from then on the child follows its parent.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self) localRotation = localRotation * turn;
            else rotation = turn * rotation;
        }
    }
}
