/*
 * Draws a beam as two opposed cubic Bézier curves running from this object to a detached end point
 * that follows the target. During the begin phase the beam grows in, and during the end phase it
 * fades out. Start caches both renderers and one shared material, places the end point, and
 * unparents it. Each NormalUpdate rebuilds both curves, keeps the end point on the target, and
 * calls Cancle if the target becomes invalid or shielded, leaves the cone, or is blocked by solid
 * geometry. CleanUp destroys the end point while it is still detached.
 */
using UnityEngine;
using Protocols;

public class FXChain : FXBase {
    Transform m_endPoint;
    LineRenderer m_lineRenderer;
    LineRenderer m_lineRenderer1;
    int m_pointCount;
    Material m_material;
    float m_lineWidth;
    Color m_correctColor;
    float m_radius;
    Bounds bb;

    ParticleSystem m_sparkling;
    ParticleSystem m_secondarySparkling;
    bool m_isSparkling;

    void Awake() {
        m_isChildOfEntity = true;
    }

    void Start() {
        // This is the full cone angle, and NormalUpdate compares the beam direction against half
        // of it.
        m_radius = skillConfig.DamageAngle;
        m_lineRenderer = transform.Find("linerenderer").GetComponent<LineRenderer>();
        m_lineRenderer1 = transform.Find("linerenderer1").GetComponent<LineRenderer>();
        m_lineWidth = m_lineRenderer.startWidth;
        m_material = m_lineRenderer.material;
        m_correctColor = m_material.GetColor("_TintColor");
        // Both lines share one material, so a single SetColor in the begin and end phases tints
        // both.
        m_lineRenderer1.material = m_material;
        m_pointCount = 20;
        // Twenty segments need 21 vertices, and vertex i is sampled at t = i/20.
        m_lineRenderer.SetVertexCount(m_pointCount + 1);
        m_lineRenderer1.SetVertexCount(m_pointCount + 1);
        for (int i = 0; i < m_pointCount + 1; i++) {
            m_lineRenderer.SetPosition(i, Vector3.zero);
            m_lineRenderer1.SetPosition(i, Vector3.zero);
        }
        m_endPoint = transform.Find("endPoint");
        // Only a live target that is not an effect and faces within 90° of this object's forward
        // receives the end point; otherwise the beam aims 200 units straight ahead.
        if (IsTargetActive() && !IsTargetEffect() && Vector3.Angle(target.transform.forward, transform.forward) < 90) {
            m_endPoint.position = target.transform.position;
            m_endPoint.rotation = target.transform.rotation;
        }
        else {
            m_endPoint.position = transform.position + transform.forward * 200;
            m_endPoint.rotation = transform.rotation;
        }
        m_sparkling = transform.Find("Particle System").GetComponent<ParticleSystem>();
        m_secondarySparkling = transform.Find("endPoint").GetComponent<ParticleSystem>();
        // Once detached, the end point no longer inherits this object's roll, and CleanUp uses the
        // null parent to decide whether to destroy it.
        m_endPoint.parent = null;
        m_endPoint.name = "Endpoint";
        SetTrackBody(m_endPoint);
        // This random phase is added to the roll in NormalUpdate, so separate instances spin out
        // of step.
        m_angle = Random.Range(0, 180);
    }

    protected override void BeginAnimUpdate(float progress, float relativeProgress) {
        // Width and tint scale linearly with progress; for example, progress 0.5 gives half width
        // and half tint.
        float lineWidth = m_lineWidth * progress;
        m_lineRenderer.SetWidth(lineWidth, lineWidth);
        m_lineRenderer1.SetWidth(lineWidth, lineWidth);
        Color newColor = Color.Lerp(Color.clear, m_correctColor, progress);
        m_material.SetColor("_TintColor", newColor);
        // Lays out the curve during grow-in; cancel checks only run in the playing state.
        NormalUpdate(0, 0);

        // At full progress the effect applies to a valid target once and starts the sparks;
        // otherwise it cancels.
        if (progress >= 1) {
            if (IsTargetActive() && !IsTargetEffect()) {
                Apply(target);
                m_sparkling.Play();
                m_secondarySparkling.Play();
                m_isSparkling = true;
            }
            else {
                Cancle();
            }
        }
    }

    float m_angle;

    protected override void NormalUpdate(float progress, float relativeProgress) {
        Vector3 dir = m_endPoint.position - transform.position;

        Aircraft targetAircraft = target as Aircraft;
        if (m_state == FXBase.State.playing) {
            if (!IsTargetActive() || IsTargetEffect()) {
                Cancle();
            }
            else if (!m_targetShieldActive && targetAircraft && (targetAircraft.Shield != 0 || targetAircraft.HasState(BufferState.AntiMagic))) {
                Cancle();
            }
            else if (Vector3.Angle(transform.forward, dir) > m_radius / 2) {
                Cancle();
            }
        }

        Vector3 m_0 = transform.position;
        // Bulge width is the distance divided by 20, capped at 10: 100 units gives 5, 300 units
        // gives 10.
        float width = Mathf.Clamp(dir.magnitude / 20, 0, 10);
        Vector3 m_3 = transform.position + transform.forward * dir.magnitude / 2;
        Vector3 m_1 = m_3 - transform.right * width;
        Vector3 m_2 = m_3 + transform.right * width;
        Vector3 m_4 = m_endPoint.position;
        // m_3 is overwritten here, so its midpoint value above only served as the base for m_1 and
        // m_2.
        m_3 = m_endPoint.position - m_endPoint.forward * dir.magnitude / 2 + m_endPoint.right * width;
        Vector3 m_5 = m_endPoint.position - m_endPoint.forward * dir.magnitude / 2 - m_endPoint.right * width;
        Vector3 point;
        Vector3 point1;

        float t;
        for (int i = 0; i < m_pointCount + 1; i++) {
            t = (float)i / m_pointCount;
            // Each curve starts bowed to one side and ends bowed to the other, with the two curves
            // mirrored, so they cross between the ends.
            point = m_0 * (1 - t) * (1 - t) * (1 - t) + t * (1 - t) * (1 - t) * m_2 * 3 + t * t * (1 - t) * m_5 * 3 + t * t * t * m_4;
            point1 = m_0 * (1 - t) * (1 - t) * (1 - t) + t * (1 - t) * (1 - t) * m_1 * 3 + t * t * (1 - t) * m_3 * 3 + t * t * t * m_4;
            m_lineRenderer.SetPosition(i, point);
            m_lineRenderer1.SetPosition(i, point1);
        }

        Vector3 nearPoint = Vector3.Lerp(transform.position, m_endPoint.position, 0.25f);
        Vector3 middlePoint = Vector3.Lerp(transform.position, m_endPoint.position, 0.5f);
        Vector3 farPoint = Vector3.Lerp(transform.position, m_endPoint.position, 0.75f);
        // Short spheres of radius 0.5 at the quarter, half and three-quarter points approximate a
        // line-of-sight test.
        RaycastHit[] nearHits = Physics.SphereCastAll(nearPoint, 0.5f, transform.forward, 0.5f, GameLayers.SolidMask);
        RaycastHit[] middleHits = Physics.SphereCastAll(middlePoint, 0.5f, transform.forward, 0.5f, GameLayers.SolidMask);
        RaycastHit[] farHits = Physics.SphereCastAll(farPoint, 0.5f, transform.forward, 0.5f, GameLayers.SolidMask);
        CancelOnSolidHit(nearHits);
        CancelOnSolidHit(middleHits);
        CancelOnSolidHit(farHits);

        if (IsTargetActive() && !IsTargetEffect()) {
            m_endPoint.position = target.transform.position;
        }
        transform.localRotation = Quaternion.Euler(0, 0, Time.time * 180 + m_angle);
        // Keeper targets copy this object's rotation; other targets take their own angles plus the
        // same roll, or this object's angles when target is null.
        if (target is Keeper) {
            m_endPoint.rotation = transform.rotation;
        }
        else {
            m_endPoint.rotation = Quaternion.Euler(!target ? transform.eulerAngles : target.transform.eulerAngles + new Vector3(0, 0, Time.time * 180 + m_angle));
        }
    }

    void CancelOnSolidHit(RaycastHit[] hits) {
        for (int i = 0; i < hits.Length; ++i) {
            var hitMaterialData = MapMaterialManager.GetPhysicMaterial(hits[i].collider, hits[i].triangleIndex);
            // Any hit whose physic material has Trigger 0 cancels the effect, and break stops
            // after the first.
            if (hitMaterialData.Trigger == 0) {
                Cancle();
                break;
            }
        }
    }

    protected override void EndAnimUpdate(float progress, float relativeProgress) {
        if (m_isSparkling) {
            m_sparkling.Stop();
            m_secondarySparkling.Stop();
            m_isSparkling = false;
        }

        float lineWidth = m_lineWidth * (1 - progress);
        m_lineRenderer.SetWidth(lineWidth, lineWidth);
        m_lineRenderer1.SetWidth(lineWidth, lineWidth);
        // Multiplying the colour also scales alpha, reaching clear at progress 1.
        Color newColor = m_correctColor * (1 - progress);
        m_material.SetColor("_TintColor", newColor);
        NormalUpdate(1, 1);
    }

    protected override void CleanUp() {
        // Destroyed only while still unparented, since a reparented end point is no longer owned
        // here.
        if (null != m_endPoint) if (null == m_endPoint.parent)
                Destroy(m_endPoint.gameObject);
    }

    bool IsTargetEffect() {
        // Effects as targets count as invalid for applying, tracking and keeping the beam alive.
        return target is FXBase;
    }
}
