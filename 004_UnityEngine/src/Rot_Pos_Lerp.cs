using UnityEngine;

/// <summary>
/// Eases an aircraft into its start slot during the start sequence (Aircraft.PreStart); StartFly
/// removes it.
/// </summary>
public class Rot_Pos_Lerp : MonoBehaviour
{
    private Vector3 m_position;
    private Quaternion m_rotation;

    public void Init(Vector3 position, Vector3 direction)
    {
        m_position = position;
        m_rotation = Quaternion.LookRotation(direction);
    }

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, m_position, Time.deltaTime * 2f);
        transform.rotation = Quaternion.Slerp(transform.rotation, m_rotation, Time.deltaTime * 2f);
    }
}
