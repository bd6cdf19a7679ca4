/*
 * Drives a shield effect over an aircraft's hull mesh through its material. Start sizes the effect
 * and copies the hull mesh and bounds. BeginAnimUpdate sweeps a dissolve threshold across the
 * bounds and applies the shield at the end, and EndAnimUpdate sweeps it back the other way. Both
 * also call NormalUpdate, which animates the pulsing parameters and watches the aircraft's Shield
 * value. A drop in that value starts the OverlayFlash coroutine, which writes m_deca2, and
 * NormalUpdate pushes m_deca2 to "_Overlay" every frame.
 */
using System.Collections;
using Protocols;
using UnityEngine;

public class FXShield : FXBase
{
    private Material m_mat;
    private float m_fillvalue;
    private float m_old;
    private Bounds m_bounds;
    private bool m_stopFlag;
    private float m_decal;
    private float m_deca2;
    private float m_lastVal;
    private float m_maxShield;
    private Coroutine m_offTween;
    private float m_scale;
    private Aircraft m_air;
    private float m_dis;
    private float m_cancelProgress;

    /// <summary>
    /// Marks the effect as a child of its entity before FXBase code runs.
    /// </summary>
    private void Awake()
    {
        m_isChildOfEntity = true;
    }

    private void Start()
    {
        m_air = owner as Aircraft;
        // Lerp clamps t to 0..1, so the scale stays between 1.0 and 1.4. For example, a camera
        // distance of 50 with m_dis at 0 gives t = 0.5 and a scale of 1.2.
        m_scale = Mathf.Lerp(1.0f, 1.4f, ((Vector3.Distance(CameraControl.GetShotCamera().transform.position, m_air.transform.position) - m_dis) / 100));
        transform.localScale = Vector3.one * m_scale;
        Transform tmpobj = transform.Find("Crush_04");
        gameObject.GetComponent<MeshFilter>().sharedMesh = m_air.Hull;
        m_bounds = gameObject.GetComponent<MeshFilter>().sharedMesh.bounds;
        m_mat = gameObject.GetComponent<MeshRenderer>().material;
        m_mat.SetFloat("_Power", 100f);
        m_mat.SetFloat("_Dissolva", 100f);
        // The effect is detached so the hull bounds size is set as a world scale. Reattaching
        // keeps that world size, and the effect then moves half a unit down in its own space.
        tmpobj.parent = null;
        tmpobj.localScale = m_bounds.size;
        tmpobj.parent = transform;
        tmpobj.Translate(Vector3.down * 0.5f);
        // Converts the skill duration into a progress threshold. For example, a Duration of 5000
        // gives 1 / 5 = 0.2.
        m_cancelProgress = 1f / (skillConfig.Duration / 1000L);
    }

    protected override void BeginAnimUpdate(float progress, float relativeProgress)
    {
        // m_stopFlag makes the particles start only once, the first time progress passes halfway.
        if (!m_stopFlag && progress > 0.5f)
        {
            m_stopFlag = true;
            transform.GetComponentInChildren<ParticleSystem>().Play();
        }

        m_scale = Mathf.Lerp(1.0f, 1.4f, ((Vector3.Distance(CameraControl.GetShotCamera().transform.position, m_air.transform.position) - m_dis) / 100));
        transform.localScale = Vector3.one * m_scale;
        // The threshold runs from max.y + max.z at progress 0 down to min.y + min.z at progress 1,
        // since max minus size equals min. "_Dissolva" stays 0.5 above it.
        m_fillvalue = m_bounds.max.y + m_bounds.max.z - progress * (m_bounds.size.y + m_bounds.size.z);
        m_old = m_fillvalue + 0.5f;
        m_mat.SetFloat("_Power", m_fillvalue);
        m_mat.SetFloat("_Dissolva", m_old);
        // Progress 0 keeps the pulse and shield checks running during the intro without meeting
        // the timed-cancel threshold.
        NormalUpdate(0f, 0f);

        if (progress >= 1.0f)
        {
            Apply(owner, true, (EResultMask)EAttrMask.SHIELD);
        }
    }

    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        m_scale = Mathf.Lerp(1.0f, 1.4f, ((Vector3.Distance(CameraControl.GetShotCamera().transform.position, m_air.transform.position) - m_dis) / 100));
        transform.localScale = Vector3.one * m_scale;
        m_decal += Time.smoothDeltaTime / 5.0f;
        m_mat.SetFloat("_Outline", Mathf.PingPong(m_decal / 4, 0.03f) * 3 + 0.1f);
        m_mat.SetFloat("_NetworkShield", Mathf.PingPong(m_decal, 1.0f));
        m_mat.SetFloat("_Decal", Mathf.PingPong(m_decal + 0.5f, 1.0f));
        m_mat.SetFloat("_Overlay", m_deca2);

        // A new peak only raises m_maxShield. Any other change flashes the overlay, and the
        // running flash is stopped first so two coroutines never write m_deca2 at once.
        if (m_air.Shield != m_lastVal)
        {
            m_lastVal = m_air.Shield;
            if (m_air.Shield > m_maxShield)
            {
                m_maxShield = m_air.Shield;
            }
            else
            {
                if (m_offTween != null)
                {
                    StopCoroutine(m_offTween);
                }
                m_offTween = StartCoroutine(OverlayFlash(0.01f, 0.1f));
            }

            if (m_air.Shield == 0)
            {
                owner.PlaySound(GlobalVar.AudioId.ShieldBroken, false);
                Cancle();
            }
        }

        // In time-attack NetPVE the shield ends once progress reaches m_cancelProgress.
        if (GameInfo.gameType == GameType.NetPVE && GameInfo.subMode == GameSubMode.TIMEATTACK && progress >= m_cancelProgress)
        {
            Cancle();
        }
    }

    protected override void EndAnimUpdate(float progress, float relativeProgress)
    {
        m_scale = Mathf.Lerp(1.0f, 1.4f, ((Vector3.Distance(CameraControl.GetShotCamera().transform.position, m_air.transform.position) - m_dis) / 100));
        transform.localScale = Vector3.one * m_scale;
        // Mirrors the begin sweep, so progress 0 starts at the fully covered min.y + min.z.
        m_fillvalue = m_bounds.max.y + m_bounds.max.z - (1.0f - progress) * (m_bounds.size.y + m_bounds.size.z);
        m_old = m_fillvalue + 0.5f;
        m_mat.SetFloat("_Power", m_fillvalue);
        m_mat.SetFloat("_Dissolva", m_old);
        NormalUpdate(1.0f, 1.0f);
    }

    /// <summary>
    /// Eases m_deca2 from its current value up to maxVal over 0.1 s, then down to minVal over the
    /// next 0.3 s. It finally snaps to minVal because the last frame may stop short.
    /// </summary>
    private IEnumerator OverlayFlash(float minVal, float maxVal)
    {
        float start = Time.time;
        float decal = m_deca2;
        while (Time.time - start < 0.1f)
        {
            float sep = (Time.time - start) / 0.1f;
            m_deca2 = Mathf.Lerp(decal, maxVal, sep);
            yield return new WaitForEndOfFrame();
        }
        while (Time.time - start < 0.4f)
        {
            float sep = (Time.time - start - 0.1f) / 0.3f;
            m_deca2 = Mathf.Lerp(maxVal, minVal, sep);
            yield return new WaitForEndOfFrame();
        }
        m_deca2 = minVal;
    }
}
