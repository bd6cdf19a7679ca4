/*
 * Runs a looping lightning effect between two bones of a tower and reports vehicles caught between
 * them. StartDynamic builds a LiveLightning that uses the tower mesh's material and six points
 * alternating between the two bones' local positions, then plays it. UpdateDynamic advances the
 * effect and sweeps a sphere from one bone toward the other.
 */
using UnityEngine;
using UnityEngineExt;

/// <summary>
/// 发射塔动画
/// </summary>
public class SpaceDynamic2 : BaseDynamic
{
    private GameObject m_tower;
    private Transform m_tf1;
    private Transform m_tf2;

    private LiveLightning m_lightning;

    protected override void StartDynamic()
    {
        m_tower = transform.Find("guanta02").gameObject;
        m_tf1 = transform.Find("Bone/Bone.002");
        m_tf2 = transform.Find("Bone/Bone.001");

        m_lightning = new LiveLightning(3, 4, 0f, 0.2f, Color.white, 10f, 0.1f, 0f);

        m_lightning.material = m_tower.GetComponent<MeshRenderer>().material;

        var pts = new Vector3[6];

        pts[0] = m_tf1.localPosition;
        pts[1] = m_tf2.localPosition;
        pts[2] = m_tf1.localPosition;
        pts[3] = m_tf2.localPosition;
        pts[4] = m_tf1.localPosition;
        pts[5] = m_tf2.localPosition;

        m_lightning.CreatePairs(m_tower.transform, pts);

        m_lightning.Play(-1f);
    }

    protected override void UpdateDynamic()
    {
        m_lightning.Update();

        Ray ray = new Ray(m_tf1.position, m_tf1.forward);
        RaycastHit rh;

        Vector3 offset = m_tf2.position - m_tf1.position;

        // The sphere has radius 10 and travels only the distance between the bones. The first
        // collider it hits on VehicleLayerMask is reported through onMapEvent as Hit.
        if (Physics.SphereCast(m_tf1.position, 10f, offset, out rh, offset.magnitude, VehicleLayerMask))
        {
            onMapEvent.Invoke(rh.collider.gameObject, MapEventType.Hit);

            Debug.Log(rh.collider.gameObject.name + "被" + MapEventType.Hit);
        }
    }
}
