/*
 * Drives a thrown trap effect in two phases. While in flight it follows a ballistic path under
 * gravity, spinning until a line cast hits solid geometry; there it stands up along the surface
 * normal and triggers the break phase. Once planted, each update picks the nearest visible enemy
 * above the trap, swings the head and emitter toward it with DOTween, and draws a growing
 * LineRenderer beam that deals damage at a fixed interval. Losing the target starts a cooldown and
 * a coroutine that fades the beam and glow light; the fade coroutine handle and both tweens are
 * shared state that later aims and attacks stop first.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FXTrap : FXBase
{
    private const string ImpactEffectPath = "IMPACT_EFFECT_PATH";

    private Transform body;
    private Transform head;
    private Transform emitter;
    private Transform bodyInner;
    private Transform breakEffect;
    private LensFlare flare;
    private Light glowLight;
    private float damageRadius;
    private float damageTimer;
    private float moveSpeed;
    private float cooldown;
    private float cooldownTimer;
    private bool coolingDown;
    private float lightIntensity;
    private Aircraft targetAircraft;
    private HighLightData highLight;
    private Vector3 launchVelocity;
    private Vector3 gravity;
    private float flightTime;
    private Vector3 nextPosition;
    private ParticleSystem impactParticle;
    private LineRenderer lineRenderer;
    private float beamWidth;
    private Color beamColor;
    private Coroutine fadeCoroutine;
    private Unit beamTarget;
    private int spinDirection;
    private float aimDuration;
    private Tween headTween;
    private Tween emitterTween;

    void Awake()
    {
        // Random.Range with ints returns 0 to 3, so values 2 and 3 give 1 and values 0 and 1 give
        // -1, an even chance of either spin direction.
        spinDirection = (UnityEngine.Random.Range(0, 4) > 1) ? 1 : -1;
    }

    void Start()
    {
        ReplaceMaterial(base.gameObject);
        // The hierarchy is found by child index: root, then body, inner body, head, emitter, with
        // the light as the emitter's first child. Changing the prefab's child order breaks these
        // lookups.
        body = base.transform.GetChild(0);
        bodyInner = body.GetChild(0);
        head = bodyInner.GetChild(0);
        emitter = head.GetChild(0);
        glowLight = emitter.GetChild(0).GetComponent<Light>();
        impactParticle = base.transform.Find(ImpactEffectPath).GetComponent<ParticleSystem>();
        breakEffect = base.transform.Find("goji");
        Transform flareTransform = base.transform.Find("flame");
        // Reparenting the flare onto the emitter makes it turn with the emitter, so the facing
        // tests in NormalUpdate match what the flare points at.
        flareTransform.parent = emitter;
        flare = flareTransform.GetComponent<LensFlare>();
        lineRenderer = base.GetComponent<LineRenderer>();
        gravity = Physics.gravity;
        damageRadius = skillConfig.DamageRadius;
        moveSpeed = skillConfig.MoveSpeed;
        // The config CD is in milliseconds; it is turned into seconds to compare with the
        // accumulated smoothDeltaTime.
        cooldown = skillConfig.CD / 1000f;
        // A Keeper owner drops the trap straight down; any other owner throws it along the trap's
        // forward axis at MoveSpeed.
        launchVelocity = ((!(owner is Keeper)) ? base.transform.forward : Vector3.down) * moveSpeed;
        base.GetComponent<SphereCollider>().radius = (float)skillConfig.DamageRadius;
        head.gameObject.layer = 0;
    }

    protected override void BeginAnimUpdate(float progress, float relativeProgress)
    {
        flightTime += Time.smoothDeltaTime;
        // Semi-implicit step: velocity is launchVelocity plus gravity times elapsed flight time,
        // then it is scaled by this frame's delta to get the next position.
        nextPosition = base.transform.position + (launchVelocity + gravity * flightTime) * Time.smoothDeltaTime;
        RaycastHit hit;
        // Casting from the current to the next position catches surfaces even if a single fast
        // step would pass through them.
        if (Physics.Linecast(base.transform.position, nextPosition, out hit, GameLayers.SolidMask))
        {
            base.transform.position = hit.point;
            impactParticle.Play();
            // Looking at point plus normal makes forward equal the surface normal; the 90 degree
            // turn about local right then puts that normal on the transform's up axis, which the
            // targeting hemisphere checks use.
            base.transform.LookAt(hit.normal + hit.point);
            base.transform.Rotate(Vector3.right, 90f, Space.Self);
            float offset = 0.5f;
            // Lifts the trap along the new up by the pivot-to-inner-body distance plus 0.5 so the
            // body sits above the surface rather than in it.
            base.transform.position += base.transform.up * (Vector3.Distance(base.transform.position, bodyInner.position) + offset);
            this.BegainAnimBreak();
            Unit nearestEnemy = this.GetNearestEnemy();
            if (nearestEnemy != null)
            {
                // A zero duration snaps the head and emitter to the first enemy at once on
                // landing.
                this.AimAt(nearestEnemy, 0f);
            }
        }
        else
        {
            // Both rotations pivot around the midpoint between head and root, at 500 and 800
            // degrees per second, in the direction picked in Awake.
            Vector3 center = (head.position + base.transform.position) * 0.5f;
            base.transform.RotateAround(center, head.right * (float)spinDirection, Time.deltaTime * 500f);
            base.transform.RotateAround(center, head.up * (float)spinDirection, Time.deltaTime * 800f);
            base.transform.position = nextPosition;
        }
        // If the phase ends before any hit, the trap is cancelled in mid air.
        if (progress >= 1f)
        {
            this.Cancle();
        }
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        if (Aircraft.Self == null)
        {
            return;
        }

        // A positive dot means the head points the same way as the local aircraft's forward, i.e.
        // away from its camera, so the flare is hidden.
        float facing = Vector3.Dot(head.forward, Aircraft.Self.transform.forward);
        if (facing > 0f)
        {
            flare.brightness = 0f;
        }
        else
        {
            float toViewer = Vector3.Dot(head.forward, (Aircraft.Self.transform.position - head.position).normalized);
            // Example: radius 10 gives flareRange 20; at 40 units proximity is 0.5, and with
            // toViewer 1 strength is 0.75 squared, 0.5625, so brightness is about 1.125.
            // Mathf.Lerp clamps strength to 0..1, so brightness stays within 0..2.
            float flareRange = skillConfig.DamageRadius * 2L;
            float proximity = flareRange / (Aircraft.Self.transform.position - base.transform.position).magnitude;
            proximity = Mathf.Clamp(proximity, 0f, 1f);
            float strength = Mathf.Pow(toViewer * 0.5f + proximity * 0.5f, 2f);
            flare.brightness = Mathf.Lerp(0f, 2f, strength);
        }

        // During cooldown the trap neither searches nor fires; it only counts time until the CD
        // has passed.
        if (coolingDown)
        {
            cooldownTimer += Time.smoothDeltaTime;
            if (cooldownTimer > cooldown)
            {
                coolingDown = false;
            }
            return;
        }

        if (target == null)
        {
            Unit nearestEnemy = this.GetNearestEnemy();
            if (nearestEnemy != null)
            {
                // With no locked target, the head turns toward the nearest enemy over 0.5 seconds,
                // but it only locks on once the enemy is inside the damage radius and not
                // invincible.
                this.AimAt(nearestEnemy, 0.5f);
                Vector3 offset = base.transform.position - nearestEnemy.transform.position;
                if (offset.sqrMagnitude <= damageRadius * damageRadius && !nearestEnemy.HasState(BufferState.Invincible))
                {
                    target = nearestEnemy;
                }
            }
            return;
        }

        targetAircraft = target.GetComponent<Aircraft>();
        // A new attack cancels any running fade so the beam grows again instead of being shrunk by
        // the coroutine at the same time.
        if (fadeCoroutine != null)
        {
            base.StopCoroutine(fadeCoroutine);
        }
        this.AimAt(targetAircraft ? targetAircraft : (Unit)target, 0f);
        lineRenderer.SetPosition(0, emitter.GetComponent<MeshRenderer>().bounds.center);
        lineRenderer.SetPosition(1, target.transform.position);
        // The width rises by 10 per second, reaching 1 in about 0.1 seconds; it is used for the
        // alpha and, times 3, for the drawn width.
        if (beamWidth < 1f)
        {
            beamWidth += Time.smoothDeltaTime * 10f;
            lightIntensity += Time.smoothDeltaTime * 10f;
        }
        glowLight.intensity = lightIntensity;
        lineRenderer.SetWidth(beamWidth * 3f, beamWidth * 3f);
        beamColor = new Color(1f, 1f, 1f, beamWidth);
        lineRenderer.SetColors(Color.white, beamColor);

        Vector3 toTarget = target.transform.position - base.transform.position;
        float angle = Vector3.Angle(toTarget, base.transform.up);
        Vector3 fromTarget = base.transform.position - target.transform.position;
        // The attack ends when the target leaves the damage radius or moves into the hemisphere
        // below the trap's up axis.
        if (fromTarget.magnitude > damageRadius || angle >= 90f)
        {
            this.StopAttack();
            return;
        }

        if (targetAircraft)
        {
            if (highLight != null)
            {
                targetAircraft.RemoveHighLight(highLight);
            }
            // The previous highlight is removed before a new one is added, so only one red flash,
            // fading over 0.3 seconds, is on the aircraft at a time.
            highLight = targetAircraft.AddHighLight(t => Color.red * (1f - t), 0.3f);
            targetAircraft.StartSparks(0.2f);
        }

        damageTimer += Time.deltaTime;
        // DamageInterval is in milliseconds; the timer resets to zero on each hit, so at most one
        // hit lands per update.
        if (damageTimer >= skillConfig.DamageInterval / 1000f)
        {
            damageTimer = 0f;
            Apply(target, true, Protocols.EResultMask.EMASK_ALL);
            if (!target.IsValid())
            {
                this.StopAttack();
            }
        }
    }

    /// <summary>
    /// Ends the attack: clears the target, starts the cooldown, fades the beam, and kills the aim
    /// tweens so they stop turning toward the old target.
    /// </summary>
    private void StopAttack()
    {
        if (targetAircraft)
        {
            targetAircraft.StopSparks();
        }
        target = null;
        targetAircraft = null;
        coolingDown = true;
        cooldownTimer = 0f;
        fadeCoroutine = base.StartCoroutine(this.FadeOutBeam());
        headTween.Kill(false);
        emitterTween.Kill(false);
    }

    /// <summary>
    /// Returns the enemy aircraft or wing plane nearest by squared distance among those above the
    /// trap's up plane, or null when none qualifies.
    /// </summary>
    private Unit GetNearestEnemy()
    {
        Unit result = null;
        float num = float.PositiveInfinity;
        foreach (Entity entity in Entity.AllEntities)
        {
            if (!(entity is Aircraft) && !(entity is WingPlane))
            {
                continue;
            }
            Unit unit = entity as Unit;
            Aircraft aircraft = unit as Aircraft;
            WingPlane wingPlane = unit as WingPlane;
            if (aircraft)
            {
                // Aircraft are skipped if they are the owner, not flying, or stealthed and not
                // scouted by the owner; wing planes are only checked for validity.
                if (aircraft == owner)
                {
                    continue;
                }
                if (aircraft.State != BattleState.Fly)
                {
                    continue;
                }
                if (aircraft.HasState(BufferState.Stealth) && !aircraft.BeScouted(this.owner))
                {
                    continue;
                }
            }
            else if (wingPlane && !wingPlane.IsValid())
            {
                continue;
            }
            if (unit.TeamID == this.owner.TeamID)
            {
                continue;
            }
            Vector3 vector = unit.transform.position - base.transform.position;
            // Only units less than 90 degrees from the trap's up axis count, matching the cutoff
            // NormalUpdate uses to drop a target.
            if (!(Vector3.Angle(vector, base.transform.up) < 90f))
            {
                continue;
            }
            float num2 = (base.transform.position - unit.transform.position).sqrMagnitude;
            if (num2 < num)
            {
                num = num2;
                result = unit;
            }
        }
        return result;
    }

    private IEnumerator FadeOutBeam()
    {
        // Shrinks the width, alpha and light by 10 per second each frame until the width is no
        // longer positive.
        while (beamWidth > 0f)
        {
            if (beamTarget != null)
            {
                head.LookAt(beamTarget.transform.position);
                lineRenderer.SetPosition(0, emitter.GetComponent<MeshRenderer>().bounds.center);
                lineRenderer.SetPosition(1, beamTarget.transform.position);
            }
            beamWidth -= Time.smoothDeltaTime * 10f;
            beamColor = new Color(1f, 1f, 1f, beamWidth);
            lineRenderer.SetWidth(beamWidth * 3f, beamWidth * 3f);
            lineRenderer.SetColors(beamColor, beamColor);
            lightIntensity -= Time.smoothDeltaTime * 10f;
            glowLight.intensity = lightIntensity;
            yield return null;
        }
    }

    protected override void OnEndAnimUpdateStart()
    {
        impactParticle.Stop();
        body.gameObject.SetActive(false);
        // On the end phase the body is hidden, the beam fades out, and every particle system under
        // the break effect plays.
        fadeCoroutine = base.StartCoroutine(this.FadeOutBeam());
        ParticleSystem[] particles = breakEffect.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Play();
        }
    }

    protected override void EndAnimUpdate(float progress, float relativeProgress)
    {
    }

    private void AimAt(Unit unit, float duration = 0f)
    {
        Vector3 targetPosition = unit.transform.position;
        Vector3 direction = targetPosition - head.position;
        // A nonzero aimDuration marks an animated aim in progress; instant aims leave it as it is.
        if (duration != 0f)
        {
            aimDuration = duration;
        }
        if (headTween != null)
        {
            headTween.Kill(false);
        }
        if (emitterTween != null)
        {
            emitterTween.Kill(false);
        }
        // The head only turns about its own up axis, since the target direction is projected onto
        // the plane at right angles to it, while the emitter looks straight at the target.
        headTween = head.DOLookAt(head.position + Vector3.ProjectOnPlane(direction, head.up), duration, AxisConstraint.None, head.up);
        emitterTween = emitter.DOLookAt(targetPosition, duration, AxisConstraint.None, null)
            .OnUpdate(() =>
            {
                // While an animated aim runs, both tweens are killed early once the emitter is
                // within 5 degrees of the unit, which may still be moving.
                if (aimDuration == 0f)
                {
                    return;
                }
                Vector3 toUnit = unit.transform.position - head.position;
                if (Vector3.Angle(toUnit, emitter.forward) < 5f)
                {
                    aimDuration = 0f;
                    headTween.Kill(false);
                    emitterTween.Kill(false);
                }
            })
            .OnComplete(() => aimDuration = 0f);
    }
}
