/*
 * Moves a homing missile each active-phase frame, then plays its explosion in the end phase. Start
 * caches the speed, hit radius and child effect objects. NormalUpdate turns toward either the
 * target or a fixed aim point, adjusts speed by distance, adds periodic jitter, checks whether the
 * target has been passed, and stops at solid geometry. EndAnimUpdate runs the explosion once and
 * fades the trail, and CleanUp releases the trail's material instance.
 */
using Protocols;
using UnityEngine;

public class FXMissle : FXBase
{
    private float m_normalSpeed;

    private float m_force;

    private float m_homingRange;

    private Transform m_meshTrans;

    private Transform m_shakeTrans;

    private Transform m_animationTrans;

    private TrailRenderer m_trail;

    private Color m_materialOriginColor;

    private Light m_light;

    private ParticleSystem firingVFX;

    private Vector3 m_missileAimTo;

    private bool m_missIt;

    private bool m_isExplosed;

    private float m_particlePlayTime;

    private bool m_looseTarget;

    private void Start()
    {
        m_normalSpeed = skillConfig.MoveSpeed;
        if (GameInfo.StrafeMode && owner.IsSelfPlayer())
        {
            // Strafe mode makes the player's own missiles 1.5 times faster. In guidance mode, a
            // Keeper's missiles fly at two thirds of normal speed.
            m_normalSpeed *= 1.5f;
        }
        else if (GameInfo.subMode == GameSubMode.GuidanceMode && owner is Keeper)
        {
            m_normalSpeed *= 2f / 3f;
        }
        m_force = skillConfig.DamageRadius;
        // The radius is squared so NormalUpdate can compare it with a squared miss distance. For
        // example, radius 5 gives 25.
        m_force *= m_force;
        m_homingRange = skillConfig.AttackRange;
        m_meshTrans = base.transform.GetChild(0);
        m_shakeTrans = base.transform.Find("MissileShake");
        m_animationTrans = base.transform.Find("MissileAnimation");
        m_trail = base.transform.Find("missileEffect/GuideLine/MissileGuideLine").GetComponent<TrailRenderer>();
        m_materialOriginColor = m_trail.material.GetColor("_Color");
        m_light = base.gameObject.GetComponentInChildren<Light>();
        firingVFX = m_animationTrans.Find("MissileFiringVFX").GetComponent<ParticleSystem>();
        // The aim point is set only when the target is a live Unity object. It lies 70% of the way
        // from launch to the target's position at launch.
        if ((bool)(target as Object))
        {
            // If the missile faces against the target's heading, it steers straight at the target
            // rather than at the aim point.
            if (Vector3.Dot(base.transform.forward, ((Component)target).transform.forward) < 0f)
            {
                m_missIt = true;
            }
            m_missileAimTo = Vector3.Lerp(base.transform.position, ((Component)target).transform.position, 0.7f);
        }
        m_looseTarget = false;
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        // The first call only sets the flag. From the second call on, the trail time is held at 2.
        if (m_looseTarget)
        {
            m_trail.time = 2f;
        }
        else
        {
            m_looseTarget = true;
        }
        m_trail.material.mainTextureOffset += new Vector2(-1f, 0f) * Time.smoothDeltaTime;
        Vector3 vector = base.transform.forward;
        if (IsTargetActive())
        {
            Vector3 vector2 = ((Component)target).transform.position - base.transform.position;
            float distance = vector2.magnitude;
            // Example: with range 600 and distance 50, 50/600*6 gives 0.5. At a distance of
            // range/6 or more, the factor is 1 and the missile keeps its normal speed.
            float homingFactor = Mathf.Clamp01(distance / m_homingRange * 6f);
            if (!m_missIt)
            {
                vector2 = m_missileAimTo - base.transform.position;
            }
            vector2.Normalize();
            // The direction is converted to local space. Its x and y components then give the sine
            // of the yaw and pitch needed.
            Vector3 rotation = Quaternion.Inverse(base.transform.rotation) * vector2;
            Vector3 vector7 = Vector3.zero;
            vector7.x = -Mathf.Asin(rotation.y) * 180f / Mathf.PI;
            vector7.y = Mathf.Asin(rotation.x) * 180f / Mathf.PI;
            // The turn is capped at 90 degrees per second. At a delta of 0.02, that allows 1.8
            // degrees per axis.
            float num3 = 90f * Time.smoothDeltaTime;
            vector7.x = Mathf.Clamp(vector7.x, 0f - num3, num3);
            vector7.y = Mathf.Clamp(vector7.y, 0f - num3, num3);
            // Once the target point is behind the missile, it switches to chasing the target
            // itself for good.
            if (rotation.z < 0f)
            {
                m_missIt = true;
            }
            base.transform.rotation *= Quaternion.Euler(vector7);
            float targetSpeed = m_normalSpeed;
            Aircraft aircraft = target as Aircraft;
            if ((bool)aircraft)
            {
                targetSpeed = aircraft.Speed * 1.2f;
                if (Vector3.Dot(base.transform.forward, ((Component)target).transform.forward) < 0f)
                {
                    // When the missile flies against the target's heading, the close-range speed
                    // target drops to zero.
                    targetSpeed = 0f;
                }
            }
            float num2 = Mathf.Lerp(targetSpeed, m_normalSpeed, homingFactor);
            // Speed eases toward the blended value instead of jumping to it.
            m_speed = Mathf.Lerp(m_speed, num2, Time.smoothDeltaTime * 5f);
        }
        else if (m_speed < m_normalSpeed)
        {
            m_speed = Mathf.Lerp(m_speed, m_normalSpeed, Time.smoothDeltaTime * 5f);
        }
        // Movement uses a direction halfway between the old and new heading, which smooths the
        // visible turn.
        Vector3 vector4 = Vector3.Slerp(vector, base.transform.forward, 0.5f);
        Vector3 vector6 = base.transform.position + vector4 * m_speed * Time.smoothDeltaTime;
        // Every 0.1 to 0.3 seconds, the next position is offset by up to 0.3 along the local x and
        // y axes.
        if (Time.time > m_particlePlayTime)
        {
            vector6 += base.transform.rotation * new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0f);
            m_particlePlayTime = Time.time + Random.Range(0.1f, 0.3f);
        }
        if (IsTargetActive() && !IsEscaped())
        {
            Vector3 toTarget = ((Component)target).transform.position - vector6;
            // A negative dot means the step carries the missile past the target. The lateral
            // distance, measured off the travel direction, decides the flag passed to Apply.
            if (Vector3.Dot(toTarget, vector4) < 0f)
            {
                Vector3 vector5 = Vector3.ProjectOnPlane(toTarget, vector4);
                bool flag = vector5.sqrMagnitude < m_force;
                Apply(target, flag, EResultMask.EMASK_ALL);
            }
        }
        // In guidance mode, geometry is ignored while the target is still active and not escaped.
        if (GameInfo.subMode != GameSubMode.GuidanceMode || !IsTargetActive() || IsEscaped())
        {
            RaycastHit hitInfo;
            if (Physics.Linecast(base.transform.position, vector6, out hitInfo, GameLayers.SolidMask))
            {
                MapMaterialConfig physicMaterial = MapMaterialManager.GetPhysicMaterial(hitInfo.collider, hitInfo.triangleIndex);
                Singleton<EffectManager>.Instance.FragmentFallAt(ref hitInfo, base.transform.forward, physicMaterial, FragmentSize.Big);
                // Fragments are spawned on every hit. Only a material with Trigger 0 stops the
                // missile at the hit point.
                if (physicMaterial.Trigger == 0)
                {
                    vector6 = hitInfo.point;
                    Cancle();
                }
            }
        }
        base.transform.position = vector6;
    }

    protected override void EndAnimUpdate(float progress, float relativeProgress)
    {
        // The explosion setup runs only on the first end-phase frame.
        if (!m_isExplosed)
        {
            m_isExplosed = true;
            m_meshTrans.GetComponent<MeshRenderer>().enabled = false;
            ParticleSystem[] componentsInChildren = m_shakeTrans.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem particleSystem in componentsInChildren)
            {
                particleSystem.Stop();
            }
            componentsInChildren = m_animationTrans.GetComponentsInChildren<ParticleSystem>();
            for (int num2 = 0; num2 < componentsInChildren.Length; num2++)
            {
                componentsInChildren[num2].Play();
            }
            AnimationParameter component = m_animationTrans.GetComponent<AnimationParameter>();
            component.TuneLightIntensityBySize(m_light, false);
            RaycastHit hitInfo;
            // For net-player owners, fragments come from a separate linecast that reaches 10 units
            // back and 100 units ahead.
            if (owner.IsNetPlayer() && Physics.Linecast(base.transform.position - base.transform.forward * 10f, base.transform.position + base.transform.forward * 100f, out hitInfo, GameLayers.SolidMask))
            {
                MapMaterialConfig physicMaterial = MapMaterialManager.GetPhysicMaterial(hitInfo.collider, hitInfo.triangleIndex);
                Singleton<EffectManager>.Instance.FragmentFallAt(ref hitInfo, base.transform.forward, physicMaterial, FragmentSize.Big);
            }
        }
        m_trail.material.mainTextureOffset += new Vector2(-1f, 0f) * Time.smoothDeltaTime;
        // progress*4 makes the trail fully clear by progress 0.25, since Color.Lerp clamps its
        // parameter.
        m_trail.material.SetColor("_Color", Color.Lerp(m_materialOriginColor, Color.clear, progress * 4f));
    }

    protected override void CleanUp()
    {
        // Reading .material gave this renderer its own material instance, and destroying the
        // object does not free it, so it is destroyed here.
        Object.Destroy(m_trail.material);
    }
}
