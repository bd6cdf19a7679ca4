/*
 * Drives a travelling lightning-ball effect fired by an owner entity. Start caches child
 * transforms, the particle systems, the light and the camera, and builds the lightning ball. The
 * FXBase phase hooks then do the rest. In the begin phase the ball grows and its light flickers,
 * and a line previews the straight path to the first solid. Each frame NormalUpdate moves the
 * effect along the direction captured at Start and cancels it when a solid lies ahead. It also
 * applies the skill once to each attackable entity within the damage radius. The end phase hides
 * the preview and shrinks the effect.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using Protocols;

public class FXBolt : FXBase {

    float baseRange;

    float originalRange;
    float range;

    Vector3 forward;
    UnityEngineExt.LiveLightning bolt;
    Transform ball;
    Transform arrow;
    Vector3 arrowScale;
    Transform face;
    Vector3 ballScale;

    ParticleSystem ps;
    ParticleSystem ps1;
    HashSet<Entity> hittedEntity;

    Light flash;
    float flashIntensity;

    float lastProgress;
    float originalHeadY;
    float originalBodyY;
    float lastT;

    LineRenderer line;
    Vector3 endPos;

    Camera activeCamera;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake() {
    }

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start() {
        // Used as a speed in units per second. A Keeper owner moves at a third of it: MoveSpeed 30
        // becomes 10.
        this.originalRange = skillConfig.MoveSpeed;

        if (owner is Keeper) {
            this.originalRange /= 3f;
        }

        baseRange = skillConfig.DamageRadius;
        // Target scale for the ball tween, later reused by EndAnimUpdate as the shrink factor.
        range = baseRange * 2f;

        ball = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(115360));
        arrow = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(115372));
        arrowScale = Vector3.one * baseRange * 0.2f;
        face = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(115394));
        ballScale = Vector3.one * baseRange * 2f;

        ps = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(115418)).GetComponent<ParticleSystem>();
        // Both systems stay stopped until the begin and end phases start them.
        ps.Stop();

        ps1 = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(115446)).GetComponent<ParticleSystem>();
        ps1.Stop();

        line = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(59310)).GetComponent<LineRenderer>();

        bolt = new UnityEngineExt.LiveLightning(3, 4, 0f, 0.2f, Color.white, 10f, 0.1f, 0f);
        bolt.material = gameObject.GetComponent<LineRenderer>().material;

        bolt.CreateBall(transform, Vector3.zero, baseRange);

        bolt.Play(-1f);

        // Keeps each entity from being hit more than once over the effect's life.
        this.hittedEntity = new HashSet<Entity>();

        this.flash = gameObject.GetComponentInChildren<Light>();
        this.flashIntensity = flash.intensity;

        this.activeCamera = CameraControl.GetShotCamera();

        // Captured once, so later rotation of the transform does not change the travel direction.
        forward = transform.forward;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnBeginAnimUpdateStart() {
        ps.Play();
        ball.DOScale(range, skillConfig.BeginTime / 1000f).SetEase(Ease.Linear);
        arrow.DOShakePosition(10f, 0.05f, 50, 90f, false);

        // The preview line shows only when the owner's team differs from the local aircraft's
        // team.
        this.line.enabled = owner.TeamID != Aircraft.Self.TeamID;
        this.line.SetPosition(0, transform.position + forward * originalRange * Time.smoothDeltaTime);

        // Predicted end after Duration seconds. At speed 10 and Duration 2 it lies 20 units ahead.
        endPos = transform.position + forward * originalRange * Duration;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, forward, out hit, originalRange * Duration, GameLayers.SolidMask)) {
            // Pulled back by the radius so the ball's edge, not its centre, stops at the surface.
            endPos = hit.point - forward * baseRange;
        }

        this.line.SetPosition(1, endPos);
        float dis = Vector3.Distance(transform.position + forward * originalRange * Time.smoothDeltaTime, endPos);
        // Texture repeats once per 2 units, so a 20-unit line gets scale 10.
        this.line.material.mainTextureScale = new Vector2(dis / 2f, 1f);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void BeginAnimUpdate(float progress, float relativeProgress) {
        arrow.LookAt(this.activeCamera.transform);
        face.LookAt(this.activeCamera.transform);

        // Cancle does not return early, so the rest of this frame's update still runs.
        if (!owner.IsValid()) {
            Cancle();
        }

        if (progress < 0.7f) {
            // Flickers at most once per 0.1 of progress, and only during the first 70%.
            if (progress - lastProgress > 0.1f) {
                lastProgress = progress;
                flash.intensity = Random.Range(0f, 3f);
            }
        }

        if (progress >= 1f) {
            this.flash.intensity = flashIntensity;
        }

        // Passing 0 keeps the preview line's start following the ball.
        NormalUpdate(0f, 0f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void NormalUpdate(float progress, float relativeProgress) {
        arrow.LookAt(this.activeCamera.transform);
        face.LookAt(this.activeCamera.transform);

        Vector3 ownerForward = owner.transform.forward;
        Bounds bounds = owner.GetComponent<Renderer>().bounds;
        Vector3 size = bounds.size;
        // Half the owner's bounds depth along its forward, which places the particles at the
        // owner's front.
        Vector3 origin = ownerForward * size.z / 2f;
        ps.transform.position = origin + owner.transform.position;

        // The end phase passes 1, which skips the now-disabled line.
        if (progress != 1f) {
            this.line.SetPosition(0, transform.position + forward * this.originalRange * Time.smoothDeltaTime);
            float dis = Vector3.Distance(transform.position + forward * this.originalRange * Time.smoothDeltaTime, this.endPos);
            line.material.mainTextureScale = new Vector2(dis / 2f, 1f);
        }

        Vector3 nextPos = transform.position + forward * Time.smoothDeltaTime * this.originalRange;
        // Stops when anything solid lies within 2 units of the next position. The effect is then
        // cancelled and does not move.
        if (Physics.CheckSphere(nextPos, 2f, GameLayers.SolidMask)) {
            Cancle();
        } else {
            transform.position = nextPos;
        }

        bolt.Update();

        // Hits are collected first and applied after the loop, so Apply never runs while
        // AllEntities is being enumerated.
        List<Entity> entities = new List<Entity>();
        foreach (Entity entity in Entity.AllEntities) {
            Vector3 position = entity.transform.position - transform.position;
            float sqrMagnitude = position.sqrMagnitude;
            // Squared distance check, so radius 5 accepts squared distances below 25.
            if (sqrMagnitude < this.baseRange * this.baseRange) {
                if (!this.hittedEntity.Contains(entity)) {
                    if (entity.IsAttackableBy(owner, true, false)) {
                        Aircraft aircraft = entity as Aircraft;
                        if (aircraft) {
                            aircraft.StartLightning(1f);
                        }
                        this.hittedEntity.Add(entity);
                        entities.Add(entity);
                    }
                }
            }
        }
        foreach (Entity entity in entities) {
            Apply(entity, true, EResultMask.EMASK_ALL);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnEndAnimUpdateStart() {
        ps1.Play();

        AnimationParameter param;
        param = gameObject.GetComponent<AnimationParameter>();
        param.TuneLightIntensityBySize(flash, false);

        face.gameObject.SetActive(false);
        line.enabled = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void EndAnimUpdate(float progress, float relativeProgress) {
        // Scale falls linearly from 1 to 0; at progress 0.5 it is 0.5.
        range = Mathf.Lerp(1f, 0f, progress);
        transform.localScale = Vector3.one * range;
        NormalUpdate(1f, 1f);
    }
}
