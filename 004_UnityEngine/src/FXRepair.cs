/*
 * Mounts a repair effect on the owner's wing plane at its weapon point and keeps it aimed at the
 * owner on every normal update. The repair is delivered once the end animation starts.
 */
using UnityEngine;
using Protocols;

/// <summary>
/// 维修
/// 飞机召唤小飞机修自己
/// </summary>
public class FXRepair : FXBase 
{
    Vector3 repairPosOrigin;
    // Use this for initialization
    private void Start()
    {
        WingPlane wingPlane = ((Aircraft)owner).sfxManager.GetWingPlane(skillIndex);
        transform.SetParent(wingPlane.GetWeaponPoint(skillConfig, false), false);
        transform.localPosition = Vector3.zero;
        repairPosOrigin = transform.localPosition;
        transform.LookAt(owner.transform);
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        base.NormalUpdate(progress, relativeProgress);
        transform.LookAt(owner.transform);
    }

    protected override void OnEndAnimUpdateStart()
    {
        base.OnEndAnimUpdateStart();
        // Net players receive the effect through HitBy with every result mask; for other owners,
        // Apply runs on the owner directly.
        if (owner.IsNetPlayer())
        {
            owner.HitBy(this, EResultMask.EMASK_ALL);
        }
        else
        {
            Apply(owner, true);
        }
    }
}
