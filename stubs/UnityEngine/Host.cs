// Stand-in for the Unity engine, which is not rebuilt. UnityHost is the stand-in's own entry, not a
// Unity API: it plays the engine's part, one frame per call, so that a driver (the example, a test)
// can build a scene from the game's components, set their fields and run it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class UnityHost
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroys = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Scene? pendingScene;
        static bool inFrame;

        /// <summary>Runs one frame of the given delta time (seconds, before Time.timeScale).</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            inFrame = true;
            Time.Advance(deltaTime);
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.awoken) Wake(mb);
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.started && !mb.destroyed && mb.enabled)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
                }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
            foreach (var inv in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner) Call(inv.owner, inv.method);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.resumeAt <= Time.time && c.frame < Time.frameCount && (c.waitFor == null || c.waitFor.done)) Step(c);
                if (c.done) coroutines.Remove(c);
            }
            Physics2D.Contacts();
            EndOfFrame();
            Input.EndFrame();
            inFrame = false;
        }

        /// <summary>Runs frames of deltaTime until the given seconds have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
        }

        /// <summary>Destroys every object and clears time, input, invokes and coroutines.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Kill(go);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            pendingScene = null;
            SceneManager.active = default;
            Time.Clear();
            Input.Clear();
            Application.logMessageReceived = null;
            Physics2D.Clear();
        }

        public static void SetKey(KeyCode key, bool held) => Input.Set(key, held);
        public static void SetMouseButton(int button, bool held) => Input.SetButton(button, held);
        public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;

        /// <summary>Makes an object a prefab: it takes no part in the scene, its clones do.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        internal static void Register(GameObject go) => objects.Add(go);
        internal static List<GameObject> SceneObjects() => objects.Where(g => !g.destroyed && !g.transform.root.gameObject.prefab).ToList();

        static List<MonoBehaviour> Behaviours() =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(m => !m.destroyed).ToList();

        internal static void Added(Component c)
        {
            // A component added outside a Frame gets Awake and OnEnable only at the next Frame,
            // where Unity calls them inside AddComponent on an active object.
            if (inFrame && c is MonoBehaviour mb && c.gameObject.activeInHierarchy && !c.transform.root.gameObject.prefab) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled) Call(mb, "OnEnable");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Sends a script message; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static object Call(Component target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return null;
        }

        internal static void Send(GameObject go, string name, object arg)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && mb.enabled) Call(mb, name, arg);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Time.time + time));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => ReferenceEquals(c.owner, owner) && which(c)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static void Step(Coroutine c)
        {
            c.frame = Time.frameCount;
            c.waitFor = null;
            while (c.stack.Count > 0)
            {
                IEnumerator e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); break; }
                if (!more) { c.stack.Pop(); continue; }
                switch (e.Current)
                {
                    case IEnumerator inner: c.stack.Push(inner); continue;
                    case WaitForSeconds w: c.resumeAt = Time.time + w.seconds; return;
                    case Coroutine other: c.waitFor = other; return;
                    // Any other yielded value, null included, waits for a later frame, so a yield
                    // that Unity resumes later in the same frame, such as WaitForEndOfFrame, waits
                    // a whole frame here.
                    default: c.resumeAt = Time.time; return;
                }
            }
            c.done = true;
        }

        internal static void ScheduleDestroy(Object target) => destroys.Add(target);

        static void EndOfFrame()
        {
            foreach (Object d in destroys.ToList())
            {
                destroys.Remove(d);
                if (d is GameObject go) Kill(go);
                else if (d is Component c && !(c is Transform) && !c.destroyed)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
            if (pendingScene is Scene next)
            {
                pendingScene = null;
                foreach (GameObject go in SceneObjects())
                    if (go.transform.parent == null && !go.keptOnLoad) Kill(go);
                SceneManager.active = next;
            }
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform) Kill(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static void LoadScene(Scene scene) => pendingScene = scene;

        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>()) Relink(c, map);
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (MonoBehaviour mb in map.Values.OfType<MonoBehaviour>()) Added(mb);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeFlag = source.activeFlag };
            map[source] = go;
            go.components.Clear();
            foreach (Component c in source.components.Where(c => !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObjectRef = go;
                go.components.Add(copy);
                map[c] = copy;
                CopyFields(c, copy);
                if (c is Transform t) go.transformRef = (Transform)copy;
            }
            foreach (Transform child in source.transform)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.Name != "children" && f.Name != "parentValue" && f.Name != "awoken" && f.Name != "started") yield return f;
        }

        /// <summary>
        /// Copies every instance field, public or private, serialized or not, where Unity's
        /// Instantiate copies only serialized fields and leaves the rest at the values a new
        /// instance gets.
        /// </summary>
        static void CopyFields(Component from, Component to)
        {
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, f.GetValue(from));
        }

        static void Relink(Component c, Dictionary<object, object> map)
        {
            // Only UnityEngine.Object references into the cloned tree, arrays and generic lists
            // are remapped or copied; any other reference field, such as an instance of a
            // serializable class, stays shared with the original, where Unity's Instantiate gives
            // the clone its own copy.
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                object v = f.GetValue(c);
                if (v is Object o && map.TryGetValue(o, out object mapped)) f.SetValue(c, mapped);
                else if (v is Array a && !(v is string))
                {
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy.GetValue(i) is object e && map.TryGetValue(e, out object m)) copy.SetValue(m, i);
                    f.SetValue(c, copy);
                }
                else if (v is IList list && v.GetType().IsGenericType)
                {
                    var copy = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in list) copy.Add(e != null && map.TryGetValue(e, out object m) ? m : e);
                    f.SetValue(c, copy);
                }
            }
        }
    }
}
