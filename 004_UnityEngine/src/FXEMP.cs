/*
 * Expands a pulse around its owner that applies the skill's effect once to each attackable entity
 * it reaches. Start sets the target size and gives the halo and its "Ball" child the effect's
 * Duration. Each normal-phase update then grows mCurrentRadius toward that size, moves the effect
 * onto the owner and records hits in mBulletsHit so later frames skip them. Hit aircraft also get
 * a lightning effect.
 */
using UnityEngine;
using System. Collections.Generic;
using Protocols;

public class FXEMP : FXBase
{
    /// <summary>
    /// Target size, used directly as the local scale; the hit test treats it as a diameter, so
    /// entities count as inside within half of it.
    /// </summary>
    float mRadius;
    float mCurrentRadius;

    bool mIsSelf;
    HashSet<Entity> mBulletsHit;

    Transform mSmallBall;

    void Start()
    {
        mSmallBall = transform.Find("Ball");

        // Doubling DamageRadius gives a diameter to match the scale; in the base-game sub mode a
        // Keeper owner uses a fixed 600 instead.
        mRadius = skillConfig.DamageRadius * 2;
        if (GameInfo.subMode == GameSubMode.BaseGameId)
        {
            if (owner is Keeper)
                mRadius = 600;
        }

        //光环
        AnimationParameter parameter1 = transform.GetComponent<AnimationParameter>();
        parameter1.lifeTime = Duration;
        parameter1.TuneMaterialTintColor(gameObject.GetComponent<MeshRenderer>().material, AnimationParameter.ColorBlendMode.Multiply);

        //球
        AnimationParameter parameter2 = mSmallBall.GetComponent<AnimationParameter>();
        parameter2.lifeTime = Duration;
        parameter2.TuneMaterialTintColor(mSmallBall.gameObject.GetComponent<MeshRenderer>().material, AnimationParameter.ColorBlendMode.Multiply);

        //指向
        mIsSelf = owner.GetComponent<Unit>().GetPlayerType() == PlaneType.self;
        if (!mIsSelf)
        {
            transform.LookAt(CameraControl.GetShotCamera().transform);
        }

        mBulletsHit = new HashSet<Entity>();
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        // mCurrentRadius starts at 0, so with mRadius 600 and relativeProgress 0.5 the first step
        // gives 300; it reaches mRadius when relativeProgress is 1.
        mCurrentRadius = Mathf.Lerp(mCurrentRadius, mRadius, relativeProgress);
        transform.position = owner.transform.position;

        // 销毁范围内的子弹
        List<Entity> bulletsToDestory = new List<Entity>();
        foreach (var entity in Entity.AllEntities)
        {
            if (entity is WingPlane)
            {
                continue;
            }
            Vector3 distance = entity.transform.position - transform.position;
            float dist = distance.sqrMagnitude;
            // Comparing squared distance with r²/4 tests distance < r/2: at mCurrentRadius 300,
            // entities within 150 units are hit.
            if (dist < mCurrentRadius * mCurrentRadius / 4)
            {
                if (mBulletsHit.Contains(entity))
                {
                    continue;
                }
                if (entity.IsAttackableBy(owner, true, false))
                {
                    mBulletsHit.Add(entity);
                    bulletsToDestory.Add(entity);
                }
            }
        }
        // Effects are applied only after the scan, so no Apply call runs while AllEntities is
        // being enumerated.
        foreach (var entity in bulletsToDestory)
        {
            Apply(entity, true, (EResultMask)0xFF);
        }

        foreach (var entity in bulletsToDestory)
        {
            Aircraft plane = entity.GetComponent<Aircraft>();
            if (plane)
            {
                plane.StartLightning(3);
            }
        }

        transform.localScale = Vector3.one * mCurrentRadius;
    }

    protected override void CleanUp()
    {

    }
}
