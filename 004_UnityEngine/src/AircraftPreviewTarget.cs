/*
 * A unit attached to an aircraft at a local offset that any attacker may target; when hit, it runs
 * the supplied death callback and then destroys its own GameObject. Init sets the parent and the
 * callback, so it must run before any hit.
 */
using System;
using DG.Tweening;
using Protocols;
using UnityEngine;
using UnityEngineExt;
using Object = UnityEngine.Object;

public class AircraftPreviewTarget : Unit
{
    private Aircraft mLinkedAircraft;
    private Action mSlayCallback;

    public void Init(long Id, Aircraft self, Vector3 localpos, Action onDeath)
    {
        InitUnit(165.StaticData(), Id, PlaneType.aiPlayer, Id, true);

        mLinkedAircraft = self;
        // Passing false keeps local values, so the offset set next is relative to the aircraft.
        transform.SetParent(mLinkedAircraft.transform, false);

        transform.localPosition = localpos;
        mSlayCallback = onDeath;
    }

    void Start()
    {
    }

    protected override void Update()
    {
        base.Update();
    }

    public override Transform GetWeaponPoint(SkillConfig skillConfig, bool use = false)
    {
        // Every skill fires from the target's own position.
        return transform;
    }

    public override bool HitBy(FXBase skill, EResultMask resultType)
    {
        if (mSlayCallback != null)
            mSlayCallback();

        Destroy(gameObject);
        return true;
    }

    public override bool IsValid()
    {
        return true;
    }

    public override bool IsAttackableBy(Unit attacker, bool aoe, bool prewarm)
    {
        return true;
    }
}
