/*
 * Fires a bullet effect in a straight line and schedules its impact from travel distance and
 * speed. Start picks the impact point: the locked target if there is one, else the first solid
 * surface within range, or a wall effect in front of either. It then detaches the bullet and
 * impact effect from this object. NormalUpdate moves the bullet each frame and, once the scheduled
 * time passes, either applies the hit to the target or cancels. EndAnimUpdate plays the impact
 * once, and CleanUp destroys the detached objects.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class FXGun : FXBase
{
    #region 配置数据
    private float range;            //射程距离
    private float speed;            //子弹速度
    #endregion

    #region 运行时数据
    private bool isHit;
    private float explodeTime;      //爆炸时间
    private RaycastHit hitInfo;     //击中信息
    #endregion

    #region 组件
    private Transform bullet;       //抛物体
    private Transform rendTf;       //渲染器
    private Transform fx;           //特效
    private bool hitTarget;         //是否有目标
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        m_calcBySponsor = true;
        m_isChildOfEntity = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        range = skillConfig.AttackRange;
        speed = skillConfig.MoveSpeed;

        // The first 50 units of the distance are not counted as flight time. For example, a target
        // 550 away at speed 500 explodes 1 second after Start. A distance under 50 gives a time
        // already past, so the hit lands on the first update.
        float shotOffset = 50;
        Vector3 shotDir = base.transform.forward;

        if (target)
        {
            hitTarget = true;
            Vector3 toTarget = target.transform.position - base.transform.position;
            explodeTime = Time.time + (toTarget.magnitude - shotOffset) / speed;
        }
        else
        {
            hitTarget = false;
            // If there is no target and this ray misses, explodeTime stays 0. The bullet then
            // flies without ever exploding or playing an impact.
            if (Physics.Raycast(base.transform.position, base.transform.forward, out hitInfo, range, GameLayers.SolidMask))
            {
                Vector3 toHit = hitInfo.point - base.transform.position;
                explodeTime = Time.time + (toHit.magnitude - shotOffset) / speed;
            }
        }

        RaycastHit wallHit;
        float checkDst = Vector3.Distance(hitTarget ? target.transform.position : hitInfo.point, base.transform.position);
        // A wall effect between the shooter and the chosen point intercepts the shot. It becomes
        // the impact point, and hitTarget is cleared, so the target is not damaged.
        if (Physics.Raycast(base.transform.position, base.transform.forward, out wallHit, checkDst, GameLayers.WeaponMask))
        {
            FXBase targetFx = wallHit.collider.GetComponent<FXBase>();
            if (targetFx)
            {
                if (targetFx is FXWall)
                {
                    hitTarget = false;
                    Vector3 toWall = wallHit.point - base.transform.position;
                    explodeTime = Time.time + (toWall.magnitude - shotOffset) / speed;
                    hitInfo = wallHit;
                }
            }
        }

        bullet = base.transform.Find("Bullet");
        // Unparenting lets the bullet travel in world space without following the owner. The
        // random offset of 0 to 25 units along the shot staggers bullets fired together.
        bullet.parent = null;
        bullet.forward = shotDir;
        bullet.position += shotDir * UnityEngine.Random.Range(0f, 25f);

        rendTf = base.transform.Find("Bullet_Trail");
        // The trail particles are left stopped while the owner is stealthed.
        if (!owner.HasState(BufferState.Stealth))
        {
            ParticleSystem[] fxs = rendTf.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < fxs.Length; ++i)
            {
                ParticleSystem ps = fxs[i];
                ps.Play();
            }
        }

        AnimationParameter animParam = rendTf.gameObject.GetComponent<AnimationParameter>();
        animParam.TuneLightIntensityBySize(rendTf.GetComponent<Light>(), false);
        animParam.TuneGameObjectActivation(rendTf.gameObject);

        fx = base.transform.Find("Point_Charge");
        // Detached so the impact effect can be placed at the hit point. CleanUp destroys it only
        // while it is still unparented.
        fx.parent = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        bullet.position += bullet.forward * Time.smoothDeltaTime * speed;
        // Zero means Start found no impact point, so no hit is ever resolved.
        if (explodeTime == 0f)
        {
            return;
        }
        if (Time.time < explodeTime)
        {
            return;
        }
        // The target is checked again because it may have been destroyed during the flight. In
        // that case, or when a wall or surface was hit, the shot is cancelled instead.
        if (hitTarget && target)
        {
            Apply(target);
        }
        else
        {
            Cancle();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void EndAnimUpdate(float progress, float relativeProgress)
    {
        // The isHit flag makes the impact run only once, however often this is called.
        if (isHit)
        {
            return;
        }
        isHit = true;
        bullet.gameObject.SetActive(false);
        if (explodeTime <= 0f)
        {
            return;
        }

        Vector3 burstPoint = hitInfo.point;
        Vector3 burstNormal = hitInfo.normal;
        // Aircraft targets use their own splash transform instead of the raycast point. Other
        // surfaces get debris chosen from the physic material of the hit triangle.
        if (hitTarget)
        {
            Aircraft aircraft = target as Aircraft;
            if (aircraft)
            {
                Transform bulletBurst = aircraft.GetBulletSplashTransform();
                burstPoint = bulletBurst.position;
                burstNormal = bulletBurst.forward;
            }
        }
        else
        {
            MapMaterialConfig hitMaterial = MapMaterialManager.GetPhysicMaterial(hitInfo.collider, hitInfo.triangleIndex);
            Singleton<EffectManager>.Instance.FragmentFallAt(ref hitInfo, base.transform.forward, hitMaterial, FragmentSize.Mini);
        }

        fx.position = burstPoint;
        // Orients the effect so its forward axis follows the surface normal.
        fx.LookAt(burstPoint + burstNormal);
        fx.GetComponent<ParticleSystem>().Play();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void CleanUp()
    {
        if (bullet != null)
        {
            if (bullet.parent == null)
            {
                Destroy(bullet.gameObject);
            }
        }
        if (fx != null)
        {
            if (fx.parent == null)
            {
                Destroy(fx.gameObject);
            }
        }
    }
}
