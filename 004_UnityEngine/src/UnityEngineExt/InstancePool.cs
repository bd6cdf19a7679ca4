using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>
    /// Reuses copies of one prefab. The given count of copies is made at once and kept inactive;
    /// Instantiate activates a free copy (or makes a new one when none is free) and Destroy returns it
    /// after the delay instead of destroying it.
    /// </summary>
    public class InstancePool
    {
        readonly GameObject m_prefab;
        readonly Stack<GameObject> m_free = new Stack<GameObject>();
        readonly HashSet<GameObject> m_used = new HashSet<GameObject>();
        // Times each copy was handed out, so a late return from an earlier use is ignored.
        readonly Dictionary<GameObject, int> m_uses = new Dictionary<GameObject, int>();

        public InstancePool(GameObject prefab, int count)
        {
            m_prefab = prefab;
            for (int i = 0; i < count; i++)
            {
                GameObject go = Object.Instantiate(prefab);
                go.SetActive(false);
                m_free.Push(go);
            }
        }

        public GameObject Instantiate()
        {
            return Instantiate(m_prefab.transform.position, m_prefab.transform.rotation);
        }

        public GameObject Instantiate(Vector3 position, Quaternion rotation)
        {
            GameObject go = null;
            // Copies destroyed from outside (e.g. by a scene load) are dropped.
            while (go == null && m_free.Count > 0)
                go = m_free.Pop();
            if (go == null)
                go = Object.Instantiate(m_prefab, position, rotation);
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.SetActive(true);
            int uses;
            m_uses.TryGetValue(go, out uses);
            m_uses[go] = uses + 1;
            m_used.Add(go);
            return go;
        }

        /// <summary>Returns the copy to the pool after delay seconds (at once for 0).</summary>
        public void Destroy(GameObject go, float delay)
        {
            if (!m_used.Contains(go))
                return;
            int uses = m_uses[go];
            if (delay <= 0f)
                Return(go, uses);
            else
                AssetRunner.Run(ReturnLater(go, uses, delay));
        }

        IEnumerator ReturnLater(GameObject go, int uses, float delay)
        {
            yield return new WaitForSeconds(delay);
            Return(go, uses);
        }

        void Return(GameObject go, int uses)
        {
            if (!m_used.Contains(go) || m_uses[go] != uses)
                return;
            m_used.Remove(go);
            if (go == null)
                return;
            go.SetActive(false);
            m_free.Push(go);
        }

        /// <summary>Destroys every copy, free or in use, and with destroyPrefab the prefab too.</summary>
        public void CleanUp(bool destroyPrefab)
        {
            foreach (var go in m_free)
                Object.Destroy(go);
            foreach (var go in m_used)
                Object.Destroy(go);
            m_free.Clear();
            m_used.Clear();
            m_uses.Clear();
            if (destroyPrefab)
                Object.Destroy(m_prefab);
        }
    }
}
