/*
 * Drives a wing plane's intercept effect: it attaches to the wing plane chosen by skillIndex,
 * ramps its light and lens flare up during the start phase, flickers the flare while active, and
 * fades both at the end. When the active phase begins, a target that is itself an FXBase is
 * redirected onto the wing plane, and in PVP the owner reports the interception.
 */
using UnityEngine;

public class FXIntercept : FXBase
{
	private WingPlane m_fromWingPlane;

	private FXBase m_refTarget;

	private Light mainLight;

	private LensFlare m_boardLight;

	private void Start()
	{
		m_fromWingPlane = owner.sfxManager.GetWingPlane(skillIndex);
		base.transform.SetParent(m_fromWingPlane.transform, worldPositionStays: false);
		base.transform.position = m_fromWingPlane.GetWeaponPoint(skillConfig, false).position;
		m_refTarget = target as FXBase;
		mainLight = GetComponent<Light>();
		m_boardLight = base.transform.Find("boardLight").GetComponent<LensFlare>();
	}

	protected override void BeginAnimUpdate(float progress, float relativeProgress)
	{
		base.BeginAnimUpdate(progress, relativeProgress);
		m_boardLight.brightness = Mathf.Lerp(0f, 1f, progress);
		mainLight.intensity = Mathf.Lerp(1f, 8f, progress);
	}

	protected override void OnNormalAnimUpdateStart()
	{
		base.OnNormalAnimUpdateStart();
		// With no FXBase target, nothing is redirected or reported.
		if (!(bool)m_refTarget)
		{
			return;
		}
		Aircraft aircraft = owner as Aircraft;
		if (!aircraft.IsNetPlayer())
		{
			m_refTarget.ChangeTarget(m_fromWingPlane);
		}
		if (GameInfo.gameType == GameType.PVP && (bool)aircraft && !aircraft.IsNetPlayer())
		{
			aircraft.RequireUseWingmanItemEnd(m_refTarget.owner.IdentID, m_refTarget.skillIndex, m_fromWingPlane.Index);
		}
	}

	protected override void NormalUpdate(float progress, float relativeProgress)
	{
		base.NormalUpdate(progress, relativeProgress);
		// Perlin noise is sampled along time, using skillIndex as the second coordinate so that
		// separate wing planes flicker differently; the result is scaled by 2.
		m_boardLight.brightness = Mathf.Lerp(0f, 2f, Mathf.PerlinNoise(Time.time, skillIndex));
	}

	protected override void EndAnimUpdate(float progress, float relativeProgress)
	{
		base.EndAnimUpdate(progress, relativeProgress);
		mainLight.intensity = Mathf.Lerp(8f, 1f, progress);
		m_boardLight.brightness = Mathf.Lerp(m_boardLight.brightness, 0f, progress);
	}

	private void OnDisable()
	{
		DestroyFx(true);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		m_fromWingPlane.SkillEnd();
	}
}
