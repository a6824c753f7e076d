// Not a Unity class: the stand-in's player loop. It holds the live objects, sends Unity's messages
// by reflection, steps frames of 1/60 s with coroutines and trigger overlaps, and loads the scenes
// that the host registers, at the end of the frame they are asked in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FRAME = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int building, loadedLevel;
        internal static string loadedLevelName;
        static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static (string name, bool additive)? pending;

        public static void AddScene(string name, int index, Action build) { scenes[name] = (index, build); }

        // As at a launch: every object goes, time runs again, and the scene is loaded at once.
        public static void Boot(string scene)
        {
            objects.ToList().ForEach(DestroyTree);
            Purge();
            overlaps.Clear();
            Time.timeScale = 1f;
            pending = (scene, false);
            Load();
        }

        internal static void RequestLoad(string name, bool additive) { pending = (name, additive); }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FRAME); i++) Step();
        }

        public static void Step()
        {
            foreach (var c in LiveComponents().ToList())
                if (!c.started && Enabled(c)) { c.started = true; Send(c, "Start"); }
            foreach (var c in LiveComponents().ToList())
                if (c.started && Enabled(c)) Send(c, "Update");
            // Trigger messages come here, after every Update; Unity delivers them in its physics
            // step, before Update.
            Triggers();
            foreach (var r in coroutines.ToList())
                if (!r.done && !r.owner.destroyed && r.owner.gameObject.activeInHierarchy && (r.wait -= Time.deltaTime) <= 0f) r.Next();
            foreach (var c in LiveComponents().ToList())
                if (c.started && Enabled(c)) Send(c, "LateUpdate");
            Purge();
            if (pending != null) Load();
        }

        public static IEnumerable<Component> LiveComponents()
        {
            return objects.Where(go => !go.destroyed && go.activeInHierarchy).SelectMany(go => go.components).Where(c => !c.destroyed);
        }

        public static void SendMessage(string name, object arg)
        {
            foreach (var c in LiveComponents().ToList()) Send(c, name, arg);
        }

        // A serialized field by name, as the editor and the asset loader set them: public or private, on the type or a base.
        public static FieldInfo Field(Type type, string name)
        {
            FieldInfo f = null;
            for (var t = type; f == null && t != null; t = t.BaseType)
                f = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return f;
        }

        static bool Enabled(Component c) { return !(c is Behaviour b) || b.enabled; }

        static void Send(Component c, string name, params object[] args)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!methods.TryGetValue((c.GetType(), name), out var m))
            {
                for (var t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(c.GetType(), name)] = m;
            }
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static void Awake(Component c)
        {
            if (building > 0 || !c.gameObject.live || c.awoken || c.destroyed || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            Send(c, "Awake");
        }

        internal static void AwakeObject(GameObject go)
        {
            for (int i = 0; i < go.components.Count; i++) Awake(go.components[i]);
        }

        internal static void AwakeTree(GameObject go)
        {
            AwakeObject(go);
            foreach (var child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static void DestroyTree(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            foreach (var child in go.transform.children) DestroyTree(child.gameObject);
        }

        internal static GameObject Clone(GameObject source)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            foreach (var c in source.components.Where(c => !c.destroyed))
            {
                if (c is Transform t)
                {
                    go.transform.position = t.position;
                    go.transform.localScale = t.localScale;
                    go.transform.rotation = t.rotation;
                    continue;
                }
                var copy = go.AddComponent(c.GetType());
                // Every field, serialized or not, is copied as is, so references into the source
                // tree still point there; Unity's Instantiate copies only serialized fields and
                // remaps references within the clone.
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        f.SetValue(copy, f.GetValue(c));
            }
            foreach (Transform child in source.transform) Clone(child.gameObject).transform.SetParent(go.transform);
            return go;
        }

        static void Load()
        {
            var (name, additive) = pending.Value;
            pending = null;
            if (!additive)
                foreach (var go in objects.Where(go => go.transform.parent == null && !go.kept).ToList()) DestroyTree(go);
            Purge();
            (loadedLevel, loadedLevelName) = (scenes[name].index, name);
            int first = objects.Count;
            building++;
            scenes[name].build();
            building--;
            objects.Skip(first).ToList().ForEach(AwakeObject);
            SendMessage("OnLevelWasLoaded", loadedLevel);
        }

        static void Purge()
        {
            objects.RemoveAll(go => go.destroyed);
            foreach (var go in objects)
            {
                go.components.RemoveAll(c => c.destroyed);
                go.transform.children.RemoveAll(t => t.destroyed);
            }
            coroutines.RemoveAll(r => r.done || r.owner.destroyed);
        }

        // OnTriggerEnter goes to both objects when a collider with a Rigidbody starts to overlap another.
        static void Triggers()
        {
            var colliders = LiveComponents().OfType<BoxCollider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            // Only BoxColliders take part and isTrigger is never checked; Unity sends
            // OnTriggerEnter only when one of the two colliders is a trigger.
            foreach (var a in colliders.Where(a => a.GetComponent<Rigidbody>() != null))
                foreach (var b in colliders)
                    if (b.gameObject != a.gameObject && a.Overlaps(b) && now.Add((a, b)) && !overlaps.Contains((a, b)))
                    {
                        a.gameObject.components.ToList().ForEach(c => Send(c, "OnTriggerEnter", b));
                        b.gameObject.components.ToList().ForEach(c => Send(c, "OnTriggerEnter", a));
                    }
            overlaps = now;
        }
    }
}
