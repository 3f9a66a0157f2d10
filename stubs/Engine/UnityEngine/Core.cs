// Stand-in for the Unity engine (Unity 4 API): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game's scripts call. The frame loop that
// drives them is EngineLoop (Loop.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// An Object counts as null once its destroyed flag is set, and every lifecycle change
    /// (activation, enabling, destruction, cloning, coroutines, Invoke) is handed to EngineLoop;
    /// unlike in Unity, objects marked scene or copied make missing components and children when
    /// they are asked for them.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;
        internal string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && IsNull(this)); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { EngineLoop.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { EngineLoop.Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }
        public static Object Instantiate(Object original) { return EngineLoop.Clone(original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = EngineLoop.Clone(original);
            Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)EngineLoop.Clone(original); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool kept;
        /// <summary>The object that a root part stands beside (SceneStart), kept across levels as that one is.</summary>
        internal GameObject beside;
        /// <summary>Built by the stand-in as a scene or prefab holds it: GetComponent adds what such an object carried.</summary>
        internal bool scene;
        /// <summary>A copy that Instantiate made of such an object.</summary>
        internal bool copied;
        /// <summary>How many placeholder parts a copy of such an object answers GetComponentsInChildren with (SceneStart).</summary>
        internal int slots = EngineLoop.ArrayPlaceholders;

        public GameObject(string name, params Type[] components)
        {
            objectName = name;
            Transform t = new Transform();
            t.gameObject = this;
            this.components.Add(t);
            EngineLoop.Register(this);
            foreach (Type c in components) AddComponent(c);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value) { EngineLoop.SetActive(this, value); }

        public Component AddComponent(Type type) { return EngineLoop.AddComponent(this, type); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        /// <summary>
        /// Unlike Unity, whose GetComponent gives null when the object holds no such component, an
        /// object marked scene gets the missing component added here by EngineLoop.Carry, with its
        /// fields filled and awoken when active. So on such objects the lookup does not give null
        /// for a concrete component type.
        /// </summary>
        public Component GetComponent(Type type) { return Held(type) ?? EngineLoop.Carry(this, type); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        internal Component Held(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        /// <summary>
        /// As Unity's: the object called on is always searched, a child only when it is active in the hierarchy. A copy
        /// of a scene's part that holds nothing answers with placeholder children carrying the part, as its template held them.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (copied && scene && transform.childCount == 0) EngineLoop.Slots(this, typeof(T));
            return transform.Descendants().Where(t => includeInactive || t == transform || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!EngineLoop.SendMessage(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            // This stub matches the name only against each active object's whole name, taking the
            // first in creation order. Unity also treats a name containing '/' as a path to walk
            // down the hierarchy; here such a path finds nothing unless an object's own name
            // contains the slash.
            return EngineLoop.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner?.transform; } }
        public override string name { get { return owner != null ? owner.name : objectName; } set { if (owner != null) owner.name = value; else objectName = value; } }
        public Renderer renderer { get { return owner?.renderer; } }
        public AudioSource audio { get { return owner?.audio; } }
        public Collider collider { get { return owner?.collider; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        /// <summary>A placeholder child, added as a scene holds it.</summary>
        internal GameObject Child(string name)
        {
            GameObject go = new GameObject(name) { scene = true };
            go.transform.parent = transform;
            return go;
        }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set { EngineLoop.SetEnabled(this, value); }
        }
    }

    public class YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            return EngineLoop.StartCoroutine(this, (IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in routines.Where(c => c.methodName == methodName).ToList())
            {
                c.done = true;
                routines.Remove(c);
            }
        }
        public void StopAllCoroutines() { foreach (Coroutine c in routines) c.done = true; routines.Clear(); }

        public void Invoke(string methodName, float time) { EngineLoop.Invoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        /// <summary>An object built as a scene holds it answers a fixed index past its children with placeholder children, added then.</summary>
        public Transform GetChild(int index)
        {
            while (gameObject.scene && index >= children.Count) Child(name + children.Count);
            return children[index];
        }
        public Transform FindChild(string name) { return Find(name); }
        /// <summary>A copy of a scene's part answers a name it lacks with a placeholder child of that name, added then, as its template held it.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform found = t?.children.FirstOrDefault(c => c.name == part);
                if (found == null && t != null && gameObject.copied) found = t.Child(part).transform;
                t = found;
            }
            return t;
        }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        internal IEnumerable<Transform> Descendants()
        {
            yield return this;
            foreach (Transform c in children.ToList())
                foreach (Transform d in c.Descendants()) yield return d;
        }

        public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
    }
}
