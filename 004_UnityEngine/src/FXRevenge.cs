/*
 * Drives a three-phase projectile effect. In the begin phase it rises from the owner's
 * RevengePoint in owner-local space and turns toward the target after half progress. In the normal
 * phase it detaches and accelerates from an owner-relative start point toward the target, applying
 * itself within the damage radius. In the end phase it swaps its visuals for fire once, spawns
 * debris at the linecast hit point when the owner is a net player, and fades the trail.
 */
using UnityEngine;
using DG.Tweening;

public class FXRevenge : FXBase
{
    //速度et =v_t*t+0.5*a*t^2;
    //已知时间t内走et的距离，求v_t
    //v_t=(et-0.5*a*t^2)/t
    float radius;

    Vector3 startPos;
    float createTime;
    float currSpeed;
    float speed;

    Vector3 desPosition;
    Transform ownerTransform;
    float accelerate;

    Transform dragon;
    Transform wing;
    Transform fire;
    TrailRenderer trail;
    Color trailColor;
    Light coreLight;
    ParticleSystem fireBall;
    bool isArrived = false;
    bool readyDelete = false;
    Vector3 moveOffset;
    Vector3 currentPos;

    private void Start()
    {
        radius = skillConfig.DamageRadius;
        Aircraft ownerPlane = owner as Aircraft;
        // Only an Aircraft owner parents the effect; moveOffset starts at RevengePoint so the
        // begin phase climbs from there.
        if (ownerPlane)
        {
            transform.SetParent(owner.transform, false);
            transform.localPosition = ownerPlane.RevengePoint;
            transform.forward = owner.transform.up;
            moveOffset = ownerPlane.RevengePoint;
        }
        startPos = transform.position;

        // DestroyFx is called without returning, so the rest of the setup below still runs.
        if (target == null)
            DestroyFx(true);

        speed = 10f;
        ownerTransform = owner.transform;
        accelerate = 150f;
        createTime = Time.time;
        dragon = transform.GetChild(0);
        wing = transform.Find(CommonParams.WINGS);
        fire = transform.Find(CommonParams.FIRE);
        trail = transform.Find(CommonParams.FIRE_TRAIL).GetComponent<TrailRenderer>();
        trailColor = trail.material.GetColor(CommonParams.TINT_COLOR);
        coreLight = gameObject.GetComponentInChildren<Light>();
        fireBall = fire.Find(CommonParams.FIRE_BALL).GetComponent<ParticleSystem>();
        currentPos = transform.position;
    }

    /// <summary>
    /// Begins the anim update. 翅膀飞行阶段
    /// </summary>
    protected override void BeginAnimUpdate(float progress, float relativeProgress)
    {
        base.BeginAnimUpdate(progress, relativeProgress);
        float startY = 15;
        if (progress > 0.5f)
        {
            trail.time = 0.5f;
            // A new 0.125 s look tween toward the target's current position is started on every
            // frame past half progress.
            transform.DOLookAt(target.transform.position, 0.125f, AxisConstraint.None);
        }
        // Climbs 15 units per second along local Y; at 60 fps that is about 0.25 units per frame.
        moveOffset = moveOffset + new Vector3(0, startY * Time.smoothDeltaTime, 0);
        transform.localPosition = moveOffset;
    }

    /// <summary>
    /// 翅膀去索敌
    /// The normal state anim update.
    /// </summary>
    protected override void OnNormalAnimUpdateStart()
    {
        base.OnNormalAnimUpdateStart();
        // Stores the start point as an offset from the owner, so the flight origin keeps following
        // the owner after detaching.
        currentPos = transform.position - owner.transform.position;
        //分离 影响翅膀的飞行方向
        transform.SetParent(null, true);
        if (IsTargetActive())
        {
            // Resets the speed and clock so the travelled distance in NormalUpdate starts from
            // zero.
            currSpeed = 0f;
            createTime = Time.time;
        }
        else
            Cancle();
    }

    /// <summary>
    /// 翅膀跟踪目标飞机
    /// <remarks>
    /// 用简单匀加速运动来表现
    /// </remarks>
    /// </summary>
    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        base.NormalUpdate(progress, relativeProgress);
        trail.material.mainTextureOffset += new Vector2(-1, 0) * Time.smoothDeltaTime;
        if (!IsTargetActive())
        {
            Cancle();
            return;
        }
        float sqrtH = Vector3.Distance(owner.transform.position + currentPos, target.transform.position);
        float intervalTime = Time.time - createTime;
        // The fraction is travelled distance v*t + 0.5*a*t² over the total gap; with v=0, a=150
        // and t=0.2 s that is 3 units, or 0.1 of a 30-unit gap. Lerp clamps at 1, so the effect
        // stops on the target.
        transform.position = Vector3.Lerp(owner.transform.position + currentPos, target.transform.position, (currSpeed * intervalTime + 0.5f * accelerate * intervalTime * intervalTime) / sqrtH);
        //直线断开伤害线操作
        if (Vector3.Distance(transform.position, target.transform.position) < radius)
        {
            Apply(target, true);
        }
        transform.LookAt(target.transform);
    }

    /// <summary>
    /// Ends the anim update.
    /// </summary>
    protected override void EndAnimUpdate(float progress, float relativeProgress)
    {
        base.EndAnimUpdate(progress, relativeProgress);

        // isArrived limits the visual swap and the linecast to the first end-phase update.
        if (!isArrived)
        {
            isArrived = true;

            dragon.GetComponent<MeshRenderer>().enabled = false;

            ParticleSystem[] pss = wing.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0, length = pss.Length; i < length; i++)
            {
                ParticleSystem ps = pss[i];
                ps.Stop();
            }

            pss = fire.GetComponentsInChildren<ParticleSystem>();

            for (int i = 0, length = pss.Length; i < length; ++i)
            {
                ParticleSystem ps = pss[i];
                ps.Play();
            }
            var animParam = fire.GetComponent<AnimationParameter>();
            animParam.TuneLightIntensityBySize(coreLight, false);
            if (owner.IsNetPlayer())
            {
                //射线判断 龙直线主碰撞角度
                RaycastHit hit;
                // Tests from 10 units behind to 100 units ahead along the facing, against solid
                // layers only.
                if (Physics.Linecast(transform.position - transform.forward * 10, transform.position + transform.forward * 100, out hit, GameLayers.SolidMask))
                {
                    var physicMat = MapMaterialManager.GetPhysicMaterial(hit.collider, hit.triangleIndex);
                    Singleton<EffectManager>.Instance.FragmentFallAt(ref hit, transform.forward, physicMat, FragmentSize.Big);
                }
            }
        }

        trail.material.mainTextureOffset += new Vector2(-1, 0) * Time.smoothDeltaTime;
        // Color.Lerp clamps progress*4, so the tint reaches clear at progress 0.25.
        trail.material.SetColor(CommonParams.TINT_COLOR, Color.Lerp(trailColor, Color.clear, progress * 4f));
    }
    /// <summary>
    /// Cleans up.
    /// </summary>
    protected override void CleanUp()
    {
        // Reading trail.material created a per-renderer material copy, which is not freed with the
        // object and is destroyed here.
        Destroy(trail.material);
    }
}
