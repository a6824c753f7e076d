// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, ScriptableObject, coroutines): only the members the game calls. Engine runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return o is Object other && this == other; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Engine.DestroyTree(go);
            else if (obj != null) obj.destroyed = true;
        }
        public static void DestroyImmediate(Object obj) { Destroy(obj); }
        /// <summary>
        /// Only a GameObject is accepted: a component throws an InvalidCastException here, while
        /// Unity keeps that component's whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var c in Engine.LiveComponents())
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // A GameObject is copied with its components' fields and its children; an asset through JSON.
        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                Engine.building++;
                var copy = Engine.Clone(go);
                Engine.building--;
                Engine.AwakeTree(copy);
                return copy;
            }
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(original);
            return (Object)Newtonsoft.Json.JsonConvert.DeserializeObject(json, original.GetType());
        }
    }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, live, active = true;
        public bool activeSelf { get { return active; } }
        public string tag { get; set; }
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            this.live = live;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (live) Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        /// <summary>
        /// An undefined tag finds nothing and gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in Engine.objects)
                if (go.tag == tag && !go.destroyed && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Next();
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
        public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Stepped once a frame by Engine; WaitForSeconds counts scaled time.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
        internal bool done;

        internal void Next()
        {
            done = !routine.MoveNext();
            wait = !done && routine.Current is WaitForSeconds w ? w.seconds : 0f;
        }
    }
}
