/*
 * Runs a sprint effect on the owner's hull mesh. When the effect begins, it applies speed and
 * effect results to the owner. On every update it scans the battle room's aircraft, and any other
 * aircraft within DamageRadius whose collider a ray from the owner hits gets bounced and receives
 * velocity, speed and effect results. It does this once per aircraft, tracked by m_pass.
 */
using System.Collections.Generic;
using Protocols;
using UnityEngine;

public class FXSprint : FXBase
{
    private Material m_Mat;
    private Bounds m_bounds;

    private float m_UvRate;
    //经过的玩家
    private List<Aircraft> m_pass = new List<Aircraft>();

    private void Awake()
    {
        m_isChildOfEntity = true;
    }

    private void Start()
    {
        transform.localScale = Vector3.one;
        gameObject.GetComponent<MeshFilter>().sharedMesh = owner.GetComponent<Aircraft>().Hull;
        m_bounds = gameObject.GetComponent<MeshFilter>().sharedMesh.bounds;
        m_Mat = gameObject.GetComponent<MeshRenderer>().material;
    }

    protected override void OnBeginAnimUpdateStart()
    {
        Apply(owner, true, (EResultMask)(EAttrMask.SPEED | EAttrMask.EFFECT));
    }

    protected override void BeginAnimUpdate(float progress, float relativeProgress)
    {
        NormalUpdate(0, 0);
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        List<Aircraft> aircrafts;
        Vector3 tmp;

        aircrafts = BattleRoom.Instance.m_aircrafts;

        for (int i = 0; i < aircrafts.Count; i++)
        {
            // The owner is matched by IdentID, so it never bounces itself.
            if (Equals(aircrafts[i].IdentID, owner.IdentID))
                continue;


            // The distance check is cheap, and the collider raycast then confirms the ray from the
            // owner actually reaches the target within DamageRadius.
            Collider c = aircrafts[i].gameObject.GetComponent<Collider>();
            tmp = aircrafts[i].transform.position - owner.transform.position;
            //判断是否在作用范围内
            if (tmp.magnitude > skillConfig.DamageRadius)
                continue;

            RaycastHit info;
            if (!c.Raycast(new Ray(owner.transform.position, tmp), out info, skillConfig.DamageRadius))
                continue;

            // m_pass keeps each aircraft to one bounce and one Apply per sprint.
            if (m_pass.Contains(aircrafts[i]))
                continue;

            Vector3 dir = new Vector3();
            dir = info.normal;
            // Combines the inverted hit normal with the owner-to-target direction, pushing the
            // target away from the owner.
            dir = -dir + tmp.normalized;
            dir.Normalize();
            //计算碰撞力
            float v = aircrafts[i].GetComponent<AircraftControl>().CalculateBounce(dir, 1f, info.point, owner.GetComponent<AircraftControl>());

            m_pass.Add(aircrafts[i]);
            Apply(aircrafts[i], true, (EResultMask)(EAttrMask.VELOCITY | EAttrMask.SPEED | EAttrMask.EFFECT));
        }
    }

    protected override void EndAnimUpdate(float progress, float relativeProgress)
    {
    }
}
