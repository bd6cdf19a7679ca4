/*
 * A bomb effect that flies toward a predicted spot ahead of its target, then runs an expanding
 * ring that applies the skill's result to entities it reaches. When the begin phase starts, it
 * tweens toward a position predicted for BeginTime + Duration. When begin progress reaches 1, it
 * re-predicts over Duration and starts the bolt particles, light and line tuning. When normal
 * progress reaches 1, it starts the trail and shows the vibration ring, whose material the end
 * phase then scales and fades. The tweener is shared with CleanUp, which kills it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Protocols;
using System;
/// <summary>
/// FX implosion.
/// 炸弹爆炸特效
/// </summary>
public class FXImplosion : FXBase
{
    /// <summary>
    /// 爆炸半径
    /// </summary>
    float radius = 0;
    /// <summary>
    /// Current ring radius in the end phase; the damage check and the ring scale both use it.
    /// </summary>
    float r = 0;

    /// <summary>
    /// Starts as the line renderer's material; once normal progress reaches 1 it is replaced by the
    /// vibration ring's material, and the end-phase fade tints whichever was set last.
    /// </summary>
    Material fxMat;

    Color originalColor;

    Transform _explosion;

    AnimationParameter animationParameter = null;

    // 炸弹bolt引线
    LineRenderer lineRenderer;

    /// <summary>
    /// 上升特效
    /// </summary>
    ParticleSystem[] boltFX;

    /// <summary>
    /// 拖尾特效
    /// </summary>
    ParticleSystem[] trailFX;

    /// <summary>
    /// 震动环
    /// </summary>
    Transform stateVibration;

    // Record all entities hit by the explosion.
    HashSet<Entity> entities;

    /// <summary>
    /// Set true when normal progress reaches 1, and cleared during the normal phase when the local
    /// aircraft comes within range.
    /// </summary>
    bool isActiveColliders = false;

    /// <summary>
    /// Created with auto-kill off, so it survives completion until CleanUp kills it.
    /// </summary>
    Tweener moveTweener;
    Vector3 moveTargetPos;

    void Start()
    {
        ReplaceMaterial(gameObject);
        radius = skillConfig.DamageRadius;
        _explosion = transform.Find("fx_bomb_explosion02");
        _explosion.LookAt(_explosion.position + Vector3.up);
        animationParameter = _explosion.GetComponent<AnimationParameter>();
        lineRenderer = _explosion.GetComponent<LineRenderer>();
        // The line renderer traces the mesh's vertices in their stored order; the vertex count is
        // set first so every SetPosition index is valid.
        Vector3[] vertices = _explosion.GetComponent<MeshFilter>().sharedMesh.vertices;
        lineRenderer.SetVertexCount(vertices.Length);
        for (int v = 0; v < vertices.Length; ++v)
        {
            lineRenderer.SetPosition(v, vertices[v]);
        }
        fxMat= lineRenderer.material;
        originalColor = fxMat.GetColor("_TintColor");
        // ground bolt fx    
        boltFX = transform.Find("fx_bomb_bolt01").GetComponentsInChildren<ParticleSystem>();
        // Child systems live 1.5 × Duration and the root lives Duration / 3; for example, Duration
        // 2 gives 3 and about 0.67.
        foreach (var ps in boltFX)
        {
            if (ps.gameObject.name != "fx_bomb_bolt01")
            {
                ps.startLifetime = Duration * 3 / 2;
            } else {
                ps.startLifetime = Duration / 3f;
            }
        }
        // trail fx
        trailFX = transform.Find("fx_bomb_trail").GetComponentsInChildren<ParticleSystem>();
        // state vibration
        stateVibration = transform.Find("fx_bomb_stateVibration");
        // The ring stays hidden until the normal phase completes.
        stateVibration.GetComponent<MeshRenderer>().enabled = false;
        entities = new HashSet<Entity>();
        // sphere collider
        GetComponent<SphereCollider>().radius = skillConfig.DamageRadius;
    }

    /// <summary>
    /// Returns where the target should be predictionTime seconds from now; non-aircraft targets
    /// fall through to the straight-line case.
    /// </summary>
    Vector3 GetMoveTargetPos(float predictionTime)
    {
        var targetAircraft = target as Aircraft;
        if (targetAircraft != null)
        {
            var targetDir = target.transform.forward;
            // Yaws the target's heading by half a Duration's worth of yaw trend; a trend of 30
            // with Duration 2 turns it 30 degrees.
            targetDir = Quaternion.Euler(0, targetAircraft.AngularVelocityTrend.y * Duration / 2, 0) * targetDir;
            var crossVec = Vector3.Cross(Vector3.up, targetDir);
            // This is the horizontal axis perpendicular to the heading, so the pitch trend tilts
            // the heading up or down.
            var pitchAxis = crossVec.normalized;
            targetDir = Quaternion.AngleAxis(targetAircraft.AngularVelocityTrend.x * Duration / 2, pitchAxis) * targetDir;
            // Keeps 80% of the trend-adjusted heading and 20% of the current one.
            targetDir = Vector3.Slerp(target.transform.forward, targetDir, 0.8f);

            var racePath = target.GetComponent<Aircraft>().RacePath;
            if (racePath.PathNodes.Count > 0)
            {
                // 使用racepath预测目标位置
                Vector3 racePathPosition = Vector3.zero;
                Quaternion racePathRotation = default(Quaternion);
                int racePathNodeIndex = 0;
                // Samples the race path 200 units past the target's distance and blends the
                // heading 40% toward that point.
                racePath.PositionFromDistance(targetAircraft.Distance + 200, ref racePathPosition, ref racePathRotation, ref racePathNodeIndex);
                var predictionPosition = racePathPosition - target.transform.position;
                predictionPosition = predictionPosition.normalized;
                targetDir = Vector3.Slerp(targetDir, predictionPosition, 0.4f);
            }

            if (GameInfo.gameType == GameType.PVP)
            {
                // In PVP, adds twice the ping, converted from ms to seconds; a 100 ms ping adds
                // 0.2 s.
                predictionTime += Singleton<PlayerManager>.Instance.PingDelay / 1000f * 2f;
            }
            return target.transform.position + targetDir * targetAircraft.Speed * predictionTime;
        }

        // Without an aircraft target, the bomb keeps going straight ahead at 200 units per second.
        return transform.position + transform.forward * 200 * predictionTime;
    }
    protected override void OnBeginAnimUpdateStart()
    {
        // Predicts for BeginTime + Duration because the bomb moves during both the begin tween and
        // the following tween.
        moveTargetPos = GetMoveTargetPos(BeginTime + Duration);
        moveTweener = transform.DOMove(moveTargetPos, BeginTime).SetAutoKill(false);
    }

    protected override void BeginAnimUpdate(float progress, float relativeProgress)
    {
        // Spins the explosion 180 degrees per second about its local z axis.
        _explosion.localRotation = UnityEngine.Quaternion.Euler(90f, 0f, ElapsedTime * 180f);
        if (progress >= 1f)
        {
            moveTargetPos = GetMoveTargetPos(Duration);
            moveTweener = transform.DOMove(moveTargetPos, Duration).SetAutoKill(false);
            foreach (ParticleSystem ps in boltFX)
            {
                ps.Play();
            }
            var bolt = transform.Find("fx_bomb_bolt01");
            var light = bolt.GetComponent<Light>();
            light.enabled = true;
            var boltParameter = bolt.GetComponent<AnimationParameter>();
            boltParameter.lifeTime = Duration;
            boltParameter.TuneLightIntensityBySize(light, false);
            animationParameter.lifeTime = Duration * 3 / 2;
            animationParameter.TuneMaterialTintColor(lineRenderer.GetComponent<Renderer>().material, AnimationParameter.ColorBlendMode.Override);
            animationParameter.TuneTransformScale(_explosion);
        }
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        _explosion.localRotation = UnityEngine.Quaternion.Euler(90f, 0f, ElapsedTime * 180f);

        // The range is how far the local aircraft travels in the skill's duration, given in ms,
        // plus the damage radius; speed 100, 1500 ms and radius 20 give 170.
        if (progress > 0.4f && Aircraft.Self.IsAttackableBy(owner, true, true))
        {
            float range = Aircraft.Self.Speed * (skillConfig.Duration / 1000f) + skillConfig.DamageRadius;
            Vector3 diff = (Aircraft.Self.transform.position - transform.position);
            if (diff.magnitude < range && isActiveColliders)
            {
                isActiveColliders = false;
            }
        }

        if (progress >= 1f)
        {
            isActiveColliders = true;
            foreach (var ps in trailFX)
            {
                ps.Play();
            }
            stateVibration.GetComponent<MeshRenderer>().enabled = true;
            fxMat = stateVibration.GetComponent<MeshRenderer>().material;
            originalColor = fxMat.GetColor("_TintColor");
            var trail = transform.Find("fx_bomb_trail");
            var light = trail.GetComponent<Light>();
            light.enabled = true;
            var trailParameter = trail.GetComponent<AnimationParameter>();
            trailParameter.lifeTime = EndTime;
            trailParameter.TuneLightIntensityBySize(light, false);
        }
    }
    protected override void EndAnimUpdate(float progress, float relativeProgress)
    {
        _explosion.localRotation = UnityEngine.Quaternion.Euler(90f, 0f, ElapsedTime * 180f);

        // The ring reaches full radius at progress 0.2 and then drops to 0; with radius 10,
        // progress 0.1 gives 5, and 0.3 gives 15, which resets to 0.
        r = radius * progress * 5;

        if (r > radius)
        {
            r = 0;
        }

        stateVibration.localScale = Vector3.one * r * 2;

        // Color.Lerp clamps, so the tint is fully clear from progress 0.2 onward (0.2² × 25 = 1).
        Color endColor = Color.Lerp(originalColor, Color.clear, progress * progress * 25);

        fxMat.SetColor("_TintColor", endColor);

        // Hits are gathered first and applied afterward, so Apply never runs inside the
        // AllEntities loop.
        List<Entity> list = new List<Entity> ();

        foreach (Entity i in Entity.AllEntities) {
            Vector3 diff = i.transform.position - transform.position;
            // Compares squared distances; while r is 0, no entity passes.
            if (diff.sqrMagnitude >= r * r) continue;
            // The shared set ensures each entity is hit at most once per bomb.
            if (entities.Contains(i)) continue;
            if (!i.IsAttackableBy(owner, true, false))continue;

            entities.Add(i);
            list.Add (i);
        }

        foreach (var entity in list)
        {
            Apply(entity, true, Protocols.EResultMask.EMASK_BUFF_SELF | Protocols.EResultMask.EMASK_BUFF_ENEMY);
        }
    }

    protected override void CleanUp()
    {
        moveTweener.Kill();
    }
}
