/*
 * Makes a mesh wave by offsetting each vertex from its original position every frame and writing
 * the result back into the mesh. Start caches the original vertices, so the offsets never build up
 * over frames.
 */
using UnityEngine;

public class WavingBackground : MonoBehaviour
{
    public float m_waveHeight;
    public float m_waveSpeed;
    private Mesh m_mesh;
    private Vector2[] m_uv;
    private Vector3[] m_vertices;
    private Vector3[] m_normals;
    private Vector3[] m_computedVertices;

    private void Start()
    {
        m_mesh = GetComponent<MeshFilter>().mesh;
        m_mesh.MarkDynamic();
        m_vertices = m_mesh.vertices;
        m_normals = m_mesh.normals;
        m_uv = m_mesh.uv;
        m_computedVertices = new Vector3[m_mesh.vertexCount];
    }

    private void Update()
    {
        for (int idx = 0; idx < m_mesh.vertexCount; idx++)
        {
            float height = (m_vertices[idx].y - m_vertices[idx].x / 1.5f);
            // Adds a fifth of the fractional part of x to the wave speed. For example, x = 2.5
            // gives 1.1, and x = -2.5 gives 0.9 because the cast truncates toward zero.
            float scale = 1 + (m_vertices[idx].x - (int)m_vertices[idx].x) / 5;
            float xwav = m_vertices[idx].x * 2 + Time.time * m_waveSpeed * scale;
            Vector3 waveV = new Vector3(Mathf.Sin(xwav),
                0, (height > 3 || height < -5) ? Mathf.Cos(xwav) / 2 : Mathf.Cos(xwav) / 16) * m_waveHeight;
            m_computedVertices[idx] = m_vertices[idx] + waveV;
        }

        m_mesh.vertices = m_computedVertices;
        m_mesh.RecalculateNormals();
    }
}
