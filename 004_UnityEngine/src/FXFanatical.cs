/*
 * Applies the skill's effect to attackable entities within DamageRadius, scanning once when the
 * normal animation phase starts. hitEntiry keeps every entity already hit, so each is affected at
 * most once per instance. In preview mode the effect follows its owner through the begin and
 * normal phases.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocols;

public class FXFanatical : FXBase
{
    List<Entity> hitEntiry;

    float mRadius;

    void Start()
    {
        hitEntiry = new List<Entity>();

        // Used directly as the hit radius: the squared-distance test below passes for entities
        // closer than DamageRadius.
        mRadius = skillConfig.DamageRadius;

        gameObject.name = "FanaticalFX";
    }

    protected override void OnNormalAnimUpdateStart()
    {
        base.OnNormalAnimUpdateStart();

        List<Entity> effectBullets = new List<Entity>();

        foreach (var entity in Entity.AllEntities)
        {
            Vector3 distance = entity.transform.position - transform.position;
            float dist = distance.sqrMagnitude;
            if (dist < mRadius * mRadius)
            {
                if (!hitEntiry.Contains(entity))
                {
                    if (entity.IsAttackableBy(owner, true, false))
                    {
                        hitEntiry.Add(entity);
                        effectBullets.Add(entity);
                    }
                }
            }
        }

        // A second loop lets the AllEntities enumeration finish before any effect is applied.
        foreach (var entity in effectBullets)
        {
            Apply(entity, true, (EResultMask)0xFF);
        }
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        base.NormalUpdate(progress, relativeProgress);

        if (GameInfo.PreviewMode)
        {
            transform.position = owner.transform.position;
        }
    }

    protected override void BeginAnimUpdate(float progress, float relativeProgress)
    {
        base.BeginAnimUpdate(progress, relativeProgress);

        // Outside preview mode the position is not changed here, so the effect stays where it is.
        if (GameInfo.PreviewMode)
        {
            transform.position = owner.transform.position;
        }
    }
}
