// Stand-in for the engine (not the engine): objects, components and scripts as the game's scripts
// use them. A destroyed object compares equal to null; Instantiate copies an object with all its
// components; the frame loop that runs them is Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal int id = ++Host.lastId;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => id;

        public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).kept = true;

        public static Object[] FindObjectsOfType(Type type) =>
            Host.Live().SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();

        // Copies the object, its components and their fields; fields that point at the original's
        // own object or components point at the copy's.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here. A component passed as the original gives null
            // at this cast and the next line throws, whereas Unity copies that component's object
            // and returns the copy's matching component.
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components)
            {
                // The clone is shallow, so a list or array field is shared by the original and the
                // copy, unlike Unity, which copies serialized lists and arrays; the loop below
                // redirects only fields that point straight at the source object or one of its
                // components.
                Component clone = (Component)c.MemberwiseClone();
                clone.id = ++Host.lastId;
                if (clone is MonoBehaviour script)
                {
                    script.started = false;
                }
                copy.components.Add(clone);
            }
            foreach (Component clone in copy.components)
            {
                for (Type t = clone.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(clone);
                        if (ReferenceEquals(value, source))
                        {
                            f.SetValue(clone, copy);
                        }
                        else if (value is Component own && ReferenceEquals(own.go, source))
                        {
                            f.SetValue(clone, copy.components[source.components.IndexOf(own)]);
                        }
                    }
                }
            }
            copy.components.ForEach(Host.Awake);
            return copy as T;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal bool active = true, kept, prefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            if (!prefab)
            {
                Host.objects.Add(this);
            }
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => active && !destroyed && !prefab;

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { go = this };
            components.Add(component);
            Host.Awake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => Host.Live().FirstOrDefault(go => go.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(go => go.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(go => go.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;

        public Transform transform => go.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled => enabled && !destroyed && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Timed { owner = this, method = methodName, at = Host.time + time, repeat = repeatRate });
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        // Moves along the object's own axes.
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Kept as a separate field, not tied to position as in Unity, so setting one leaves the
        /// other unchanged.
        /// </summary>
        public Vector3 localPosition;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute { }
}
