// Stand-in for the Unity engine's player loop: the objects of the running levels, Awake/OnEnable/
// Start/Update/LateUpdate/OnGUI/OnDisable/OnDestroy, coroutines, Invoke, SendMessage, Destroy,
// Instantiate and level loading. The host program and the tests step it with a delta time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal bool done;
        internal string methodName;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone = true;
    }

    public static class Time
    {
        public static float time, deltaTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    /// <summary>The frame loop: the host and the tests call Step, Run and LoadLevel.</summary>
    public static class EngineLoop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static bool creatingAsset;

        /// <summary>Exceptions logged with Debug.LogException, kept here: those the scripts' messages throw, logged as Unity does, and those a script logs itself.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        sealed class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float at, repeat;
        }

        internal static void Register(GameObject go)
        {
            if (!creatingAsset) objects.Add(go);
        }

        public static IEnumerable<GameObject> AllObjects() { return objects.Where(o => !o.destroyed).ToList(); }

        /// <summary>The root objects of the loaded levels and the kept objects, in creation order.</summary>
        public static IEnumerable<GameObject> Roots() { return AllObjects().Where(o => o.transform.parent == null); }

        internal static bool IsAsset(GameObject go) { return !objects.Contains(go.transform.root.gameObject); }

        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type cached)) return cached;
            Type found = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
                found = all.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
                if (found != null) break;
            }
            return types[name] = found;
        }

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
                if (m != null) return m;
            }
            return null;
        }

        static void Call(Component c, string message, object arg = null, bool withArg = false)
        {
            MethodInfo m = FindMethod(c.GetType(), message, withArg ? 1 : 0);
            if (m == null && withArg) m = FindMethod(c.GetType(), message, 0);
            if (m == null) return;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, message);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.owner != null && !mb.owner.destroyed; }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabledFlag && Live(mb) && mb.owner.activeInHierarchy) Call(mb, "OnEnable");
        }

        /// <summary>Adds the component; one of the game's own, with a depth given, gets its fields filled before it wakes.</summary>
        internal static Component AddComponent(GameObject go, Type type, int fill = -1)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            if (fill >= 0 && type.Assembly != typeof(GameObject).Assembly) FillFields(c, go.transform, fill);
            if (c is MonoBehaviour mb && !IsAsset(go) && go.activeInHierarchy) Activate(mb);
            return c;
        }

        /// <summary>What GetComponent finds on an object built as a scene holds it that lacks it: the component, added then.</summary>
        internal static Component Carry(GameObject go, Type type)
        {
            if (!go.scene || go.destroyed || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
            return AddComponent(go, type, 1);
        }

        /// <summary>The parts of a kind that a copy of a scene's template held: placeholder children carrying it, enough for the fixed indices the screens use.</summary>
        internal static void Slots(GameObject go, Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return;
            for (int i = 0; i < go.slots; i++) AddComponent(go.transform.Child(type.Name + i), type, 1);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelfFlag == value) return;
            List<GameObject> tree = go.transform.Descendants().Select(t => t.gameObject).ToList();
            Dictionary<GameObject, bool> before = tree.ToDictionary(g => g, g => g.activeInHierarchy);
            go.activeSelfFlag = value;
            if (IsAsset(go)) return;
            foreach (GameObject g in tree)
            {
                if (before[g] == g.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (value) Activate(mb);
                    else
                    {
                        if (mb.enabledFlag && mb.awoken) Call(mb, "OnDisable");
                        mb.StopAllCoroutines();
                    }
                }
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledFlag == value) return;
            b.enabledFlag = value;
            if (!(b is MonoBehaviour mb) || b.owner == null || IsAsset(b.owner) || !b.owner.activeInHierarchy) return;
            if (value) Activate(mb);
            else if (mb.awoken) Call(mb, "OnDisable");
        }

        internal static bool SendMessage(GameObject go, string method, object value)
        {
            bool received = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = FindMethod(mb.GetType(), method, value == null ? 0 : 1) ?? FindMethod(mb.GetType(), method, value == null ? 1 : 0);
                if (m == null) continue;
                received = true;
                Call(mb, method, value, m.GetParameters().Length == 1);
            }
            return received;
        }

        // ---- coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { methodName = name };
            if (routine == null) { c.done = true; return c; }
            if (mb.owner != null && !mb.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                c.done = true;
                return c;
            }
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) mb.routines.Add(c);
            return c;
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            switch (c.wait)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _: return !endOfFrame && Time.time >= c.resumeAt;
                case Coroutine other: return !endOfFrame && other.done;
                case WWW w: return !endOfFrame && w.isDone;
                case AsyncOperation op: return !endOfFrame && op.isDone;
                default: return !endOfFrame;
            }
        }

        static void Advance(Coroutine c)
        {
            c.wait = null;
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; return; }
                IEnumerator e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    c.done = true;
                    return;
                }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (GameObject go in AllObjects())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    foreach (Coroutine c in mb.routines.ToList())
                    {
                        if (!c.done && Live(mb) && Ready(c, endOfFrame)) Advance(c);
                        if (c.done) mb.routines.Remove(c);
                    }
        }

        internal static void Invoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = mb, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));
        }

        static void StepInvokes()
        {
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                if (!Live(i.target)) { invokes.Remove(i); continue; }
                Call(i.target, i.method);
            }
        }

        // ---- the frame

        static List<MonoBehaviour> Running()
        {
            return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(mb => mb.enabledFlag && !mb.destroyed).ToList();
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Running())
                if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in Running())
                if (mb.started && Live(mb) && mb.enabledFlag && mb.owner.activeInHierarchy) Call(mb, "Update");
            StepCoroutines(false);
            StepInvokes();
            iTween.StepAll(Time.deltaTime);
            foreach (MonoBehaviour mb in Running()) if (mb.started && Live(mb)) Call(mb, "LateUpdate");
            GUI.drawn.Clear();
            foreach (MonoBehaviour mb in Running()) if (Live(mb)) Call(mb, "OnGUI");
            StepCoroutines(true);
            foreach (KeyValuePair<Object, float> d in timedDestroys.Where(d => d.Value <= Time.time).ToList())
            {
                timedDestroys.Remove(d);
                pendingDestroys.Add(d.Key);
            }
            FlushDestroys();
            Input.EndFrame();
        }

        /// <summary>Runs frames of dt seconds until the given time has passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0f; t < seconds - 1e-4f; t += dt) Step(dt);
        }

        // ---- destruction

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            if (t > 0f) timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            else if (!pendingDestroys.Contains(obj)) pendingDestroys.Add(obj);
        }

        static void FlushDestroys()
        {
            while (pendingDestroys.Count > 0)
            {
                Object o = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.Descendants().Reverse())
                {
                    GameObject g = t.gameObject;
                    bool active = g.activeInHierarchy;
                    foreach (Component c in g.components.ToList()) EndComponent(c, active);
                }
                foreach (Transform t in go.transform.Descendants().ToList())
                {
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                EndComponent(c, c.owner != null && c.owner.activeInHierarchy);
                c.owner?.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void EndComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (active && mb.enabledFlag && mb.awoken) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
                CancelInvoke(mb, null);
                iTween.StopAll(mb.owner);
            }
            c.destroyed = true;
        }

        // ---- Instantiate

        internal static Object Clone(Object original)
        {
            if (original is Component comp)
            {
                GameObject copy = (GameObject)Clone(comp.gameObject);
                return copy.components[comp.gameObject.components.IndexOf(comp)];
            }
            if (!(original is GameObject src)) return original;
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<GameObject> made = new List<GameObject>();
            foreach (Transform t in src.transform.Descendants())
            {
                GameObject g = new GameObject(t == src.transform ? src.name + "(Clone)" : t.name);
                g.activeSelfFlag = t.gameObject.activeSelfFlag;
                g.scene = t.gameObject.scene;
                g.slots = t.gameObject.slots;
                map[t.gameObject] = g;
                map[t] = g.transform;
                if (t != src.transform) g.transform.parent = (Transform)map[t.parent];
                g.transform.localPosition = t.localPosition;
                g.transform.localRotation = t.localRotation;
                g.transform.localScale = t.localScale;
                foreach (Component c in t.gameObject.components.Skip(1))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.owner = g;
                    g.components.Add(n);
                    map[c] = n;
                }
                made.Add(g);
            }
            foreach (KeyValuePair<object, object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (src.transform.parent != null && !IsAsset(src)) made[0].transform.parent = src.transform.parent;
            made[0].transform.localPosition = src.transform.localPosition;
            made[0].copied = src.scene;
            foreach (GameObject g in made)
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Activate(mb);
            return made[0];
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array a && !(value is string))
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object o in list) copy.Add(Remap(o, map));
                return copy;
            }
            return value;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Behaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly;
                    if (serialized) f.SetValue(to, Remap(f.GetValue(from), map));
                }
            if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
        }

        // ---- levels

        public static string loadedLevel = string.Empty;

        /// <summary>
        /// Ends the objects of the level (not the kept ones) and loads the level named: a root object
        /// named after it, carrying the screen component of that name (or of that name with "Script" added,
        /// or put for its "Screen") when one exists, its fields filled as FillFields fills them.
        /// </summary>
        public static GameObject LoadLevel(string name)
        {
            foreach (GameObject root in Roots().Where(r => !(r.beside ?? r).kept).ToList()) DestroyNow(root);
            pendingDestroys.RemoveAll(o => o.destroyed);
            loadedLevel = name;
            return Spawn(name, FindType(name) ?? FindType(name + "Script") ?? (name.EndsWith("Screen") ? FindType(name.Substring(0, name.Length - 6) + "Script") : null));
        }

        /// <summary>
        /// An object built as a scene holds it: named, carrying the component (when given), whose unset
        /// public fields get their child objects before it wakes, and the scripts SceneStart says it holds.
        /// </summary>
        public static GameObject Spawn(string name, Type component)
        {
            GameObject go = new GameObject(name) { scene = true };
            go.activeSelfFlag = false;
            if (component != null && typeof(MonoBehaviour).IsAssignableFrom(component)) FillFields(AddComponent(go, component), go.transform);
            foreach (Type held in component == null ? Type.EmptyTypes : SceneStart.Held(component))
            {
                // The object a held script sits on carries that script alone: GetComponent finds only what it holds.
                GameObject holder = go.transform.Child(held.Name + "Holder").transform.Child(held.Name);
                holder.scene = false;
                AddComponent(holder, held);
            }
            SetActive(go, true);
            return go;
        }

        public static T Spawn<T>() where T : Component { return Spawn(typeof(T).Name, typeof(T)).GetComponent<T>(); }

        /// <summary>How many placeholder children an unset array field gets: enough for the fixed indices the screens use.</summary>
        public const int ArrayPlaceholders = 8;

        /// <summary>
        /// Gives each unset public field that holds one GameObject or component a child object named after the
        /// field, and each unset array of them placeholder children; an unset list of them gets a list, holding
        /// placeholders for the engine's parts (sprites, objects) and empty for the game's own scripts, which
        /// gather those at run time; an unset list of strings or numbers is empty, as Unity's serializer leaves it. An unset Material or Texture field gets a blank placeholder. The game's own
        /// parts get their fields filled the same way; a part's field of a type that an object above it carries
        /// holds that one; a part starts as SceneStart lists it (hidden, a label's text, a count of slots, beside) and one for a field
        /// named popup... starts hidden, as a scene holds its popups; a toggle group
        /// holding no toggles holds placeholder toggles as its children (tk2d.cs), not wired to any method. A field of one of
        /// the game's scripts that the part also holds a prefab of (an XPrefab field of that type) stays empty: the part
        /// makes its own from the prefab (a tutorial's lock, a chosen item). A GameObject field named XPrefab holds the prefab of the script named X (or XScript), a
        /// component field so named a prefab of its own holding that component (not in the level, filled in full).
        /// </summary>
        public static void FillFields(Component screen, Transform parent) { FillFields(screen, parent, 0); }

        static void FillFields(Component screen, Transform parent, int depth)
        {
            for (Type t = screen.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    bool list = f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>);
                    Type ft = f.FieldType.IsArray ? f.FieldType.GetElementType() : list ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
                    bool one = ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract);
                    object value = f.GetValue(screen);
                    string start = SceneStart.Of(t, f.Name);
                    if (value is IList || (value as Object) != null || MadeFromPrefab(screen, f)) continue;
                    if (f.FieldType == typeof(Material)) f.SetValue(screen, new Material((Shader)null) { objectName = f.Name });
                    else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(screen, new Texture2D(1, 1) { objectName = f.Name });
                    else if (!one) { if (list && (ft.IsPrimitive || ft == typeof(string))) f.SetValue(screen, Activator.CreateInstance(f.FieldType)); }
                    else if (list)
                    {
                        IList parts = (IList)Activator.CreateInstance(f.FieldType);
                        for (int i = 0; i < SceneStart.Slots(start) && ft.Assembly == typeof(GameObject).Assembly; i++) parts.Add(Part(f.Name + i, ft, parent, depth, start));
                        f.SetValue(screen, parts);
                    }
                    else if (!f.FieldType.IsArray) f.SetValue(screen, Part(f.Name, ft, parent, depth, start));
                    else
                    {
                        Array parts = Array.CreateInstance(ft, SceneStart.Slots(start));
                        for (int i = 0; i < parts.Length; i++) parts.SetValue(Part(f.Name + i, ft, parent, depth, start), i);
                        f.SetValue(screen, parts);
                    }
                }
        }

        static bool MadeFromPrefab(Component c, FieldInfo f)
        {
            return f.FieldType.Assembly != typeof(GameObject).Assembly && !f.Name.EndsWith("Prefab")
                && c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Any(p => p.Name.EndsWith("Prefab") && p.FieldType == f.FieldType);
        }

        static object Part(string name, Type type, Transform parent, int depth, string start)
        {
            if (name.EndsWith("Prefab") && name.Length > 6 && type != typeof(GameObject) && type != typeof(Transform) && !creatingAsset)
                return Resources.Prefab(type.Name, type).GetComponent(type);
            if (type == typeof(GameObject) && name.EndsWith("Prefab") && name.Length > 6)
            {
                string script = char.ToUpperInvariant(name[0]) + name.Substring(1, name.Length - 7);
                if (FindType(script) != null || FindType(script + "Script") != null)
                    return Resources.Load(FindType(script) != null ? script : script + "Script");
            }
            for (Transform above = parent; above != null && type != typeof(GameObject) && type != typeof(Transform); above = above.parent)
                if (above.gameObject.Held(type) != null) return above.gameObject.Held(type);
            GameObject child = SceneStart.Beside(start) ? new GameObject(name) { scene = true, beside = parent.root.gameObject } : parent.Child(name);
            child.activeSelfFlag = !name.StartsWith("popup", StringComparison.OrdinalIgnoreCase) && !SceneStart.Hidden(start);
            child.slots = SceneStart.Slots(start);
            if (type == typeof(GameObject)) return child;
            if (type == typeof(Transform)) return child.transform;
            Component part = AddComponent(child, type, depth < 2 ? depth + 1 : -1);
            if (SceneStart.Text(start) != null) ((tk2dTextMesh)part).text = SceneStart.Text(start);
            return part;
        }

        /// <summary>Ends every object, kept ones too, and resets time, input and stored values (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots().ToList()) DestroyNow(root);
            objects.Clear();
            pendingDestroys.Clear();
            timedDestroys.Clear();
            invokes.Clear();
            Errors.Clear();
            lock (Debug.lines) Debug.lines.Clear();
            GUI.drawn.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = Time.deltaTime = 0f;
            Time.timeScale = 1f;
            loadedLevel = string.Empty;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
