// Stand-in for what the Unity player does around the scripts: the frame loop (Start, Update,
// coroutines, Invoke, LateUpdate, end of frame, destroys, time), message calls, activation,
// scene loading, prefabs, Instantiate's copy and the filling of fields a designer would wire.
// Engine is the one API that Unity doesn't have: the host drives the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
        public static float frameStep = 0.05f;
        public static int frameCount;
        public static bool quitRequested;

        internal static int prefabDepth;
        internal static bool building;
        internal static string sceneName = "";
        internal static string pendingScene;
        static bool inFrame;
        static List<Component> buildList = new List<Component>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> live = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> assetCache = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        static int yieldStamp;
        const float Eps = 1e-4f;

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public int frame;
        }

        // ---------------- the host's API ----------------

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>
        /// The key takes effect when the next frame starts, not at once.
        /// </summary>
        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

        public static GameObject FindAny(string name)
        {
            return FindAll(name).FirstOrDefault();
        }

        // every scene object of that name, inactive ones included, in creation order
        public static List<GameObject> FindAll(string name)
        {
            return SceneObjects().Where(g => g.name == name).ToList();
        }

        public static void Reset(int seed = 0)
        {
            foreach (GameObject g in objects.Concat(prefabCache.Values).ToList()) MarkDestroyed(g);
            objects.Clear();
            live.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            buildList = new List<Component>();
            prefabCache.Clear();
            assetCache.Clear();
            pendingScene = null;
            building = false;
            prefabDepth = 0;
            inFrame = false;
            sceneName = "";
            quitRequested = false;
            frameCount = 0;
            Time.time = 0f;
            Time.timeScale = 1f;
            Time.deltaTime = frameStep;
            Input.ResetState();
            Random.InitState(seed);
            Debug.logger.logEnabled = true;
            EventSystems.EventSystem.currentSystem = null;
        }

        static void MarkDestroyed(GameObject g)
        {
            foreach (GameObject d in g.SelfAndDescendants(true).ToList())
            {
                foreach (Component c in d.components) c.destroyed = true;
                d.destroyed = true;
            }
        }

        // ---------------- the frame ----------------

        static void Frame()
        {
            inFrame = true;
            try
            {
                RunDestroys(); // what the host's clicks destroyed between frames is gone, as at the end of Unity's frame
                if (pendingScene != null) LoadPendingScene();
                Input.NextFrame();
                RunStarts();
                // FixedUpdate runs exactly once per frame here, just before Update, whereas Unity
                // calls it zero or more times a frame on its fixed timestep.
                foreach (Component c in live.ToList())
                    if (c.started && Runs(c)) CallMessage(c, "FixedUpdate");
                foreach (Component c in live.ToList())
                    if (c.started && Runs(c)) CallMessage(c, "Update");
                int stamp = ++yieldStamp;
                foreach (Coroutine co in coroutines.ToList())
                {
                    if (co.done || co.stamp >= stamp || co.yieldFrame >= frameCount) continue;
                    if (co.kind == 0 || (co.kind == 1 && Time.time + Eps >= co.resumeTime)) Step(co);
                }
                RunInvokes();
                foreach (Component c in live.ToList())
                    if (c.started && Runs(c)) CallMessage(c, "LateUpdate");
                stamp = ++yieldStamp;
                foreach (Coroutine co in coroutines.ToList())
                    if (!co.done && co.kind == 2 && co.stamp < stamp) Step(co);
                RunDestroys();
                if (pendingScene != null) LoadPendingScene();
            }
            finally { inFrame = false; }
            // Each frame moves Time.time on by the fixed frameStep scaled by timeScale (0.05 s by
            // default, so 20 frames make one second); Unity measures the real time the frame took
            // instead.
            Time.deltaTime = frameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            frameCount++;
        }

        static bool Runs(Component c)
        {
            return !c.destroyed && c is MonoBehaviour b && b.enabled && c.enableCalled && c.go.activeInHierarchy;
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 20; pass++)
            {
                bool any = false;
                foreach (Component c in live.ToList())
                {
                    if (c.started || !c.awoken || !Runs(c)) continue;
                    c.started = true;
                    any = true;
                    CallMessage(c, "Start");
                }
                if (!any) return;
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToList())
            {
                if (!invokes.Contains(e)) continue;
                if (e.owner.destroyed) { invokes.Remove(e); continue; }
                if (e.frame >= frameCount || Time.time + Eps < e.due) continue;
                invokes.Remove(e);
                MethodInfo m = FindMethod(e.owner.GetType(), e.method);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called."); continue; }
                Call(m, e.owner, null);
            }
        }

        static void RunDestroys()
        {
            foreach (var entry in destroyQueue.ToList())
            {
                if (entry.Value > Time.time + Eps) continue;
                destroyQueue.Remove(entry);
                DestroyNow(entry.Key, true);
            }
        }

        // ---------------- messages ----------------

        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (methodCache.TryGetValue((t, name), out MethodInfo found)) return found;
            for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
            {
                MethodInfo[] ms = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    .OrderBy(m => m.GetParameters().Length).ToArray();
                if (ms.Length > 0) { found = ms[0]; break; }
            }
            methodCache[(t, name)] = found;
            return found;
        }

        internal static void CallMessage(Component c, string message)
        {
            if (!(c is MonoBehaviour)) return;
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null || m.GetParameters().Length != 0) return;
            object r = Call(m, c, null);
            if (r is IEnumerator e && !c.destroyed) StartCoroutine((MonoBehaviour)c, e);
        }

        static object Call(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            return null;
        }

        // ---------------- objects, components, activation ----------------

        internal static void Register(GameObject g)
        {
            if (!g.isPrefab) objects.Add(g);
        }

        internal static List<GameObject> SceneObjects()
        {
            return objects.Where(g => !g.destroyed).ToList();
        }

        internal static List<Object> FindLiveObjects(Type type)
        {
            var result = new List<Object>();
            foreach (GameObject g in SceneObjects())
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) result.Add(g);
                foreach (Component c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) result.Add(c);
            }
            return result;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == typeof(Transform)) return go.tf;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && go.GetComponent(req) == null) AddComponent(go, req);
            Component c = CreateComponent(go, type);
            if (c == null || c is Transform) return c;
            Live(c);
            return c;
        }

        static Component CreateComponent(GameObject go, Type type)
        {
            if (typeof(RectTransform).IsAssignableFrom(type))
            {
                if (go.tf is RectTransform) return go.tf;
                RectTransform rt = new RectTransform();
                Transform old = go.tf;
                rt.go = go;
                rt.CopyLocalFrom(old);
                rt.parentTf = old.parentTf;
                if (old.parentTf != null) old.parentTf.children[old.parentTf.children.IndexOf(old)] = rt;
                rt.children = old.children;
                foreach (Transform ch in rt.children) ch.parentTf = rt;
                old.children = new List<Transform>();
                old.parentTf = null;
                go.tf = rt;
                go.components[0] = rt;
                return rt;
            }
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: '" + type.Name + "' is not a component type that can be added.");
                return null;
            }
            Component comp = (Component)Activator.CreateInstance(type, true);
            comp.go = go;
            go.components.Add(comp);
            return comp;
        }

        static void Live(Component c)
        {
            if (c.go.isPrefab) return;
            live.Add(c);
            if (building) { c.deferredAwake = true; buildList.Add(c); }
            else if (c.go.activeInHierarchy) Activate(c);
        }

        static void Activate(Component c)
        {
            if (c.destroyed || c.deferredAwake) return;
            if (!c.awoken)
            {
                c.awoken = true;
                CallMessage(c, "Awake");
            }
            if (!c.destroyed && !c.enableCalled && (!(c is Behaviour b) || b.enabled) && c.go.activeInHierarchy)
            {
                c.enableCalled = true;
                CallMessage(c, "OnEnable");
            }
        }

        static void Deactivate(Component c)
        {
            if (!c.enableCalled) return;
            c.enableCalled = false;
            CallMessage(c, "OnDisable");
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.selfActive == value) return;
            bool was = go.activeInHierarchy;
            go.selfActive = value;
            HierarchyActivityChanged(go, was);
        }

        internal static void HierarchyActivityChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive || go.isPrefab || go.destroyed) return;
            foreach (GameObject g in go.SelfAndDescendants(true).Where(x => x == go || x.activeSelf).ToList())
            {
                if (g != go && !AncestorsActiveUpTo(g, go)) continue;
                foreach (Component c in g.components.ToList())
                {
                    if (now) Activate(c);
                    else
                    {
                        Deactivate(c);
                        if (c is MonoBehaviour mb) StopCoroutines(mb, co => true);
                    }
                }
            }
        }

        static bool AncestorsActiveUpTo(GameObject g, GameObject top)
        {
            for (Transform t = g.tf; t != null && t.gameObject != top; t = t.parent)
                if (!t.gameObject.activeSelf) return false;
            return true;
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.go == null || b.go.isPrefab || !b.awoken || b.destroyed) return;
            if (b.enabled) Activate(b);
            else Deactivate(b);
        }

        // ---------------- destroy ----------------

        internal static void QueueDestroy(Object obj, float t)
        {
            if (obj == null || (obj.destroyQueued && t <= 0f)) return;
            if (t <= 0f) obj.destroyQueued = true;
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj, bool messages)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject g)
            {
                DestroyTree(g, messages);
                if (g.tf.parentTf != null) { g.tf.parentTf.children.Remove(g.tf); g.tf.parentTf = null; }
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c)
            {
                Kill(c, messages);
                c.go?.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject g, bool messages)
        {
            foreach (Component c in g.components.ToList()) Kill(c, messages);
            foreach (Transform child in g.tf.children.ToList()) DestroyTree(child.gameObject, messages);
            g.destroyed = true;
            objects.Remove(g);
        }

        static void Kill(Component c, bool messages)
        {
            if (c.destroyed) return;
            if (messages)
            {
                Deactivate(c);
                if (c.awoken) CallMessage(c, "OnDestroy");
            }
            c.destroyed = true;
            live.Remove(c);
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, co => true);
                invokes.RemoveAll(e => e.owner == mb);
            }
        }

        // ---------------- coroutines and Invoke ----------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null."); return null; }
            if (owner.go == null || owner.go.isPrefab || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static int CurrentFrameIndex() { return inFrame ? frameCount : frameCount - 1; }

        static void Step(Coroutine co)
        {
            while (true)
            {
                if (co.done) return;
                bool more;
                try { more = co.routine.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); more = false; }
                if (co.done) return;
                if (!more) { Finish(co); return; }
                object y = co.routine.Current;
                co.yieldFrame = CurrentFrameIndex();
                co.stamp = yieldStamp;
                if (y is WaitForSeconds w) { co.kind = 1; co.resumeTime = Time.time + w.seconds; return; }
                if (y is WaitForEndOfFrame) { co.kind = 2; return; }
                if (y is Coroutine child)
                {
                    if (child.done) continue;
                    co.kind = 3;
                    co.waitingFor = child;
                    child.parent = co;
                    return;
                }
                if (y is IEnumerator nested)
                {
                    Coroutine sub = new Coroutine { routine = nested, owner = co.owner, parent = co };
                    co.kind = 3;
                    co.waitingFor = sub;
                    coroutines.Add(sub);
                    Step(sub);
                    return;
                }
                // Any other yielded value, null included, resumes in the next frame's pass after
                // Update, so a yielded wait object of another kind waits just one frame, unlike
                // Unity, where for example an AsyncOperation waits until it is done.
                co.kind = 0;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            Coroutine p = co.parent;
            if (p != null && !p.done && p.waitingFor == co && !p.owner.destroyed)
            {
                p.waitingFor = null;
                Step(p);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner && which(c)).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        internal static string IteratorMethodName(IEnumerator routine)
        {
            string n = routine?.GetType().Name ?? "";
            int a = n.IndexOf('<'), b = n.IndexOf('>');
            return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, frame = CurrentFrameIndex() });
        }

        // ---------------- scenes ----------------

        internal static void RequestScene(string name) { pendingScene = name; }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.ToList())
                if (!g.destroyed && g.tf.parentTf == null && !g.kept) DestroyNow(g, true);
            sceneName = name;
            buildList = new List<Component>();
            building = true;
            try
            {
                // A name with no registered builder still clears the old scene and gives an empty
                // one with a warning; Unity instead logs an error and loads nothing for a scene
                // not added to the build settings.
                if (scenes.TryGetValue(name, out Action builder)) builder();
                else Debug.LogWarning("Scene '" + name + "' is not registered with Engine.scenes; it is empty.");
                // Fields are filled while Awake is still held back, so each Awake already sees the
                // wired references, as Unity sets deserialized fields before Awake.
                FillFields(buildList, null);
            }
            finally { building = false; }
            List<Component> made = buildList;
            buildList = new List<Component>();
            foreach (Component c in made) c.deferredAwake = false;
            foreach (Component c in made)
                if (!c.destroyed && c.go.activeInHierarchy) Activate(c);
        }

        // ---------------- prefabs and resources ----------------

        static string LastSegment(string path)
        {
            int i = path.LastIndexOf('/');
            return i >= 0 ? path.Substring(i + 1) : path;
        }

        internal static GameObject GetPrefab(string key)
        {
            if (prefabCache.TryGetValue(key, out GameObject cached) && cached != null) return cached;
            prefabDepth++;
            try
            {
                // A path with no registered prefab still gives a new empty GameObject named after
                // the path's last segment, cached for later loads, where Unity's Resources.Load
                // returns null when no asset exists at the path.
                GameObject root = new GameObject(LastSegment(key));
                prefabCache[key] = root;
                if (prefabs.TryGetValue(key, out Action<GameObject> configure)) configure(root);
                FillFields(root.SelfAndDescendants(true).SelectMany(g => g.components).ToList(), root);
                return root;
            }
            finally { prefabDepth--; }
        }

        internal static Object LoadResource(string path, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject)) return GetPrefab(path);
            if (typeof(Component).IsAssignableFrom(type))
            {
                bool registered = prefabs.ContainsKey(path);
                GameObject prefab = GetPrefab(path);
                Component c = prefab.GetComponent(type);
                // A component asked of an unregistered path is added to that empty prefab, so the
                // load does not come back null as it would in Unity.
                if (c == null && !registered)
                {
                    prefabDepth++;
                    try { c = AddComponent(prefab, ConcreteType(type)); }
                    finally { prefabDepth--; }
                }
                return c;
            }
            string key = type.FullName + ":" + path;
            if (assetCache.TryGetValue(key, out Object asset) && asset != null) return asset;
            // Any other asset type also never loads as null here: each type and path gets one
            // empty asset named after the last segment, made on the first load.
            asset = NewAsset(type, LastSegment(path));
            if (asset != null) assetCache[key] = asset;
            return asset;
        }

        static Object NewAsset(Type type, string name)
        {
            if (type == typeof(Texture)) type = typeof(Texture2D);
            if (type.IsAbstract) return null;
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        static Type ConcreteType(Type t)
        {
            if (t == typeof(UI.Graphic)) return typeof(UI.Image);
            if (t == typeof(UI.Selectable)) return typeof(UI.Button);
            if (t == typeof(Renderer)) return typeof(MeshRenderer);
            if (t == typeof(Collider)) return typeof(BoxCollider);
            if (t == typeof(Behaviour) || t == typeof(Component) || t == typeof(MonoBehaviour)) return null;
            return t.IsAbstract ? null : t;
        }

        // ---------------- filling the fields a designer would wire ----------------

        static bool IsEngineOrPlugin(Type t)
        {
            Assembly a = t.Assembly;
            return a == typeof(Object).Assembly || a.GetName().Name == "Plugins";
        }

        static IEnumerable<FieldInfo> SerializedFields(Type t, Type stopAt)
        {
            for (Type k = t; k != null && k != stopAt && k != typeof(object); k = k.BaseType)
            {
                if (k.Assembly == typeof(Object).Assembly) yield break;
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        // What a filling pass looks in: the scene (or the prefab) as it was before the pass; by-name
        // lookups also see the placeholders the pass makes, so one name stays one object.
        class FillScope
        {
            public GameObject prefabRoot;
            public List<Component> list;
            public List<GameObject> objects;
            public Dictionary<string, GameObject> byName = new Dictionary<string, GameObject>();
            public Dictionary<Type, Component> byType = new Dictionary<Type, Component>();
            public Dictionary<GameObject, Type> madeFor = new Dictionary<GameObject, Type>();
        }

        /// <summary>
        /// Unity sets reference fields from what a designer assigned and leaves unassigned ones
        /// null; here each still-null public or SerializeField field of the listed game components
        /// is given a value by the rules in FillValue.
        /// </summary>
        static void FillFields(List<Component> list, GameObject prefabRoot)
        {
            FillScope scope = new FillScope { prefabRoot = prefabRoot, list = list };
            scope.objects = prefabRoot == null ? SceneObjects() : prefabRoot.SelfAndDescendants(true).ToList();
            foreach (GameObject g in scope.objects) if (!scope.byName.ContainsKey(g.name)) scope.byName[g.name] = g;
            for (int i = 0; i < list.Count; i++)
            {
                Component c = list[i];
                if (c.destroyed || c.go == null || c.GetType().Assembly == typeof(Object).Assembly) continue;
                foreach (FieldInfo f in SerializedFields(c.GetType(), typeof(MonoBehaviour)).ToList())
                {
                    Type ft = f.FieldType;
                    // A field the builder or a field initialiser already set is left as it is.
                    if (f.GetValue(c) != null) continue;
                    if (ft.IsArray) { if (ft.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
                    if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                    if (IsSerializableClass(ft)) { f.SetValue(c, NewSerializable(ft, new HashSet<Type>())); continue; }
                    if (!typeof(Object).IsAssignableFrom(ft)) continue;
                    object value = FillValue(c, f.Name, ft, scope);
                    if (value != null) f.SetValue(c, value);
                }
            }
        }

        // Unity's serializer never leaves a [Serializable] class field null: it holds an empty instance
        // (its own such fields and lists made empty too; a type that holds itself is left null there)
        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && t.IsSerializable && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
        }

        static object NewSerializable(Type t, HashSet<Type> path)
        {
            object o = t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t);
            if (!path.Add(t)) return o;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (!IsSerialized(f) || f.GetValue(o) != null) continue;
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(f.FieldType));
                else if (IsSerializableClass(f.FieldType) && !path.Contains(f.FieldType)) f.SetValue(o, NewSerializable(f.FieldType, path));
            }
            path.Remove(t);
            return o;
        }

        static object FillValue(Component c, string fieldName, Type ft, FillScope scope)
        {
            bool wantsGo = ft == typeof(GameObject) || ft == typeof(Object);
            scope.byName.TryGetValue(fieldName, out GameObject named);
            // a placeholder made for one copy of a script is that copy's own: another copy (a list item, a repeated panel) gets its own
            if (named != null && (named.destroyed || scope.madeFor.TryGetValue(named, out Type maker) && maker == c.GetType())) named = null;
            // A GameObject or Transform field is always filled: with the object named like the
            // field, else a registered prefab of that name, else a new child of the component's
            // object; for example a field panelObject with no such object gets an empty child
            // called panelObject.
            if (wantsGo || ft == typeof(Transform))
            {
                if (named == null && prefabs.ContainsKey(fieldName)) named = GetPrefab(fieldName);
                if (named == null) named = Placeholder(c, fieldName, null, scope);
                return wantsGo ? (object)named : named.tf;
            }
            if (typeof(Component).IsAssignableFrom(ft))
            {
                Component own = c.go.GetComponent(ft);
                if (own != null) return own;
                // what a designer drags in: the scene object named after the field, carrying that type
                if (named != null && (own = named.GetComponent(ft)) != null) return own;
                // UI elements and canvases are many to a scene: another field's Text, Button or Canvas is not this one's
                bool many = ft.Namespace == "UnityEngine.UI" || typeof(UI.Graphic).IsAssignableFrom(ft) || typeof(UI.Selectable).IsAssignableFrom(ft) || ft == typeof(Canvas);
                if (many) return Placeholder(c, fieldName, ConcreteType(ft), scope).GetComponent(ft);
                // Other component types take the first object in scope carrying one, looked up
                // once per pass and shared by every field of that type.
                if (!scope.byType.TryGetValue(ft, out Component first))
                {
                    foreach (GameObject g in scope.objects)
                        if (!g.destroyed && (first = g.GetComponent(ft)) != null) break;
                    scope.byType[ft] = first;
                }
                if (first != null && !first.destroyed) return first;
                // Game script types that no object carries stay null; only engine and plugin types
                // get a placeholder object with a concrete component (a Renderer field gets a
                // MeshRenderer, a Collider field a BoxCollider).
                if (!IsEngineOrPlugin(ft)) return null;
                Type concrete = ConcreteType(ft);
                if (concrete == null) return null;
                return Placeholder(c, fieldName, concrete, scope).GetComponent(ft);
            }
            if (typeof(GameObject).IsAssignableFrom(ft)) return null;
            // Other assets, such as a Texture field, get a new empty asset named after the field
            // instead of staying null.
            return NewAsset(ft, fieldName);
        }

        static GameObject Placeholder(Component owner, string name, Type component, FillScope scope)
        {
            bool inPrefab = scope.prefabRoot != null;
            if (inPrefab) prefabDepth++;
            try
            {
                GameObject g = new GameObject(name);
                if (component == null) CreateComponent(g, typeof(RectTransform)); // most wired objects are UI panels
                g.tf.SetParent(owner.go.tf, false);
                if (!scope.byName.ContainsKey(name)) scope.byName[name] = g;
                scope.madeFor[g] = owner.GetType();
                if (component != null)
                {
                    int before = g.components.Count;
                    AddComponent(g, component);
                    if (inPrefab) scope.list.AddRange(g.components.Skip(before));
                }
                return g;
            }
            finally { if (inPrefab) prefabDepth--; }
        }

        // ---------------- Instantiate ----------------

        internal static Object Clone(Object original, bool hasPose, Vector3 pos, Quaternion rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(src, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            copy.name = src.name + "(Clone)";
            if (hasPose)
            {
                copy.tf.position = pos;
                copy.tf.rotation = rot;
            }
            if (!copy.isPrefab)
            {
                foreach (var p in pairs) live.Add(p.Value);
                foreach (var p in pairs)
                {
                    // While a scene is being built, copies made by Instantiate wait for Awake
                    // until the build ends; otherwise Awake and OnEnable run before Instantiate
                    // returns, as in Unity.
                    if (building) { p.Value.deferredAwake = true; buildList.Add(p.Value); }
                    else if (!p.Value.destroyed && p.Value.go.activeInHierarchy) Activate(p.Value);
                }
            }
            return original is Component oc ? (Object)map[oc] : copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(src.name);
            copy.tag = src.tag;
            copy.layer = src.layer;
            copy.selfActive = src.selfActive;
            if (src.tf is RectTransform) CreateComponent(copy, typeof(RectTransform));
            copy.tf.CopyLocalFrom(src.tf);
            CopyFields(src.tf, copy.tf, map);
            map[src] = copy;
            map[src.tf] = copy.tf;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component d = CreateComponent(copy, c.GetType());
                if (c is Behaviour b) ((Behaviour)d).SetEnabledSilently(b.enabled);
                map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            foreach (Transform child in src.tf.children)
            {
                GameObject cc = CopyTree(child.gameObject, map, pairs);
                cc.tf.parentTf = copy.tf;
                copy.tf.children.Add(cc.tf);
            }
            return copy;
        }

        static readonly object Skip = new object();

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth = 0)
        {
            for (Type k = src.GetType(); k != null && k != typeof(object); k = k.BaseType)
            {
                bool engine = k.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral) continue;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    object v = CopyValue(f.GetValue(src), f.FieldType, map, engine, depth);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.Assembly == typeof(Object).Assembly) return t.IsValueType || t == typeof(Gradient);
            if (t.IsArray || t.IsGenericType || t.IsAbstract || t.IsInterface) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
        }

        static object CopyValue(object v, Type ft, Dictionary<object, object> map, bool engine, int depth)
        {
            if (depth > 10) return Skip;
            if (ft.IsArray && ft.GetArrayRank() == 1)
            {
                Type et = ft.GetElementType();
                if (!engine && !Serializable(et)) return Skip;
                if (v == null) return null;
                Array a = (Array)v, b = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = CopyValue(a.GetValue(i), et, map, engine, depth + 1);
                    b.SetValue(e == Skip ? null : e, i);
                }
                return b;
            }
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = ft.GetGenericArguments()[0];
                if (!engine && !Serializable(et)) return Skip;
                if (v == null) return null;
                IList a = (IList)v, b = (IList)Activator.CreateInstance(ft);
                foreach (object item in a)
                {
                    object e = CopyValue(item, et, map, engine, depth + 1);
                    b.Add(e == Skip ? null : e);
                }
                return b;
            }
            if (v == null) return engine || Serializable(ft) ? null : Skip;
            if (v is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string) return v;
            if (engine && vt.Assembly == typeof(Object).Assembly) return v;
            if (engine && v is IDictionary d)
            {
                IDictionary nd = (IDictionary)Activator.CreateInstance(vt);
                foreach (DictionaryEntry e in d) nd[e.Key] = e.Value;
                return nd;
            }
            if (!Serializable(vt)) return engine ? v : Skip;
            object copy = vt.IsValueType ? v : (vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt));
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
