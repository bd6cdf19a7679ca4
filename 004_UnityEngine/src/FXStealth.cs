/*
 * Fades an aircraft into a noisy stealth look and back out, and hides its particle effects and
 * trails while it is hidden. Start caches the owner's material and certain gameplay renderers,
 * then tries to swap in the stealth shader. The begin phase ramps the shader's noise up with
 * progress, the normal phase only keeps the noise level current, and the end phase ramps it back
 * down. CleanUp undoes the shader swap and screen effects, and turns particles and trails back on.
 */
using Protocols;
using System.Collections.Generic;
using UnityEngine;

public class FXStealth : FXBase
{
	private Material _Material;

	/// <summary>
	/// Renderers under "GameLogic" whose parent is named "EngineTrail" or whose own name starts
	/// with "Mask". Their colour alpha follows the current noise value.
	/// </summary>
	private List<MeshRenderer> _GameplayRenderers;

	/// <summary>
	/// Set only when the stealth shader swap succeeded. CleanUp checks it before restoring the
	/// shader.
	/// </summary>
	private bool _Replaced;

	/// <summary>
	/// Last noise value written to the material, so the shader property is updated only when the
	/// value changes.
	/// </summary>
	private float _Noise;

	/// <summary>
	/// Set once begin progress passes 0.7 and cleared once end progress passes 0.3, so particles
	/// and trails are toggled only once per phase.
	/// </summary>
	private bool _GameplayHidden;

	private ScreenEffectParam _ScreenEffectParam;

	private ScreenEffectParam _BlackPoint;

	private void Awake()
	{
		m_isChildOfEntity = true;
	}

	private void Start()
	{
		_Material = owner.gameObject.GetComponent<MeshRenderer>().material;
		MeshRenderer[] componentsInChildren = owner.transform.Find("GameLogic").GetComponentsInChildren<MeshRenderer>();
		_GameplayRenderers = new List<MeshRenderer>();
		MeshRenderer[] array = componentsInChildren;
		foreach (MeshRenderer meshRenderer in array)
		{
			if ((bool)meshRenderer.transform.parent && meshRenderer.transform.parent.name == "EngineTrail")
			{
				_GameplayRenderers.Add(meshRenderer);
			}
			else if (meshRenderer.name.StartsWith("Mask"))
			{
				_GameplayRenderers.Add(meshRenderer);
			}
		}
		// If the swap fails, the method returns before any shader setup, and _Noise stays 0. The
		// gameplay renderers are already collected, so their alpha updates still run.
		if (!owner.GetComponent<Aircraft>().ReplaceShaderTo(CharacterShaderFeature.Stealth))
		{
			return;
		}
		_Replaced = true;
		_Material.SetTextureOffset("_NormalMap", new Vector2(Random.Range(0f, 1f), Random.Range(0f, 1f)));
		_Material.SetTextureScale("_NormalMap", new Vector2(0.1f, 0.1f));
		_Material.SetFloat("_NoiseScale", 0f);
		_Material.SetFloat("_Strength", 0f);
		// An owner not scouted by Aircraft.Self gets the fixed 0.05. Otherwise GetNoiseForSelf
		// decides.
		_Noise = ((!owner.BeScouted(Aircraft.Self)) ? 0.05f : GetNoiseForSelf());
		_Material.SetFloat("_Noise", _Noise);
	}

	private void EnableGameplayParticles(bool enabled)
	{
		ParticleSystem[] componentsInChildren = owner.gameObject.GetComponentsInChildren<ParticleSystem>();
		ParticleSystem[] array = componentsInChildren;
		foreach (ParticleSystem particleSystem in array)
		{
			particleSystem.enableEmission = enabled;
		}
		TrailRenderer[] componentsInChildren2 = owner.gameObject.GetComponentsInChildren<TrailRenderer>();
		TrailRenderer[] array2 = componentsInChildren2;
		foreach (TrailRenderer trailRenderer in array2)
		{
			trailRenderer.enabled = enabled;
		}
	}

	protected override void OnBeginAnimUpdateStart()
	{
		// Screen tint is applied only for the local player's own aircraft. Both handles are set
		// together here, so they are cleared together later.
		if (owner.IsSelfPlayer())
		{
			_ScreenEffectParam = Singleton<EffectManager>.Instance.SetScreenEffect(ScreenEffectType.Saturation, 0.4f);
			_BlackPoint = Singleton<EffectManager>.Instance.SetScreenEffect(ScreenEffectType.Enhance, new Color(0f, 0.1f, 0f));
		}
	}

	protected override void BeginAnimUpdate(float progress, float relativeProgress)
	{
		if (!_GameplayHidden && progress > 0.7f)
		{
			_GameplayHidden = true;
			EnableGameplayParticles(false);
		}
		float noiseForSelf = ((!owner.BeScouted(Aircraft.Self)) ? 0.05f : GetNoiseForSelf());
		if (noiseForSelf != _Noise)
		{
			_Noise = noiseForSelf;
			_Material.SetFloat("_Noise", _Noise);
		}
		foreach (MeshRenderer gameplayRenderer in _GameplayRenderers)
		{
			Color color = gameplayRenderer.material.GetColor("_Color");
			color.a = noiseForSelf;
			gameplayRenderer.material.SetColor("_Color", color);
		}
		if (_Replaced)
		{
			_Material.SetFloat("_NoiseScale", progress);
			// Strength is capped at 0.1 while NoiseScale follows progress. For example, progress
			// 0.05 gives 0.05, and progress 0.5 gives 0.1.
			_Material.SetFloat("_Strength", Mathf.Min(0.1f, progress));
		}
		if (progress >= 1f)
		{
			Apply(owner, true);
		}
	}

	protected override void NormalUpdate(float progress, float relativeProgress)
	{
		base.NormalUpdate(progress, relativeProgress);
		float noiseForSelf;
		if (owner.BeScouted(Aircraft.Self))
		{
			noiseForSelf = GetNoiseForSelf();
		}
		else
		{
			noiseForSelf = 0.05f;
		}
		float noise = noiseForSelf;
		if (noise != _Noise)
		{
			_Noise = noise;
			_Material.SetFloat("_Noise", _Noise);
		}
		foreach (MeshRenderer gameplayRenderer in _GameplayRenderers)
		{
			Color color = gameplayRenderer.material.GetColor("_Color");
			color.a = noise;
			gameplayRenderer.material.SetColor("_Color", color);
		}
	}

	protected override void EndAnimUpdate(float progress, float relativeProgress)
	{
		// Particles, trails and the screen tint are restored only if the begin phase hid them.
		if (_GameplayHidden && progress > 0.3f)
		{
			_GameplayHidden = false;
			EnableGameplayParticles(true);
			if (_ScreenEffectParam != null)
			{
				Singleton<EffectManager>.Instance.ClearScreenEffect(_ScreenEffectParam);
				_ScreenEffectParam = null;
				Singleton<EffectManager>.Instance.ClearScreenEffect(_BlackPoint);
				_BlackPoint = null;
			}
		}
		float noiseForSelf = ((!owner.BeScouted(Aircraft.Self)) ? 0.05f : GetNoiseForSelf());
		if (noiseForSelf != _Noise)
		{
			_Noise = noiseForSelf;
			_Material.SetFloat("_Noise", _Noise);
		}
		foreach (MeshRenderer gameplayRenderer in _GameplayRenderers)
		{
			Color color = gameplayRenderer.material.GetColor("_Color");
			color.a = noiseForSelf;
			gameplayRenderer.material.SetColor("_Color", color);
		}
		// Mirrors the begin ramp in reverse. Progress 0.95 gives NoiseScale 0.05 and Strength
		// 0.05.
		_Material.SetFloat("_NoiseScale", 1f - progress);
		_Material.SetFloat("_Strength", Mathf.Min(0.1f, 1f - progress));
	}

	protected override void CleanUp()
	{
		// The shader is restored only if it was swapped and CleanUpOnDestory is set. Particles and
		// trails are re-enabled in every case.
		if (_Replaced && CleanUpOnDestory)
		{
			owner.GetComponent<Aircraft>().RestoreShaderFrom(CharacterShaderFeature.Stealth);
		}
		EnableGameplayParticles(true);
		if (_ScreenEffectParam != null)
		{
			Singleton<EffectManager>.Instance.ClearScreenEffect(_ScreenEffectParam);
			_ScreenEffectParam = null;
			Singleton<EffectManager>.Instance.ClearScreenEffect(_BlackPoint);
			_BlackPoint = null;
		}
	}

	private float GetNoiseForSelf()
	{
		// The local aircraft sees itself at 0.3 and teammates at 0.05. For enemies, the noise
		// wanders smoothly over time between 0.1 and 0.7. For example, a Perlin value of 0.5 gives
		// 0.4.
		if (owner.TeamID == Aircraft.Self.TeamID)
		{
			if (owner == Aircraft.Self)
			{
				return 0.3f;
			}
			return 0.05f;
		}
		return Mathf.Lerp(0.1f, 0.7f, Mathf.PerlinNoise(Time.time, 0f));
	}
}
