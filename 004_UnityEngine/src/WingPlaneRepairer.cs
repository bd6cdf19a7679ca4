/*
 * Runs a wingman that heals its owner. While the owner flies below max HP, the plane body rotates
 * out and a repair effect fades in, and a heal fires once per skill cooldown. Update drives the
 * cycle through the shared start_time and dis_eff_completed fields. Dis_Skill deploys the plane,
 * UseSkill or a networked effect heals and clears start_time, and StopSkill retracts the plane at
 * full HP.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;

public class WingPlaneRepairer : WingPlane
{

    /// <summary>
    /// Zero means no heal is scheduled; otherwise it holds the game time at which the next heal
    /// fires.
    /// </summary>
    private float start_time;

    private Transform planBody;
    private Transform planBodyAni;
    /// <summary>
    /// Set only when the deploy rotation finishes, and cleared by StopSkill.
    /// </summary>
    private bool dis_eff_completed;
    private float planBody_rotation;
    private float direction;

    private Tween anim1;
    private Transform windmill;
    private Tween dis_effect;
    private Tween dis_vol;
    private Material pMaterial;
    private float pAlpha;
    private Color pColor;
    private string isoundPath;
    private int isoundId;


    void Start()
    {
        Transform planBodyA = transform.Find("Small_Wingman_02_A");
        Transform planBodyB = transform.Find("Small_Wingman_02_B");
        planBody = m_index == 1 ? planBodyA : planBodyB;
        planBodyAni = planBody.Find("Small_Wingman_02_WindMill");
        planBody_rotation = planBody.localEulerAngles.y;
        // Sign of the deploy turn: a resting yaw of 270 gives -1, so Dis_Skill rotates to -90; a
        // yaw of 90 gives +1 and a target of 90.
        direction = planBody_rotation > 180 ? -1 : 1;
        dis_eff_completed = false ;
        GameObject obj = AssetManager.Load<GameObject>("Effects/Player/SkillEff/RJSkill_Repair");
        var model = GameObject.Instantiate(obj);
        model.layer = GameLayers.WeaponLayer;
        windmill = model.transform;
        windmill.localScale = new Vector3(60, 80, 80);
        windmill.SetParent(GetWeaponPoint(m_skill, false), false);
        windmill.localPosition = Vector3.zero;
        pMaterial = windmill.GetComponent<MeshRenderer>().material;
        pColor = pMaterial.GetColor("_TintColor");
        // Keeps the prefab's tint alpha as the fade-in target, then hides the effect until it
        // deploys.
        pAlpha = pColor.a;
        pColor.a = 0;
        pMaterial.SetColor("_TintColor", pColor);
        PlayFX();
        isoundPath = ConfigManager.GetSoundConfig().Wingman_Repair;
    }

    protected override void Update()
    {
        base.Update();

        // Outside flight, or for any other skill, only the effect's facing is updated.
        if (m_owner.State != BattleState.Fly || m_skill.ID != "636")
        {
            PlayFX();
            return;
        }

        if (start_time == 0 && m_owner.HP != m_owner.MaxHP)
        {
            if (dis_eff_completed)
            {
                // Deployed and hurt: schedules the heal one cooldown ahead. CD is in milliseconds,
                // so 3000 means three seconds.
                start_time = Time.time + m_skill.CD / 1000f;
            }
            else if (anim1 == null)
            {
                // anim1 is null only when no rotation tween is running, so a retract must finish
                // before the plane can redeploy.
                Dis_Skill();
            }
        }
        else if (start_time != 0 && m_owner.HP != m_owner.MaxHP)
        {
            if (Time.time > start_time)
            {
                if (!Owner.IsNetPlayer())
                {
                    // UseSkill clears start_time only when it actually fires; otherwise the heal
                    // is tried again next frame.
                    UseSkill(m_owner);
                }
                else
                {
                    List<Entity> aids = new List<Entity>();
                    aids.Add(m_owner);
                    Owner.sfxManager.PlayLocalSkill(m_skill.ID, aids, this);
                    start_time = 0;
                }
            }
        }
        else
        {
            // Full HP drops any pending heal and retracts a deployed plane.
            start_time = 0;
            if (dis_eff_completed)
            {
                StopSkill();
            }
        }

        if (dis_eff_completed)
        {
            Vector3 angles = planBodyAni.localEulerAngles;
            // Spins the windmill 6 degrees per frame while deployed.
            planBodyAni.localRotation = Quaternion.Euler(new Vector3(angles.x, angles.y, angles.z + 6));
        }
        PlayFX();
    }
    void Dis_Skill()
    {
        // Kill(false) stops a tween without running its OnComplete, so a cancelled tween never
        // sets dis_eff_completed.
        if (anim1 != null)
        {
            anim1.Kill(false);
        }
        if (dis_effect != null)
        {
            dis_effect.Kill(false);
        }
        if (dis_vol != null)
        {
            dis_vol.Kill(false);
            StopSound(isoundId, 0);
        }
        anim1 = planBody.DOLocalRotate(new Vector3(0, 90 * direction, 0), 0.2f).SetEase(Ease.InOutQuad).OnComplete(() => {
            dis_eff_completed = true;
            anim1 = null;
        });
        float alpha = 0;
        // Fades the tint alpha from 0 up to the stored alpha over half a second.
        dis_effect = DOTween.To(() => alpha, t => alpha = t, pAlpha, 0.5f).OnUpdate(() =>
        {
            pColor.a = alpha;
            pMaterial.SetColor("_TintColor", pColor);
        });
        float vol = 0;
        // The tweened value is never read; the two-second tween only delays the StopSound call.
        dis_vol = DOTween.To(() => vol, t => vol = t, 1f, 2f).OnComplete(() =>
        {
            StopSound(isoundId, 5);
        });
        isoundId = PlaySound(isoundPath, true);
    }
    void StopSkill()
    {
        // Cleared first, so Update stops spinning the windmill and schedules no heals during the
        // retract.
        dis_eff_completed = false;
        if (anim1 != null)
        {
            anim1.Kill(false);
        }
        if (dis_effect != null)
        {
            dis_effect.Kill(false);
        }
        // Killing dis_vol cancels its delayed StopSound call.
        if (dis_vol != null)
        {
            dis_vol.Kill(false);
        }
        anim1 = planBody.DOLocalRotate(new Vector3(0, planBody_rotation, 0), 0.2f).SetEase(Ease.InOutQuad).OnComplete(() =>
        {

            anim1 = null;
        });
        // Starts from the current alpha, so a half-finished fade-in fades back down without a
        // jump.
        float alpha = pColor.a;
        dis_effect = DOTween.To(() => alpha, t => alpha = t, 0f, 0.5f).OnUpdate(() =>
        {
            pColor.a = alpha;
            pMaterial.SetColor("_TintColor", pColor);
        }).OnComplete(() =>
        {
            StopSound(isoundId, 0.5f);
        });
    }
    void PlayFX()
    {
        // Turns the effect toward the owner, using the shot camera's position as the up vector.
        windmill.LookAt(m_owner.transform, CameraControl.GetShotCamera().transform.position);
    }
    public override void UseSkill(Entity target)
    {
        if (!gameObject.activeSelf)
            return;
        if (m_skillenable)
        {
            if (m_skill.ID == "636")
            {
                m_owner.OnSkill(m_skill.ID, target, this);
                start_time = 0;
            }
        }
    }

    public override Transform GetWeaponPoint(SkillConfig skillConfig, bool use = false)
    {
        // An index of 0 or below uses the right emitter and any other index uses the left; if that
        // emitter is missing, the wingman's own transform is used.
        Transform tran = m_index <= 0 ? m_emitterRight : m_emitterLeft;
        return tran ? tran : transform;
    }
}
