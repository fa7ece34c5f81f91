// Stand-in for UnityEngine's Object, GameObject, Component and Behaviour: names, null-on-destroy,
// Destroy/Instantiate/DontDestroyOnLoad/FindObjectsOfType, components, activation and tags.
// The lifecycle work (messages, copying, scenes) lives in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Destroyed objects compare equal to null and convert to false, and hierarchy, lookup,
    /// activation and tags keep their state in these fields while lifecycle work such as
    /// destroying, cloning and enabling is handed to Engine.
    /// </summary>
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool destroyQueued;
        [NonSerialized] internal int instanceId = ++lastId;
        [NonSerialized] static int lastId;
        [NonSerialized] string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceId = ++lastId;
            copy.destroyed = false;
            copy.destroyQueued = false;
            return copy;
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }

        public override int GetHashCode() { return instanceId; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.QueueDestroy(obj, t); }

        public static Object Instantiate(Object original) { return Engine.Clone(original, false, default, default); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        { return Engine.Clone(original, true, position, rotation); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        { return (T)Instantiate((Object)original, position, rotation); }

        /// <summary>
        /// Any object in a hierarchy marks its whole root as kept here, while Unity accepts only
        /// root GameObjects or components on them and warns about any other object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = Engine.FindLiveObjects(type);
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return Engine.FindLiveObjects(typeof(T)).Cast<T>().ToArray(); }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal Transform tf;
        [NonSerialized] internal bool selfActive = true;
        [NonSerialized] internal bool kept;
        [NonSerialized] internal bool isPrefab;
        [NonSerialized] internal bool createdWhileBuilding;
        [NonSerialized] string tagName = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isPrefab = Engine.prefabDepth > 0;
            createdWhileBuilding = Engine.building;
            tf = new Transform();
            tf.go = this;
            this.components.Add(tf);
            Engine.Register(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return tf; } }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get { return tagName; } set { tagName = value; } }

        public int layer { get; set; }

        public bool activeSelf { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get { return selfActive && (tf.parent == null || tf.parent.gameObject.activeInHierarchy); }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value) { Engine.SetActive(this, value); }

        public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }

        internal Component[] GetComponents(Type type)
        {
            return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
        }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform child in tf.children.ToList())
                foreach (GameObject g in child.gameObject.SelfAndDescendants(includeInactive)) yield return g;
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            foreach (GameObject g in SelfAndDescendants(includeInactive))
            {
                Component c = g.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents(typeof(T))).Cast<T>().ToArray();
        }

        public Component GetComponentInParent(Type type, bool includeInactive = false)
        {
            for (Transform t = tf; t != null; t = t.parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInParent<T>(bool includeInactive = false) { return (T)(object)GetComponentInParent(typeof(T), includeInactive); }

        /// <summary>
        /// The whole string is compared with each name literally, so a path such as "Parent/Child"
        /// finds nothing unless an object's own name contains it, while Unity walks such a name as
        /// a hierarchy path.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.SceneObjects())
                if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, and an empty array in FindGameObjectsWithTag,
        /// while Unity throws in both cases.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.SceneObjects())
                if (g.tagName == tag && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.SceneObjects().Where(g => g.tagName == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool enableCalled;
        [NonSerialized] internal bool started;
        [NonSerialized] internal bool deferredAwake;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go == null ? null : go.tf; } }

        public override string name
        {
            get { return go == null ? base.name : go.name; }
            set { if (go == null) base.name = value; else go.name = value; }
        }

        public string tag { get { return go.tag; } set { go.tag = value; } }

        public Component GetComponent(Type type) { return go.GetComponent(type); }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public Component GetComponent(string type) { return go.GetComponent(type); }

        public Component GetComponentInChildren(Type type, bool includeInactive = false) { return go.GetComponentInChildren(type, includeInactive); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>(bool includeInactive = false) { return go.GetComponentInParent<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }

        internal void SetEnabledSilently(bool value) { isEnabled = value; }

        public bool isActiveAndEnabled { get { return isEnabled && go != null && go.activeInHierarchy && enableCalled; } }
    }
}
