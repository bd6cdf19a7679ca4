using System.Collections.Generic;
using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>
    /// The race path of a map and one aircraft's progress along it. The children of the path root,
    /// in order, are the path nodes (the first is the spawn point); a node's children whose names
    /// start with "PowerUp" are its power-ups and those whose names contain "Turret" are turret
    /// markers. A lap runs from the first node to the last; the next lap goes on from there, shifted
    /// by LapOffset (last node minus first), unless the path loops back, when the last node leads
    /// back to the first. Distance counts from the first node over all laps; PositionFromDistance
    /// gives the point on the first lap, so callers add LapOffset past MaxDistance.
    /// </summary>
    public class RacePathNew
    {
        /// <summary>What one Progress step found.</summary>
        public struct ProgressResult
        {
            public bool correctDirection;
            public bool finished;
            public bool newLap;
            public Vector3 projectedPosition;
            public Vector3 projectedDirection;
        }

        private readonly List<Transform> m_pathNodes = new List<Transform>();
        private readonly List<List<Transform>> m_itemsOfPathNodes = new List<List<Transform>>();
        private readonly List<Transform> m_powerUps = new List<Transform>();
        private readonly List<Transform> m_turrets = new List<Transform>();
        private readonly List<float> m_nodeDistances = new List<float>();
        protected Transform m_owner;
        private readonly int m_laps;
        private bool m_loopback;
        private float m_maxDistance;
        private int m_segment;
        private int m_lap;
        private float m_distance;

        /// <param name="pathRoot">Parent of the path nodes.</param>
        /// <param name="owner">The aircraft whose progress Progress follows; null for the map's own path.</param>
        /// <param name="laps">Laps to the finish.</param>
        public RacePathNew(Transform pathRoot, Transform owner, int laps)
        {
            m_owner = owner;
            m_laps = laps;
            for (int i = 0; i < pathRoot.childCount; i++)
            {
                Transform node = pathRoot.GetChild(i);
                List<Transform> items = new List<Transform>();
                for (int j = 0; j < node.childCount; j++)
                {
                    Transform child = node.GetChild(j);
                    if (child.name.StartsWith("PowerUp"))
                    {
                        items.Add(child);
                    }
                    else if (child.name.Contains("Turret"))
                    {
                        m_turrets.Add(child);
                    }
                }
                m_pathNodes.Add(node);
                m_itemsOfPathNodes.Add(items);
                m_powerUps.AddRange(items);
            }
            Measure();
        }

        /// <summary>A looped path through nodes, starting at start.</summary>
        protected RacePathNew(Transform[] nodes, Transform start)
        {
            m_laps = int.MaxValue;
            int first = System.Array.IndexOf(nodes, start);
            for (int i = 0; i < nodes.Length; i++)
            {
                m_pathNodes.Add(nodes[(Mathf.Max(first, 0) + i) % nodes.Length]);
                m_itemsOfPathNodes.Add(new List<Transform>());
            }
            m_loopback = true;
            Measure();
        }

        public List<Transform> PathNodes { get { return m_pathNodes; } }
        public List<List<Transform>> ItemsOfPathNodes { get { return m_itemsOfPathNodes; } }
        public List<Transform> PowerUps { get { return m_powerUps; } }
        public List<Transform> Turrets { get { return m_turrets; } }
        public Transform SpawnPoint { get { return m_pathNodes[0]; } }
        /// <summary>Length of one lap.</summary>
        public float MaxDistance { get { return m_maxDistance; } }
        public float Distance { get { return m_distance; } }
        /// <summary>The node the aircraft flies toward.</summary>
        public int NextNode { get { return (m_segment + 1) % m_pathNodes.Count; } }

        public Vector3 LapOffset
        {
            get { return m_loopback || m_pathNodes.Count == 0 ? Vector3.zero : m_pathNodes[m_pathNodes.Count - 1].position - m_pathNodes[0].position; }
        }

        /// <summary>With loopback the last node leads back to the first and a lap has no offset.</summary>
        public void SetLoopback(bool loopback)
        {
            m_loopback = loopback;
            Measure();
            SetDistance(m_distance, false);
        }

        private int SegmentCount { get { return m_loopback ? m_pathNodes.Count : m_pathNodes.Count - 1; } }

        private void Measure()
        {
            m_nodeDistances.Clear();
            m_maxDistance = 0f;
            for (int i = 0; i < SegmentCount; i++)
            {
                m_nodeDistances.Add(m_maxDistance);
                m_maxDistance += Vector3.Distance(m_pathNodes[i].position, m_pathNodes[(i + 1) % m_pathNodes.Count].position);
            }
        }

        private Vector3 SegmentStart(int segment) { return m_pathNodes[segment].position; }
        private Vector3 SegmentEnd(int segment) { return m_pathNodes[(segment + 1) % m_pathNodes.Count].position; }

        /// <summary>Segment and fraction along it of a distance, wrapped onto the first lap.</summary>
        private int Locate(float distance, out float t)
        {
            t = 0f;
            if (SegmentCount <= 0 || m_maxDistance <= 0f)
            {
                return 0;
            }
            float local = Mathf.Repeat(Mathf.Max(distance, 0f), m_maxDistance);
            int segment = SegmentCount - 1;
            while (segment > 0 && m_nodeDistances[segment] > local)
            {
                segment--;
            }
            float length = Vector3.Distance(SegmentStart(segment), SegmentEnd(segment));
            t = length > 0f ? Mathf.Clamp01((local - m_nodeDistances[segment]) / length) : 0f;
            return segment;
        }

        /// <summary>Moves the aircraft's progress to distance, and with moveOwner the aircraft too.</summary>
        public void SetDistance(float distance, bool moveOwner)
        {
            float t;
            m_segment = Locate(distance, out t);
            m_lap = m_maxDistance > 0f ? (int)Mathf.Floor(Mathf.Max(distance, 0f) / m_maxDistance) : 0;
            m_distance = distance;
            if (moveOwner && m_owner != null && SegmentCount > 0)
            {
                Vector3 position = Vector3.zero;
                Quaternion rotation = Quaternion.identity;
                int node = 0;
                PositionFromDistance(distance, ref position, ref rotation, ref node);
                m_owner.position = position + LapOffset * m_lap;
                m_owner.rotation = rotation;
            }
        }

        public Vector3 PositionFromDistance(float distance)
        {
            Vector3 position = Vector3.zero;
            Quaternion rotation = Quaternion.identity;
            int node = 0;
            PositionFromDistance(distance, ref position, ref rotation, ref node);
            return position;
        }

        /// <summary>Point and heading on the first lap at distance, and the node after it.</summary>
        public void PositionFromDistance(float distance, ref Vector3 position, ref Quaternion rotation, ref int nextNode)
        {
            if (SegmentCount <= 0)
            {
                if (m_pathNodes.Count > 0)
                {
                    position = m_pathNodes[0].position;
                    rotation = m_pathNodes[0].rotation;
                }
                return;
            }
            float t;
            int segment = Locate(distance, out t);
            int next = (segment + 1) % m_pathNodes.Count;
            position = Vector3.Lerp(SegmentStart(segment), SegmentEnd(segment), t);
            rotation = Quaternion.Slerp(m_pathNodes[segment].rotation, m_pathNodes[next].rotation, t);
            nextNode = next;
        }

        /// <summary>
        /// Follows the owner: projects it onto the path, moving on to the next segments (and laps)
        /// it has passed or back to the ones it has left behind.
        /// </summary>
        public ProgressResult Progress()
        {
            ProgressResult result = new ProgressResult();
            result.correctDirection = true;
            if (m_owner == null || SegmentCount <= 0)
            {
                return result;
            }
            float t = 0f;
            for (int step = 0; step <= SegmentCount; step++)
            {
                Vector3 offset = LapOffset * m_lap;
                Vector3 from = SegmentStart(m_segment) + offset;
                Vector3 along = SegmentEnd(m_segment) + offset - from;
                t = along.sqrMagnitude > 0f ? Vector3.Dot(m_owner.position - from, along) / along.sqrMagnitude : 1f;
                if (t >= 1f)
                {
                    if (++m_segment >= SegmentCount)
                    {
                        m_segment = 0;
                        m_lap++;
                        result.newLap = true;
                    }
                }
                else if (t < 0f && (m_segment > 0 || m_lap > 0))
                {
                    if (--m_segment < 0)
                    {
                        m_segment = SegmentCount - 1;
                        m_lap--;
                    }
                }
                else
                {
                    break;
                }
            }
            t = Mathf.Clamp01(t);
            Vector3 start = SegmentStart(m_segment) + LapOffset * m_lap;
            Vector3 direction = SegmentEnd(m_segment) - SegmentStart(m_segment);
            m_distance = m_lap * m_maxDistance + m_nodeDistances[m_segment] + direction.magnitude * t;
            result.projectedPosition = start + direction * t;
            result.projectedDirection = direction.normalized;
            result.correctDirection = Vector3.Dot(m_owner.forward, result.projectedDirection) >= 0f;
            result.finished = !m_loopback && m_distance >= (float)m_laps * m_maxDistance;
            return result;
        }

        /// <summary>The node whose stretch of the path holds distance.</summary>
        public Transform GetBlockFromDistance(float distance)
        {
            float t;
            return m_pathNodes[Locate(distance, out t)];
        }

        /// <summary>The node a power-up belongs to.</summary>
        public Transform GetBlockFromPowerUp(Transform powerUp)
        {
            return powerUp.parent;
        }

        public string GetBlockName(Transform block)
        {
            return block.name;
        }
    }
}
