// Stand-in for the engine's Transform: local position/rotation/scale in a parent/child hierarchy, world values computed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = new Vector3(1f, 1f, 1f);

        internal Transform() { }

        // ---- local ----
        public Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }
        public Quaternion localRotation { get => m_localRotation; set => m_localRotation = value; }
        public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
        public Vector3 localEulerAngles { get => m_localRotation.eulerAngles; set => m_localRotation = Quaternion.Euler(value); }

        // ---- world ----
        public Vector3 position
        {
            get => m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition);
            set => m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
            set => m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>
        /// Multiplies local scales component by component up the parent chain and ignores rotation,
        /// so a rotated child under a non-uniformly scaled parent gets a different value here than
        /// in Unity, which derives lossyScale from the world matrix.
        /// </summary>
        public Vector3 lossyScale
        {
            get
            {
                if (m_parent == null) return m_localScale;
                var p = m_parent.lossyScale;
                return new Vector3(p.x * m_localScale.x, p.y * m_localScale.y, p.z * m_localScale.z);
            }
        }
        public Vector3 forward { get => rotation * new Vector3(0f, 0f, 1f); set => rotation = Quaternion.LookRotation(value); }
        public Vector3 up { get => rotation * new Vector3(0f, 1f, 0f); set => rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), value); }
        public Vector3 right { get => rotation * new Vector3(1f, 0f, 0f); set => rotation = Quaternion.FromToRotation(new Vector3(1f, 0f, 0f), value); }
        /// <summary>
        /// Built from world position, rotation and lossyScale, so it cannot hold the shear that
        /// Unity's matrix gets from a rotated child under a non-uniformly scaled parent; in that
        /// case it can disagree with TransformPoint, which applies each level in turn.
        /// </summary>
        public Matrix4x4 localToWorldMatrix => Matrix4x4.TRS(position, rotation, lossyScale);
        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        // ---- conversions ----
        Vector3 LocalToParent(Vector3 p)
        {
            var s = new Vector3(p.x * m_localScale.x, p.y * m_localScale.y, p.z * m_localScale.z);
            return m_localPosition + m_localRotation * s;
        }
        Vector3 ParentToLocal(Vector3 p)
        {
            var q = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
            return new Vector3(Div(q.x, m_localScale.x), Div(q.y, m_localScale.y), Div(q.z, m_localScale.z));
        }
        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Vector3 TransformPoint(Vector3 position)
        {
            var p = LocalToParent(position);
            return m_parent == null ? p : m_parent.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 position) => ParentToLocal(m_parent == null ? position : m_parent.InverseTransformPoint(position));
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

        // ---- motion ----
        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : TransformDirection(translation);

        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) m_localRotation = m_localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) rotation = rotation * q;
            else rotation = q * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) { if (target != null) LookAt(target.position, new Vector3(0f, 1f, 0f)); }
        public void LookAt(Transform target, Vector3 worldUp) { if (target != null) LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, new Vector3(0f, 1f, 0f));
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        // ---- hierarchy ----
        public Transform parent { get => m_parent; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount => m_children.Count;
        public Transform GetChild(int index) => m_children[index];
        public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();
        public int GetSiblingIndex() => m_parent != null ? m_parent.m_children.IndexOf(this) : Runtime.RootIndex(this);
        public void SetSiblingIndex(int index)
        {
            // A root transform keeps its place here, unlike Unity, which reorders root objects in
            // the scene; for a child, an index past the end is clamped, so int.MaxValue makes it
            // last.
            if (m_parent == null) return;
            var l = m_parent.m_children;
            l.Remove(this);
            l.Insert(Mathf.Clamp(index, 0, l.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public bool IsChildOf(Transform parent)
        {
            for (var t = this; t != null; t = t.m_parent) if (t == parent) return true;
            return false;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_parent) || m_destroyed) return;
            if (parent != null && parent.IsChildOf(this)) { Debug.LogError("SetParent: a transform cannot be its own ancestor"); return; }
            var go = m_gameObject;
            bool was = go.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            m_parent?.m_children.Remove(this);
            m_parent = parent;
            parent?.m_children.Add(this);
            if (parent != null && parent.m_gameObject.m_isAsset != go.m_isAsset) Runtime.SetAsset(go, parent.m_gameObject.m_isAsset);
            if (parent == null && go.m_isAsset) Runtime.SetAsset(go, false);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = parent != null ? parent.lossyScale : new Vector3(1f, 1f, 1f);
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Runtime.ActivationChanged(go, was);
        }

        /// <summary>Finds a descendant by a '/'-separated path of names; inside a placeholder a missing name is made blank.</summary>
        public Transform Find(string n) => FindPath(n, true);
        internal Transform FindPath(string n, bool create)
        {
            if (n == null) return null;
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var c in t.m_children) if (c.m_gameObject.name == part) { next = c; break; }
                int hash = part.LastIndexOf('#');
                // The host's look-up (create false) also takes "Name#k": the k-th (from 0) of the children named Name.
                if (next == null && !create && hash > 0 && int.TryParse(part.Substring(hash + 1), out int k))
                    foreach (var c in t.m_children) if (c.m_gameObject.name == part.Substring(0, hash) && k-- == 0) { next = c; break; }
                if (next == null)
                {
                    // Outside a placeholder a missing name gives null, as in Unity. Inside a
                    // placeholder, unlike Unity's Find, which never creates anything, the lookup
                    // takes a matching hidden-path descendant from anywhere below, or else a newly
                    // made blank child, and carries on.
                    if (!create || !t.m_gameObject.isPlaceholder) return null;
                    next = FindHiddenPath(t, part) ?? Runtime.CreatePlaceholderChild(t, part);
                }
                t = next;
            }
            return t;
        }

        /// <summary>A descendant that a prefab description placed in a container under the hidden name looked up (see GameObject.m_hiddenPath).</summary>
        static Transform FindHiddenPath(Transform t, string name)
        {
            foreach (var c in t.m_children)
            {
                var found = c.m_gameObject.m_hiddenPath && c.m_gameObject.name == name ? c : FindHiddenPath(c, name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
