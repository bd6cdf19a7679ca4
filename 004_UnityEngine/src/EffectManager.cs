/*
 * Spawns pooled visual effects for explosions, surface hits and collisions, and blends timed
 * screen effects into global shader values. Init has to finish as a coroutine before any spawn
 * method is called, because it loads each prefab in turn and builds every pool. The spawn methods
 * first skip work when the point is farther from the main camera than
 * GlobalVar.FarVisibleDistanceSqr. They then take an instance from a pool, parent it and schedule
 * its return to that pool after a fixed time. Update runs each frame, folds the live screenEffects
 * list and the player's indirect light into three smoothed values, and writes them as shader
 * globals, which Clear resets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Configs;
using UnityEngineExt;
using Random = UnityEngine.Random;

public class EffectManager : Singleton<EffectManager> {
	/// <summary>
	/// Material property names that ExplosionAt and FadeOut write colours to with SetColor.
	/// </summary>
	private const string IndirectColorProperty = "INDIRECT_COLOR_PROPERTY";
	private const string FadeColorProperty = "FADE_COLOR_PROPERTY";

	private GameObject effectsContainer;

	private InstancePool generalBoomPool;
	private InstancePool blackFaceholePool;
	private InstancePool fragmentPool;
	private InstancePool emissionPool;
	private InstancePool metalPool;
	private InstancePool burnPool;
	private InstancePool shellPool;
	private InstancePool bulletPool;
	private InstancePool pieceCollisionPool;
	private InstancePool blockCollisionPool;
	/// <summary>
	/// Original startSize for each pooled fragment ParticleSystem, cached so that reused instances
	/// are scaled from their first size and not from a size an earlier explosion already scaled.
	/// </summary>
	private readonly Dictionary<ParticleSystem, float> fragmentBaseSizes = new Dictionary<ParticleSystem, float>();

	/// <summary>
	/// Smoothed values kept between frames by Update; each moves a fraction of the way toward its
	/// target every frame.
	/// </summary>
	private float indirectBrightness;
	private float mainBrightness;
	private Color sunEnhance;
	private float foreignLightBrightness;

	/// <summary>
	/// Each request is awaited before the next starts, so the pools are created in order; the
	/// fragment pool holds 40, the metal pool 20 and the rest 10.
	/// </summary>
	public IEnumerator Init() {
		effectsContainer = new GameObject("EffectManager");

		var request = AssetManager.LoadAsync("Prefabs/GeneralBoom");
		yield return request;
		generalBoomPool = new InstancePool(request.asset as GameObject, 10);

		request = AssetManager.LoadAsync("Prefabs/blackhole");
		yield return request;
		blackFaceholePool = new InstancePool(request.asset as GameObject, 10);

		request = AssetManager.LoadAsync("Prefabs/Fracture");
		yield return request;
		fragmentPool = new InstancePool(request.asset as GameObject, 40);
		// Cached base sizes belong to the previous fragment pool's particle systems, so they are
		// dropped when that pool is rebuilt.
		fragmentBaseSizes.Clear();

		request = AssetManager.LoadAsync("Particle/Prefabs/huojian_reign_fz");
		yield return request;
		emissionPool = new InstancePool(request.asset as GameObject, 10);

		request = AssetManager.LoadAsync("Prefabs/FM_Core/FM_LBC_BigImpactSmoke");
		yield return request;
		metalPool = new InstancePool(request.asset as GameObject, 20);

		request = AssetManager.LoadAsync("Particle/Prefabs/huo_reign_fz");
		yield return request;
		burnPool = new InstancePool(request.asset as GameObject, 10);
		
		request = AssetManager.LoadAsync("Prefabs/FM_Core/FM_FA_Shell");
		yield return request;
		shellPool = new InstancePool(request.asset as GameObject, 10);
		
		request = AssetManager.LoadAsync("Particle/Prefabs/FM_C_HETAN");
		yield return request;
		bulletPool = new InstancePool(request.asset as GameObject, 10);

		request = AssetManager.LoadAsync("Prefabs/Impacts/WaterImpact");
		yield return request;
		pieceCollisionPool = new InstancePool(request.asset as GameObject, 10);

		request = AssetManager.LoadAsync("Prefabs/Impacts/ShellImpactFX");
		yield return request;
		blockCollisionPool = new InstancePool(request.asset as GameObject, 10);
	}

	public void ExplosionAt(Transform transform, Vector3 velocity, InstancePool fracturePool, bool playParticle = true) {
		var distance = transform.position - Camera.main.transform.position;
		// Far explosions are skipped, except in preview mode, where they always play.
		if (distance.sqrMagnitude > GlobalVar.FarVisibleDistanceSqr && !GameInfo.PreviewMode) {
			return;
		}

		if (playParticle) {
			var effect = generalBoomPool.Instantiate(transform.position + velocity * 0.05f, transform.rotation);
			effect.transform.parent = effectsContainer.transform;
			// The flash tweens forward by 0.1 of the velocity over 2 seconds and goes back to its
			// pool after 10.
			effect.transform.DOMove(transform.position + velocity * 0.1f, 2);
			generalBoomPool.Destroy(effect, 10);
			var effectBody = effect.GetComponent<Rigidbody>();
			effectBody.velocity = velocity;
			var parameter = effect.transform.GetComponent<AnimationParameter>();
			parameter.TuneLightIntensityBySize(effect.GetComponent<Light>(), false);
		}

		var fracture = fracturePool.Instantiate(transform.position, transform.rotation);
		fracture.SetActive(true);
		fracture.transform.parent = effectsContainer.transform;
		var material = fracture.GetUniqueMaterial();
		// The shadow texture is cleared first, so a pooled fracture that fell outside any shadow
		// block keeps no textures from its earlier use.
		material.SetTexture("_ShadowTex", null);
		var shadow = ShadowManager.GetShadowBlock(transform.gameObject);
		if (shadow != null) {
			material.SetTexture("_ShadowColorTex", shadow.texture);
			material.SetMatrix("_ShadowMatrix", shadow.matrix);
			material.SetTexture("_ShadowDetail", shadow.textureDetail);
		}
		var indirectColor = IndirectLightManager.GetColor(transform.gameObject);
		material.SetColor(IndirectColorProperty, indirectColor);
		ShadowManager.AddReceiver(fracture);

		var rbs = fracture.GetComponentsInChildren<Rigidbody>();
		// Needs at least one rigidbody under the fracture prefab. The blast centre sits within 3
		// units of the first piece and is moved 1 unit down, so with upwards modifier 0 the
		// impulse mostly pushes pieces up and out.
		var center = rbs[0].transform.position + Random.insideUnitSphere * 3f + Vector3.down * 1f;
		foreach (var rb in rbs) {
			// Quality 0 turns collision off for the pieces; any other quality keeps collision on,
			// with continuous detection and interpolation.
			if ((int)PlayerPrefData.Quality != 0) {
				rb.detectCollisions = true;
				rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
				rb.interpolation = RigidbodyInterpolation.Interpolate;
			}
			else {
				rb.detectCollisions = false;
			}
			rb.isKinematic = false;
			rb.velocity = velocity;
			rb.drag = Random.Range(0.1f, 1f);
			rb.angularDrag = Random.Range(0.05f, 0.1f);
			rb.AddExplosionForce(5000, center, 10f, 0f, ForceMode.Impulse);
		}

		// Reference mass is read before the shuffle, so it is the first piece's mass in hierarchy
		// order.
		var mass = rbs[0].mass;
		rbs.Shuffle();
		// Quality + 3 pieces get a particle trail, capped by the piece count; for example, quality
		// 2 with 4 pieces gives 4 trails, not 5.
		for (var counter = 0; counter < (int)PlayerPrefData.Quality + 3 && counter < rbs.Length; counter++) {
			var part = rbs[counter].transform;
			var obj = fragmentPool.Instantiate(part.position, part.rotation);
			var particle = obj.GetComponent<ParticleSystem>();
			if (particle) {
				float baseSize;
				if (!fragmentBaseSizes.TryGetValue(particle, out baseSize)) {
					baseSize = particle.startSize;
					fragmentBaseSizes[particle] = baseSize;
				}
				// Size grows with the square root of the mass ratio; base size 1 on a piece four
				// times the reference mass gives startSize 2.
				particle.startSize = baseSize * Mathf.Sqrt(rbs[counter].mass / mass);
			}
			obj.transform.parent = part;
			fragmentPool.Destroy(obj, 4f);
		}

		fracturePool.Destroy(fracture, 5);
		// The fracture stops receiving shadows at the same 5 seconds at which it is returned to
		// its pool.
		StartCoroutine(DelayRemoveReceiver(fracture, 5));
	}

	private IEnumerator DelayRemoveReceiver(GameObject fracture, float time) {
		yield return new WaitForSeconds(time);
		ShadowManager.RemoveReceiver(fracture);
	}
	
	/// <summary>
	/// Unlike ExplosionAt, the blast centre is the source position itself with twice the impulse,
	/// there are no particles or shadows, and the pieces fade over 0.5 seconds and go back to the
	/// pool after 1 second.
	/// </summary>
	public void PowerUpExplosionAt(Transform transform, Vector3 velocity, InstancePool fracturePool, Quaternion startRotation) {
		var distance = transform.position - Camera.main.transform.position;
		if (distance.sqrMagnitude > GlobalVar.FarVisibleDistanceSqr && !GameInfo.PreviewMode) {
			return;
		}
		var fracture = fracturePool.Instantiate(transform.position, transform.rotation);
		fracture.name = transform.name + "Part";
		fracture.SetActive(true);
		fracture.SetLayerRecursively(GameLayers.FractureLayer);
		fracture.transform.parent = effectsContainer.transform;
		// Set after parenting, so the pieces start from the caller's rotation and not from the
		// source transform's rotation.
		fracture.transform.rotation = startRotation;

		var rbs = fracture.GetComponentsInChildren<Rigidbody>();
		var center = transform.position;
		foreach (var rb in rbs) {
			if ((int)PlayerPrefData.Quality != 0) {
				rb.detectCollisions = true;
				rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
				rb.interpolation = RigidbodyInterpolation.Interpolate;
			}
			else {
				rb.detectCollisions = false;
			}
			rb.isKinematic = false;
			rb.velocity = velocity;
			rb.drag = Random.Range(0.05f, 0.1f);
			rb.angularDrag = Random.Range(0.05f, 0.1f);
			rb.AddExplosionForce(10000, center, 10f, 0f, ForceMode.Impulse);
		}

		StartCoroutine(FadeOut(fracture, 0.5f));
		fracturePool.Destroy(fracture, 1f);
	}
	
	private IEnumerator FadeOut(GameObject fracture, float delay) {
		var material = fracture.GetUniqueMaterial();
		var endTime = Time.time + delay;
		// 128/256 gives 0.5 on every channel; only alpha changes over time.
		var color = new Color(128f, 128f, 128f, 128f) / 256f;
		while (Time.time <= endTime) {
			// Alpha falls linearly from 0.5 to 0 over delay; with delay 0.5, 0.25 seconds in the
			// fraction is 0.5 and alpha is 0.25.
			material.SetColor(FadeColorProperty, new Color(color.r, color.g, color.b, Mathf.Lerp(0f, color.a, (endTime - Time.time) / delay)));
			yield return new WaitForEndOfFrame();
		}
		// The loop can end a little before alpha reaches 0, so the last frame sets it to exactly
		// 0.
		material.SetColor(FadeColorProperty, new Color(color.r, color.g, color.b, 0f));
	}
	
	public void BlackGroundAt(ref RaycastHit hitInfo) {
		var distance = hitInfo.point - Camera.main.transform.position;
		if (distance.sqrMagnitude > GlobalVar.FarVisibleDistanceSqr) {
			return;
		}
		// Lifted 0.5 units off the surface along its normal and facing out of it, then returned to
		// the pool after 10 seconds.
		var effect = blackFaceholePool.Instantiate(hitInfo.point + hitInfo.normal * 0.5f, Quaternion.LookRotation(hitInfo.normal));
		effect.transform.parent = effectsContainer.transform;
		blackFaceholePool.Destroy(effect, 10);
	}

	public void FragmentFallAt(ref RaycastHit hitInfo, Vector3 forward, MapMaterialConfig mmc, FragmentSize size = FragmentSize.Big) {
		var direction = hitInfo.point - Camera.main.transform.position;
		if (direction.sqrMagnitude > GlobalVar.FarVisibleDistanceSqr) {
			return;
		}
		// The material's fragment kind chooses the pool set, and size chooses within it: Block
		// gives emission, metal or burn, and Piece gives shell, bullet or piece collision, for
		// Big, Little and any other size.
		var type = (FragmentType)(int)mmc.Fragment;

		InstancePool instancePool;
		switch (type) {
			case FragmentType.Block:
				if (size == FragmentSize.Big) instancePool = emissionPool;
				else if (size == FragmentSize.Little) instancePool = metalPool;
				else instancePool = burnPool;
				break;
			case FragmentType.Piece:
				if (size == FragmentSize.Big) instancePool = shellPool;
				else if (size == FragmentSize.Little) instancePool = bulletPool;
				else instancePool = pieceCollisionPool;
				break;
			case FragmentType.None:
				return;
			default:
				Debug.LogError("fragment type = " + mmc.Fragment);
				return;
		}

		var reflect = forward;
		// Only when Trigger is 0 does the spray turn toward the mirrored direction. Slerp amount
		// is Bounciness/100 + 0.1, so Bounciness 40 gives 0.5 (halfway) and 90 or more gives a
		// full reflection.
		if (mmc.Trigger == 0) {
			var normal = hitInfo.normal;
			reflect = Vector3.Reflect(forward, normal);
			reflect = Vector3.Slerp(forward, reflect, mmc.Bounciness / 100f + 0.1f);
		}
		var effect = instancePool.Instantiate(hitInfo.point, Quaternion.LookRotation(reflect));
		// Fragment brightness and whiteness are stored as percentages and passed as 0 to 1
		// factors.
		var material = MapMaterialManager.GetMaterial(hitInfo.collider, hitInfo.triangleIndex, mmc.FragmentBrightness / 100f, mmc.FragmentWhiteness / 100f);

		// The spawned particles are tinted with the material found for the hit triangle of the
		// struck collider.
		var mr = effect.GetComponent<ParticleSystem>().GetComponent<Renderer>();
		mr.material = material;
		effect.transform.parent = effectsContainer.transform;
		instancePool.Destroy(effect, 5);
	}
	
	public void CollisionAt(Vector3 position, Vector3 direction, Vector3 velocity) {
		var distance = position - Camera.main.transform.position;
		if (distance.sqrMagnitude > GlobalVar.FarVisibleDistanceSqr) {
			return;
		}
		// Spawned with no position, then placed at the hit, aimed along direction and parented
		// under this manager's own transform instead of effectsContainer.
		var effect = blockCollisionPool.Instantiate();
		var fxt = effect.transform;
		fxt.position = position;
		fxt.LookAt(position + direction);
		fxt.parent = transform;
		// Drifts by velocity over 2 seconds, the same time after which it goes back to the pool.
		fxt.DOMove(position + velocity, 2);
		fxt.GetComponent<ParticleSystem>().Play();
		blockCollisionPool.Destroy(effect, 2);
	}

	private List<ScreenEffectParam> screenEffects = new List<ScreenEffectParam>();

	/// <summary>
	/// A negative duration is stored as is and never expires; otherwise expireTime is the absolute
	/// time at which Update drops the entry. Pass the returned entry to ClearScreenEffect to end it
	/// early.
	/// </summary>
	public ScreenEffectParam SetScreenEffect(ScreenEffectType type, float value, float duration = -1) {
		var entry = new ScreenEffectParam {
			type = type,
			value = value,
			expireTime = duration < 0 ? duration : Time.time + duration
		};
		screenEffects.Add(entry);
		return entry;
	}

	public ScreenEffectParam SetScreenEffect(ScreenEffectType type, Color color, float duration = -1) {
		var entry = new ScreenEffectParam {
			type = type,
			expireTime = duration < 0 ? duration : Time.time + duration,
			color = color
		};
		screenEffects.Add(entry);
		return entry;
	}

	public void ClearScreenEffect(ScreenEffectParam param) {
		screenEffects.Remove(param);
	}
	
	public void Update() {
		// Screen effects only update while the shot camera is the main camera.
		if (CameraControl.GetShotCamera() != Camera.main) {
			return;
		}
		if (Aircraft.Self && Aircraft.Self.IsFlying()) {
			var lightColor = IndirectLightManager.GetColor(Aircraft.Self.gameObject);
			// Power 0.1 squeezes light toward 1: grayscale 0.5 gives about 0.93, so brightness
			// becomes about 1.07; grayscale 0 gives 0, and the division below is capped at 1.3.
			var lightBrightness = Mathf.Pow(lightColor.grayscale, 0.1f);
			indirectBrightness = Mathf.Lerp(indirectBrightness, lightBrightness, Time.smoothDeltaTime * 10f);
		}
		else {
			indirectBrightness = 1f;
		}

		var brightness = Mathf.Min(1.3f, 1f / indirectBrightness);
		var enhance = Color.black;
		var grayscale = 1f;
		// Saturation entries multiply together, Brightness entries multiply into the light-based
		// brightness, and Enhance entries add both their value as white and their colour.
		for (var i = 0; i < screenEffects.Count; i++) {
			if (screenEffects[i].expireTime > 0 && screenEffects[i].expireTime < Time.time) {
				screenEffects.RemoveAt(i);
				continue;
			}

			var type = screenEffects[i].type;
			switch (type) {
				case ScreenEffectType.Saturation:
					grayscale *= screenEffects[i].value;
					break;
				case ScreenEffectType.Brightness:
					brightness *= screenEffects[i].value;
					break;
				case ScreenEffectType.Enhance:
					enhance += screenEffects[i].value * Color.white;
					enhance += screenEffects[i].color;
					break;
			}
		}

		// Brightness moves toward its target at rate 2 when rising and rate 3 when falling, scaled
		// by smoothed frame time.
		mainBrightness = Mathf.Lerp(mainBrightness, brightness, Time.smoothDeltaTime * (brightness > mainBrightness ? 2 : 3));
		Shader.SetGlobalFloat(ShaderId.MainBrightness, mainBrightness);

		// Enhancement builds fast (rate 10) and fades slowly (rate 2), judged by grayscale.
		sunEnhance = Color.Lerp(sunEnhance, enhance, Time.smoothDeltaTime * (enhance.grayscale > sunEnhance.grayscale ? 10 : 2));
		Shader.SetGlobalColor(ShaderId.SunEnhance, sunEnhance);

		foreignLightBrightness = Mathf.Lerp(foreignLightBrightness, grayscale, Time.smoothDeltaTime * 2);
		Shader.SetGlobalFloat(ShaderId.ImportBrightness, foreignLightBrightness);
	}

	/// <summary>
	/// Resets only the shader globals and the list; the smoothed fields keep their values, so the
	/// next Update moves on from them.
	/// </summary>
	public void Clear() {
		screenEffects.Clear();
		Shader.SetGlobalFloat(ShaderId.MainBrightness, 1);
		Shader.SetGlobalFloat(ShaderId.ImportBrightness, 1);
		Shader.SetGlobalColor(ShaderId.SunEnhance, Color.black);
	}
}
