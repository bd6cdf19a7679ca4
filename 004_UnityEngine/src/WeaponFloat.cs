/*
 * Makes an object hover around its starting local position with smooth random drift in x and y.
 */
using UnityEngine;

public class WeaponFloat : MonoBehaviour
{
    private Vector3 m_localPos;

    private float m_phaseBias;

    // Use this for initialization
    void Start()
    {
        // Random phase gives each instance its own noise track, so several floating objects do not
        // move in step.
        m_phaseBias = Random.Range(0.0f, 1.0f);

        m_localPos = transform.localPosition;

        OnFloat();
    }

    // Update is called once per frame
    void Update()
    {
        OnFloat();
    }

    private void OnFloat()
    {
        // Noise is remapped from about 0..1 to -1..1, so drift stays within roughly one unit.
        Vector3 drift = new Vector3((Mathf.PerlinNoise(Time.time, m_phaseBias) - 0.5f) * 2.0f,
            (Mathf.PerlinNoise(m_phaseBias, Time.time) - 0.5f) * 2.0f, 0);

        transform.localPosition = m_localPos + drift;
    }
}
