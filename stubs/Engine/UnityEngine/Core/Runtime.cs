// Stand-in for the engine's player loop: object registry, life-cycle messages by reflection, coroutines, Invoke, Destroy, Instantiate, placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Simulates the engine's player loop for code run outside the engine, driven by one static set
    /// of lists shared by every call. GameObjects register here, and activation, enabling and
    /// destroying drive Awake, OnEnable, OnDisable and OnDestroy, all found and called by
    /// reflection and cached per type, name and argument count. Each call to Frame runs, in order:
    /// pending async completions, Start, FixedUpdate, Update, due Invokes, resumed coroutines,
    /// LateUpdate, the host callbacks, end-of-frame coroutines, due destroys, and queued scene
    /// loads. Instantiate deep-copies a hierarchy and remaps references into the copy, and Reset
    /// clears all state between runs.
    /// </summary>
    internal static class Runtime
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_invokes = new List<Invocation>();
        static readonly List<(Object obj, double due)> s_destroyQueue = new List<(Object, double)>();
        static readonly List<Action> s_sceneLoads = new List<Action>();
        static readonly List<AsyncOperation> s_completeNext = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        sealed class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; public bool done; }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // ---------------- registry ----------------
        internal static void Register(GameObject go) => s_objects.Add(go);
        internal static GameObject[] AllObjects() => s_objects.ToArray();
        internal static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (var go in s_objects) { if (go.m_transform == t) return i; if (go.m_transform.m_parent == null) i++; }
            return -1;
        }
        internal static List<GameObject> Roots()
        {
            var l = new List<GameObject>();
            foreach (var go in s_objects) if (go.m_transform.m_parent == null && !go.m_destroyed) l.Add(go);
            return l;
        }

        /// <summary>Moves a subtree in or out of the asset world (prefabs are assets: no life cycle, not in the scene).</summary>
        internal static void SetAsset(GameObject go, bool asset)
        {
            if (go.m_isAsset != asset)
            {
                go.m_isAsset = asset;
                if (asset) s_objects.Remove(go); else s_objects.Add(go);
            }
            foreach (var c in go.m_transform.m_children) SetAsset(c.m_gameObject, asset);
        }

        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (s_types.TryGetValue(name, out var t)) return t;
            Type byName = null;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var n = asm.GetName().Name;
                if (n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard" || n.StartsWith("xunit")) continue;
                t = asm.GetType(name, false);
                if (t != null) break;
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var x in types)
                    if (x != null && x.Name == name && (byName == null || (!typeof(Component).IsAssignableFrom(byName) && typeof(Component).IsAssignableFrom(x)))) byName = x;
            }
            t ??= byName;
            if (t != null) s_types[name] = t;
            return t;
        }

        // ---------------- components ----------------
        static bool NeedsRect(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if ((t.Namespace != null && t.Namespace.StartsWith("UnityEngine.UI")) || t.Name == "Canvas" || t.Name == "CanvasGroup" || t.Name == "CanvasRenderer") return true;
            return false;
        }

        internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
        {
            if (type == null || go.m_destroyed) return null;
            if (type == typeof(RectTransform) || (NeedsRect(type) && !(go.m_transform is RectTransform))) ToRect(go);
            if (typeof(Transform).IsAssignableFrom(type)) return go.m_transform;
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent: " + type + " is not a concrete component");
                return null;
            }
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null) { Debug.LogError("AddComponent: " + type + " has no parameterless constructor"); return null; }
            var c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.m_gameObject = go;
            InitSerialized(c, 0);
            try { ctor.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            go.m_components.Add(c);
            if (lifecycle && go.activeInHierarchy)
            {
                c.m_awoken = true;
                Send(c, "Awake");
                if (!c.m_destroyed && IsEnabled(c) && !c.m_enableCalled && go.activeInHierarchy) { c.m_enableCalled = true; Send(c, "OnEnable"); }
            }
            return c;
        }

        /// <summary>
        /// As the engine's serializer does for a new script: serialized fields (public or [SerializeField]) of
        /// event, string, array, list and [Serializable] class types start non-null, before the constructor runs.
        /// </summary>
        static void InitSerialized(object obj, int depth)
        {
            for (var t = obj.GetType(); t != null && t.Assembly != typeof(Runtime).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    var ft = f.FieldType;
                    object v = null;
                    if (ft == typeof(string)) v = "";
                    else if (ft.IsArray && ft.GetArrayRank() == 1) v = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                    else if (ft.IsClass && !ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
                        && (typeof(Events.UnityEventBase).IsAssignableFrom(ft) || (ft.IsSerializable && ft.Assembly != typeof(object).Assembly && depth < 7)) && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        v = Activator.CreateInstance(ft);
                        if (!(v is Events.UnityEventBase)) InitSerialized(v, depth + 1);
                    }
                    if (v != null) f.SetValue(obj, v);
                }
        }

        /// <summary>Swaps a GameObject's plain Transform for a RectTransform (as adding a UI component does in the engine).</summary>
        static void ToRect(GameObject go)
        {
            var old = go.m_transform;
            if (old is RectTransform) return;
            var rt = new RectTransform { m_gameObject = go, m_localPosition = old.m_localPosition, m_localRotation = old.m_localRotation, m_localScale = old.m_localScale, m_parent = old.m_parent };
            if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = rt;
            foreach (var ch in old.m_children) { ch.m_parent = rt; rt.m_children.Add(ch); }
            old.m_children.Clear();
            old.m_parent = null;
            old.m_destroyed = true;
            go.m_components[0] = rt;
            go.m_transform = rt;
        }

        /// <summary>A component type a placeholder may add on GetComponent: concrete, and not one of the engine's base classes.</summary>
        internal static bool CanPlace(Type t) => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface
            && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);

        static bool IsEnabled(Component c) => !(c is Behaviour b) || b.m_enabled;

        // ---------------- messages ----------------
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (s_methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(Object) && m == null; t = t.BaseType)
                foreach (var x in t.GetMethods(Members))
                    if (x.Name == name && !x.IsAbstract && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc) { m = x; break; }
            s_methods[key] = m;
            return m;
        }

        internal static bool HasMethod(object target, string name, object value) =>
            FindMethod(target.GetType(), name, value == null ? 0 : 1) != null || (value != null && FindMethod(target.GetType(), name, 0) != null);

        /// <summary>Calls a method by name (any accessibility); exceptions are logged as the engine does.</summary>
        internal static object CallMethod(object target, string name, object[] args, bool optional)
        {
            var m = FindMethod(target.GetType(), name, args?.Length ?? 0);
            if (m == null && args != null && args.Length == 1) { m = FindMethod(target.GetType(), name, 0); args = null; }
            if (m == null)
            {
                if (!optional) Debug.LogError("Method " + name + " not found on " + target.GetType().Name);
                return null;
            }
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        /// <summary>Sends a life-cycle message; an IEnumerator result (e.g. IEnumerator Start) runs as a coroutine.</summary>
        internal static void Send(Component c, string message)
        {
            var m = FindMethod(c.GetType(), message, 0);
            if (m == null) return;
            object r = null;
            try { r = m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            if (r is IEnumerator e2 && c is MonoBehaviour mb) StartCoroutine(mb, e2);
        }

        // ---------------- activation ----------------
        internal static void ActivationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            if (now) ActivateTree(go); else DeactivateTree(go);
        }

        static void ActivateTree(GameObject go)
        {
            foreach (var c in go.m_components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c.m_destroyed || c.m_gameObject != go) continue;
                if (!c.m_awoken) { c.m_awoken = true; Send(c, "Awake"); }
                if (!go.activeInHierarchy) return;
                if (!c.m_destroyed && IsEnabled(c) && !c.m_enableCalled) { c.m_enableCalled = true; Send(c, "OnEnable"); }
            }
            foreach (var ch in go.m_transform.m_children.ToArray())
                if (ch.m_gameObject.m_activeSelf && go.activeInHierarchy && ch.m_parent == go.m_transform) ActivateTree(ch.m_gameObject);
        }

        static void DeactivateTree(GameObject go)
        {
            foreach (var c in go.m_components.ToArray())
            {
                if (c.m_enableCalled) { c.m_enableCalled = false; Send(c, "OnDisable"); }
                if (c is MonoBehaviour mb) StopAllCoroutines(mb);
            }
            foreach (var ch in go.m_transform.m_children.ToArray())
                if (ch.m_gameObject.m_activeSelf) DeactivateTree(ch.m_gameObject);
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            if (b.m_gameObject == null || !b.m_awoken || !b.m_gameObject.activeInHierarchy || b.m_destroyed) return;
            if (b.m_enabled && !b.m_enableCalled) { b.m_enableCalled = true; Send(b, "OnEnable"); }
            else if (!b.m_enabled && b.m_enableCalled) { b.m_enableCalled = false; Send(b, "OnDisable"); }
        }

        // ---------------- destroy ----------------
        internal static void ScheduleDestroy(Object obj, float t) => s_destroyQueue.Add((obj, Time.s_time + t));

        internal static void DestroyNow(Object o)
        {
            if (Object.IsNull(o) || o.m_dying) return;
            switch (o)
            {
                case GameObject go:
                    go.m_dying = true;
                    if (go.activeInHierarchy) DeactivateTree(go);
                    DestroyTree(go);
                    var p = go.m_transform.m_parent;
                    p?.m_children.Remove(go.m_transform);
                    go.m_transform.m_parent = null;
                    break;
                case Transform t:
                    Debug.LogError("Destroying the Transform of " + t.name + " is not allowed; destroy the GameObject instead.");
                    break;
                case Component c:
                    c.m_dying = true;
                    if (c.m_enableCalled) { c.m_enableCalled = false; Send(c, "OnDisable"); }
                    if (c.m_awoken) Send(c, "OnDestroy");
                    if (c is MonoBehaviour mb) { StopAllCoroutines(mb); CancelInvoke(mb, null); }
                    c.m_gameObject?.m_components.Remove(c);
                    c.m_destroyed = true;
                    break;
                default:
                    o.m_destroyed = true;
                    break;
            }
        }

        static void DestroyTree(GameObject go)
        {
            go.m_dying = true;
            foreach (var c in go.m_components.ToArray())
            {
                c.m_dying = true;
                if (c.m_awoken) Send(c, "OnDestroy");
                if (c is MonoBehaviour mb) { StopAllCoroutines(mb); CancelInvoke(mb, null); }
            }
            foreach (var ch in go.m_transform.m_children.ToArray()) DestroyTree(ch.m_gameObject);
            foreach (var c in go.m_components) c.m_destroyed = true;
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        static void ProcessDestroys()
        {
            for (bool any = true; any;)
            {
                any = false;
                for (int i = 0; i < s_destroyQueue.Count; i++)
                {
                    var (obj, due) = s_destroyQueue[i];
                    if (due > Time.s_time + 1e-6) continue;
                    s_destroyQueue.RemoveAt(i--);
                    DestroyNow(obj);
                    any = true;
                }
            }
        }

        // ---------------- scenes ----------------
        internal static void QueueSceneLoad(Action load) => s_sceneLoads.Add(load);

        internal static void UnloadScene()
        {
            foreach (var go in Roots()) if (!go.m_keepOnLoad) DestroyNow(go);
        }

        /// <summary>GameObject.Find: an active object by name, or by a path from a root; the unwritten scene gets a blank placeholder for a missing name.</summary>
        internal static GameObject FindInScene(string name, bool create)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains('/'))
            {
                var path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash), rest = slash < 0 ? "" : path.Substring(slash + 1);
                GameObject root = null;
                foreach (var go in Roots()) if (go.name == rootName && go.activeInHierarchy) { root = go; break; }
                if (root == null)
                {
                    if (!create) return null;
                    root = CreateScenePlaceholder(rootName);
                }
                var t = rest.Length == 0 ? root.m_transform : root.m_transform.FindPath(rest, create);
                return t != null && t.m_gameObject.activeInHierarchy ? t.m_gameObject : null;
            }
            foreach (var go in s_objects) if (go.name == name && go.activeInHierarchy) return go;
            // Unlike Unity's GameObject.Find, which returns null when no active object has the
            // name, a call with create set makes and returns a blank placeholder object here.
            return create ? CreateScenePlaceholder(name) : null;
        }

        internal static GameObject CreateScenePlaceholder(string name)
        {
            var go = new GameObject(name, true, false) { isPlaceholder = true };
            ((RectTransform)go.m_transform).Stretch();
            return go;
        }

        internal static Transform CreatePlaceholderChild(Transform parent, string name)
        {
            var go = new GameObject(name, true, parent.m_gameObject.m_isAsset) { isPlaceholder = true };
            go.m_transform.m_parent = parent;
            parent.m_children.Add(go.m_transform);
            return go.m_transform;
        }

        /// <summary>A prefab asset: a placeholder GameObject, with the objects and components named by its ".prefab" text file.</summary>
        internal static GameObject CreatePrefab(string name, string file)
        {
            var root = new GameObject(name, true, true) { isPlaceholder = true };
            if (file == null) return root;
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                bool inactive = path.StartsWith("!");
                path = path.TrimStart('!');
                var t = path == "." || path.Length == 0 ? root.m_transform : root.m_transform.Find(path);
                if (inactive) t.m_gameObject.m_activeSelf = false;
                if (path.Contains('/') && int.TryParse(path.Substring(path.LastIndexOf('/') + 1), out _)) t.m_gameObject.m_hiddenPath = true;
                if (colon < 0) continue;
                foreach (var tn in line.Substring(colon + 1).Split(','))
                {
                    // "Type name=value ...": the component, with the values the saved prefab gives its properties.
                    var words = tn.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0) continue;
                    // "-Type": the object carries no such component, though the code asks for it.
                    if (words[0].StartsWith("-")) { t.m_gameObject.m_absent.Add(FindType(words[0].Substring(1))); continue; }
                    // "layer=Name": the object's layer.
                    if (words[0].StartsWith("layer=")) { t.m_gameObject.layer = LayerMask.NameToLayer(words[0].Substring(6)); continue; }
                    var type = FindType(words[0]);
                    if (type == null) { Debug.LogWarning("Prefab " + file + ": unknown component " + words[0]); continue; }
                    var component = AddComponent(t.m_gameObject, type, false);
                    for (int i = 1; i < words.Length; i++)
                    {
                        string member = words[i].Substring(0, words[i].IndexOf('=')), text = words[i].Substring(words[i].IndexOf('=') + 1);
                        var property = type.GetProperty(member);
                        var field = property == null ? type.GetField(member) : null;
                        if (property != null) property.SetValue(component, PrefabValue(text, property.PropertyType, root));
                        else field.SetValue(component, PrefabValue(text, field.FieldType, root));
                    }
                }
            }
            return root;
        }

        /// <summary>
        /// A property or field value of a prefab description: a Vector3 as "x;y;z", a component as the path of its object in the same
        /// prefab ("." the root), an asset as its path, an enum value by its name, else the value's text.
        /// </summary>
        static object PrefabValue(string text, Type type, GameObject root)
        {
            if (type.IsEnum) return Enum.Parse(type, text);
            if (typeof(Component).IsAssignableFrom(type)) return (text == "." ? root.m_transform : root.m_transform.Find(text)).m_gameObject.GetComponent(type);
            if (type == typeof(Vector3)) { var v = Array.ConvertAll(text.Split(';'), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)); return new Vector3(v[0], v[1], v[2]); }
            if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(text, type);
            return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            string collider = type switch { PrimitiveType.Sphere => "SphereCollider", PrimitiveType.Cube => "BoxCollider", PrimitiveType.Capsule or PrimitiveType.Cylinder => "CapsuleCollider", _ => "MeshCollider" };
            foreach (var n in new[] { "MeshFilter", "MeshRenderer", collider })
            {
                var t = FindType("UnityEngine." + n);
                if (t != null) AddComponent(go, t, true);
            }
            return go;
        }

        // ---------------- instantiate ----------------
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.m_gameObject;
            if (srcGo == null) return original.CloneAsset();

            var map = new Dictionary<Object, Object>();
            var root = CopyTree(srcGo, map);
            foreach (var pair in map)
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
            root.name = srcGo.name + "(Clone)";

            var st = srcGo.m_transform;
            var rt = root.m_transform;
            Vector3 wpos = pos ?? st.position;
            Quaternion wrot = rot ?? st.rotation;
            if (parent != null)
            {
                rt.m_parent = parent;
                parent.m_children.Add(rt);
            }
            if (parent == null || worldSpace)
            {
                rt.position = wpos;
                rt.rotation = wrot;
                if (parent == null) rt.m_localScale = st.lossyScale;
            }
            SetAsset(root, parent != null && parent.m_gameObject.m_isAsset);
            ActivationChanged(root, false);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var st = src.m_transform;
            var dst = new GameObject(src.name, st is RectTransform, true)
            {
                m_activeSelf = src.m_activeSelf, layer = src.layer, tag = src.tag, isPlaceholder = src.isPlaceholder, m_hiddenPath = src.m_hiddenPath, m_absent = src.m_absent,
            };
            map[src] = dst;
            foreach (var c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                var nc = AddComponent(dst, c.GetType(), false);
                if (nc == null) continue;
                if (c is Behaviour b) ((Behaviour)nc).m_enabled = b.m_enabled;
                map[c] = nc;
            }
            var dt = dst.m_transform;
            dt.m_localPosition = st.m_localPosition; dt.m_localRotation = st.m_localRotation; dt.m_localScale = st.m_localScale;
            if (st is RectTransform srt && dt is RectTransform drt) drt.CopyRectFrom(srt);
            map[st] = dt;
            foreach (var ch in st.m_children)
            {
                var dc = CopyTree(ch.m_gameObject, map);
                dc.m_transform.m_parent = dt;
                dt.m_children.Add(dc.m_transform);
            }
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Members))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), f.GetValue(dst), map));
                }
        }

        /// <summary>A field value for the copy: references into the copied hierarchy point into the copy; arrays and lists are copied; other objects are kept.</summary>
        static object Remap(object v, object own, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Delegate _: return own;
                case Array a:
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out var me)) na.SetValue(me, i);
                    return na;
            }
            var type = v.GetType();
            if (type.IsValueType) return v;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) nl.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e);
                return nl;
            }
            return own ?? v;
        }

        // ---------------- coroutines ----------------
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (mb.m_destroyed || mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_owner = mb, m_routine = routine };
            c.m_stack.Push(routine);
            s_coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (!c.m_done)
            {
                var top = c.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.m_done = true; return; }
                if (c.m_done) return;
                c.m_lastFrame = Time.s_frameCount;
                if (!moved)
                {
                    c.m_stack.Pop();
                    if (c.m_stack.Count == 0) { c.m_done = true; ResumeWaiters(c); return; }
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator e: c.m_stack.Push(e); continue;
                    case Coroutine co: if (co.m_done) continue; c.m_wait = co; return;
                    case AsyncOperation op: if (op.isDone) continue; c.m_wait = op; return;
                    case WaitForSeconds w: c.m_resumeTime = Time.s_time + w.m_Seconds; return;
                    case WaitForEndOfFrame _: c.m_endOfFrame = true; return;
                    // Any other yielded value, including null and WaitForFixedUpdate, resumes in
                    // the next frame's pass after Update; Unity instead resumes WaitForFixedUpdate
                    // after a physics step.
                    default: return;
                }
            }
        }

        /// <summary>Coroutines that yielded a coroutine go on as soon as it ends, in the same frame.</summary>
        static void ResumeWaiters(Coroutine done)
        {
            foreach (var w in s_coroutines.ToArray())
                if (w.m_wait == done && !w.m_done && !w.m_owner.m_destroyed && w.m_owner.m_gameObject.activeInHierarchy) { w.m_wait = null; Advance(w); }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in s_coroutines.ToArray())
            {
                if (c.m_done) continue;
                if (c.m_owner.m_destroyed || !c.m_owner.m_gameObject.activeInHierarchy) { c.m_done = true; continue; }
                if (endOfFrame)
                {
                    if (!c.m_endOfFrame) continue;
                    c.m_endOfFrame = false;
                }
                else
                {
                    if (c.m_endOfFrame || c.m_lastFrame == Time.s_frameCount) continue;
                    if (c.m_wait is Coroutine w && !w.m_done) continue;
                    if (c.m_wait is AsyncOperation op && !op.isDone) continue;
                    if (c.m_resumeTime > Time.s_time + 1e-6) continue;
                    c.m_wait = null;
                    c.m_resumeTime = 0;
                }
                Advance(c);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (var c in s_coroutines) if (c.m_owner == mb && c.m_routine == routine) c.m_done = true;
        }
        internal static void StopCoroutine(MonoBehaviour mb, Coroutine routine) { if (routine != null) routine.m_done = true; }
        internal static void StopAllCoroutines(MonoBehaviour mb)
        {
            foreach (var c in s_coroutines) if (c.m_owner == mb) c.m_done = true;
        }

        internal static void CompleteNextFrame(AsyncOperation op) => s_completeNext.Add(op);

        // ---------------- invoke ----------------
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) =>
            s_invokes.Add(new Invocation { owner = mb, method = method, due = Time.s_time + time, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            foreach (var i in s_invokes) if (i.owner == mb && (method == null || i.method == method)) i.done = true;
        }
        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            foreach (var i in s_invokes) if (!i.done && i.owner == mb && (method == null || i.method == method)) return true;
            return false;
        }
        static void RunInvokes()
        {
            foreach (var i in s_invokes.ToArray())
            {
                if (i.done || i.due > Time.s_time + 1e-6) continue;
                if (i.owner.m_destroyed) { i.done = true; continue; }
                if (i.repeat < 0f) i.done = true; else i.due += Math.Max(i.repeat, 1e-4f);
                CallMethod(i.owner, i.method, null, false);
            }
            s_invokes.RemoveAll(i => i.done);
        }

        // ---------------- frame ----------------
        static void Phase(string message, bool start)
        {
            foreach (var go in s_objects.ToArray())
            {
                if (go.m_destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.m_components.ToArray())
                {
                    if (c.m_destroyed || !c.m_enableCalled || c.m_gameObject != go || !go.activeInHierarchy) continue;
                    if (start) { if (c.m_started) continue; c.m_started = true; }
                    else if (!c.m_started) continue;
                    Send(c, message);
                }
            }
        }

        internal static void Frame(Action onFrame)
        {
            foreach (var op in s_completeNext.ToArray()) op.Complete();
            s_completeNext.Clear();
            Phase("Start", true);
            // FixedUpdate runs exactly once per Frame here, whereas Unity runs it zero or more
            // times per frame, depending on the fixed timestep and the elapsed time.
            Phase("FixedUpdate", false);
            Phase("Update", false);
            RunInvokes();
            RunCoroutines(false);
            Phase("LateUpdate", false);
            if (onFrame != null)
                foreach (Action a in onFrame.GetInvocationList()) Guard(a);
            RunCoroutines(true);
            ProcessDestroys();
            var loads = s_sceneLoads.ToArray();
            s_sceneLoads.Clear();
            foreach (var l in loads) Guard(l);
        }

        /// <summary>Runs host-side work; an exception is logged and the frame goes on, as in the engine.</summary>
        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Reset()
        {
            foreach (var go in s_objects) { go.m_destroyed = true; foreach (var c in go.m_components) c.m_destroyed = true; }
            s_objects.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroyQueue.Clear(); s_sceneLoads.Clear(); s_completeNext.Clear();
        }
    }
}
