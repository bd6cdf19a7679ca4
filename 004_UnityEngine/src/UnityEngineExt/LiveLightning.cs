using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>
    /// Procedural lightning: bolts between pairs of points (CreatePairs) or from a centre out to a
    /// sphere (CreateBall), drawn as one mesh of flat ribbons. Each bolt is a polyline of segments
    /// whose inner points jitter sideways; the shape is rebuilt rate times a second while playing.
    /// </summary>
    public class LiveLightning
    {
        readonly int m_boltCount;
        readonly int m_segments;
        readonly float m_minJitter, m_maxJitter;
        readonly Color m_color;
        readonly float m_rate;
        readonly float m_width;
        readonly float m_endFade;

        Material m_material;
        GameObject m_object;
        Mesh m_mesh;
        MeshRenderer m_renderer;
        Vector3[] m_pairs;
        Vector3 m_ballCenter;
        float m_ballRadius;
        bool m_ball;
        bool m_playing;
        float m_endTime;
        float m_nextBuild;

        /// <param name="boltCount">bolts drawn at once</param>
        /// <param name="segments">segments per bolt</param>
        /// <param name="minJitter">least sideways offset of an inner point, as a share of the bolt's length</param>
        /// <param name="maxJitter">largest sideways offset, as a share of the bolt's length</param>
        /// <param name="color">vertex colour</param>
        /// <param name="rate">shape changes per second</param>
        /// <param name="width">ribbon width</param>
        /// <param name="endFade">alpha taken off at both ends of a bolt (0 none, 1 all)</param>
        public LiveLightning(int boltCount, int segments, float minJitter, float maxJitter, Color color, float rate, float width, float endFade)
        {
            m_boltCount = boltCount;
            m_segments = segments;
            m_minJitter = minJitter;
            m_maxJitter = maxJitter;
            m_color = color;
            m_rate = rate;
            m_width = width;
            m_endFade = endFade;
        }

        public Material material
        {
            get { return m_material; }
            set
            {
                m_material = value;
                if (m_renderer != null)
                    m_renderer.sharedMaterial = value;
            }
        }

        /// <summary>Bolts between points[0]-points[1], points[2]-points[3], ... in the parent's space.</summary>
        public void CreatePairs(Transform parent, Vector3[] points)
        {
            m_ball = false;
            m_pairs = points;
            Create(parent);
        }

        /// <summary>Bolts from center out to random points at radius, in the parent's space.</summary>
        public void CreateBall(Transform parent, Vector3 center, float radius)
        {
            m_ball = true;
            m_ballCenter = center;
            m_ballRadius = radius;
            m_pairs = new Vector3[m_boltCount * 2];
            Create(parent);
        }

        void Create(Transform parent)
        {
            m_object = new GameObject("LiveLightning");
            m_object.transform.SetParent(parent, false);
            m_mesh = new Mesh();
            m_mesh.MarkDynamic();
            m_object.AddComponent<MeshFilter>().sharedMesh = m_mesh;
            m_renderer = m_object.AddComponent<MeshRenderer>();
            m_renderer.sharedMaterial = m_material;
            m_renderer.enabled = false;
        }

        /// <summary>Shows the lightning for duration seconds; a negative duration plays until Stop.</summary>
        public void Play(float duration)
        {
            m_playing = true;
            m_endTime = duration < 0f ? float.MaxValue : Time.time + duration;
            m_nextBuild = 0f;
            m_renderer.enabled = true;
            Build();
        }

        public void Stop()
        {
            m_playing = false;
            if (m_renderer != null)
                m_renderer.enabled = false;
        }

        public void Update()
        {
            if (!m_playing)
                return;
            if (Time.time >= m_endTime)
                Stop();
            else if (Time.time >= m_nextBuild)
                Build();
        }

        void Build()
        {
            m_nextBuild = Time.time + 1f / m_rate;
            int bolts = Mathf.Min(m_boltCount, m_pairs.Length / 2);
            int points = m_segments + 1;
            var vertices = new Vector3[bolts * points * 2];
            var colors = new Color[vertices.Length];
            var triangles = new int[bolts * m_segments * 6];
            int v = 0, t = 0;
            for (int b = 0; b < bolts; b++)
            {
                if (m_ball)
                {
                    m_pairs[b * 2] = m_ballCenter;
                    m_pairs[b * 2 + 1] = m_ballCenter + Random.onUnitSphere * m_ballRadius;
                }
                Vector3 start = m_pairs[b * 2], end = m_pairs[b * 2 + 1];
                Vector3 along = end - start;
                Vector3 side = Vector3.Cross(along, Vector3.up);
                if (side == Vector3.zero)
                    side = Vector3.Cross(along, Vector3.right);
                side = side.normalized;
                for (int i = 0; i < points; i++)
                {
                    float f = (float)i / m_segments;
                    Vector3 p = start + along * f;
                    // The end points stay where they are; the inner ones jitter sideways.
                    if (i > 0 && i < m_segments)
                        p += Random.onUnitSphere * (Random.Range(m_minJitter, m_maxJitter) * along.magnitude);
                    Color c = m_color;
                    if (i == 0 || i == m_segments)
                        c.a *= 1f - m_endFade;
                    vertices[v] = p - side * (m_width * 0.5f);
                    vertices[v + 1] = p + side * (m_width * 0.5f);
                    colors[v] = colors[v + 1] = c;
                    if (i > 0)
                    {
                        triangles[t++] = v - 2; triangles[t++] = v; triangles[t++] = v - 1;
                        triangles[t++] = v - 1; triangles[t++] = v; triangles[t++] = v + 1;
                    }
                    v += 2;
                }
            }
            m_mesh.vertices = vertices;
            m_mesh.colors = colors;
            m_mesh.triangles = triangles;
        }
    }
}
