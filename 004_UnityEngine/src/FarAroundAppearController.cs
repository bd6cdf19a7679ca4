using UnityEngine;
using UnityEngineExt;

/// <summary>
/// After the finish the aircraft flies on along its race path at its speed (Aircraft.DoFinish);
/// Formation removes it.
/// </summary>
public class FarAroundAppearController : MonoBehaviour
{
    private RacePathNew m_path;
    private Aircraft m_aircraft;
    private float m_distance;

    public void SetPath(RacePathNew path)
    {
        m_path = path;
        m_aircraft = GetComponent<Aircraft>();
        m_distance = m_aircraft.Distance;
    }

    void Update()
    {
        m_distance += m_aircraft.Speed * Time.deltaTime;
        m_path.SetDistance(m_distance, true);
    }
}
