// Stand-in for the engine's GameObject: components, activation, look-ups; placeholders fill in what the code looks up.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        /// <summary>A loaded asset, a loaded prefab or an object of an unwritten scene: missing children and components are made on look-up.</summary>
        internal bool isPlaceholder;
        /// <summary>Placed by a prefab description inside a container, though the code finds it by its hidden name (digits) alone, from an ancestor: that name stands for its path.</summary>
        internal bool m_hiddenPath;
        /// <summary>Components a prefab description says the object does not carry: a placeholder makes none of these on look-up.</summary>
        internal List<Type> m_absent = new List<Type>();
        /// <summary>An asset (a loaded prefab): outside the scene, no life cycle.</summary>
        internal bool m_isAsset;
        internal bool m_keepOnLoad;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { }
        internal GameObject(string name, bool rect, bool asset)
        {
            this.name = name;
            m_isAsset = asset;
            m_transform = rect ? new RectTransform() : new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (!asset) Runtime.Register(this);
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get => m_tag; set => m_tag = value ?? "Untagged"; }
        public bool CompareTag(string tag) => m_tag == tag;
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => m_activeSelf && !m_destroyed && !m_isAsset && (m_transform.m_parent == null || m_transform.m_parent.m_gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            Runtime.ActivationChanged(this, was);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Runtime.AddComponent(this, componentType, true);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            // On a placeholder, a missing component that Runtime.CanPlace allows and m_absent does
            // not list is added and returned. Unity's GetComponent instead gives null for a
            // component the object lacks.
            if (isPlaceholder && Runtime.CanPlace(type) && !m_absent.Contains(type)) return Runtime.AddComponent(this, type, !m_isAsset);
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_components) if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            var t = isPlaceholder ? Runtime.FindType(type) : null;
            return t != null ? GetComponent(t) : null;
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in m_components) if (c is T t && !c.m_destroyed) l.Add(t);
            return l.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var l = Collect(typeof(T), true, includeInactive, true);
            return l.Count > 0 ? (T)(object)l[0] : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Collect(typeof(T), true, includeInactive).ConvertAll(c => (T)(object)c).ToArray();

        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type)
        {
            for (var t = m_transform; t != null; t = t.m_parent)
            {
                if (!t.m_gameObject.activeInHierarchy && !m_isAsset) continue;
                foreach (var c in t.m_gameObject.m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            }
            return null;
        }

        List<Component> Collect(Type type, bool children, bool includeInactive, bool firstOnly = false)
        {
            var l = new List<Component>();
            CollectInto(this, type, children, includeInactive, firstOnly, l);
            return l;
        }
        static void CollectInto(GameObject go, Type type, bool children, bool includeInactive, bool firstOnly, List<Component> l)
        {
            if (!includeInactive && !go.m_isAsset && !go.activeInHierarchy) return;
            foreach (var c in go.m_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed) { l.Add(c); if (firstOnly) return; }
            if (!children) return;
            foreach (var ch in go.m_transform.m_children.ToArray())
            {
                CollectInto(ch.m_gameObject, type, true, includeInactive, firstOnly, l);
                if (firstOnly && l.Count > 0) return;
            }
        }

        // ---- messages ----
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (var c in m_components.ToArray())
            {
                // This stub skips disabled behaviours but still sends to an inactive object. Unity
                // does the reverse: it sends to disabled scripts but not to inactive objects.
                if (c.m_destroyed || (c is Behaviour b && !b.m_enabled)) continue;
                if (Runtime.HasMethod(c, methodName, value)) { found = true; Runtime.CallMethod(c, methodName, value == null ? null : new[] { value }, false); }
            }
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- static look-ups ----
        /// <summary>Finds an active object by name or path; in the (unwritten) scene a missing name is made as a blank placeholder root.</summary>
        public static GameObject Find(string name) => Runtime.FindInScene(name, true);
        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach (var go in Runtime.AllObjects()) if (go.activeInHierarchy && go.m_tag == tag) return go;
            return null;
        }
        public static GameObject CreatePrimitive(PrimitiveType type) => Runtime.CreatePrimitive(type);
    }
}
