/*
 * Steers a homing projectile toward its target in the begin phase, turning a limited angle each
 * frame and moving along a blended heading. When a step carries it past the target, it applies the
 * result. If the miss distance is within the damage radius, it highlights an aircraft target and
 * plays the star burst; otherwise it cancels. Solid geometry crossed by a linecast spawns
 * fragments and may cancel the flight. In later phases the effect follows the target and shrinks,
 * and the trails fade out through a DOTween tween.
 */
using System;
using System.Linq;
using DG.Tweening;
using Protocols;
using UnityEngine;

public class FXFetter : FXBase
{
	private float speed;
	private float hitRadiusSqr;
	private float range;
	private float scale;
	private Color color;
	private Transform ring;
	private Light lit;
	private float light_intensity;
	private Transform trailEffect;
	private TrailRenderer[] renders;
	private Color targetColor;
	private bool hit;
	private ParticleSystem[] fxStars;
	private bool hitPlayed;
	private Quaternion starOrigiRotation;
	private bool targetinited;
	private Vector3 midPoint;
	private bool needCircle;

	private void Start()
	{
		speed = this.skillConfig.MoveSpeed;
		hitRadiusSqr = this.skillConfig.DamageRadius;
		// Squared once here so the hit test can compare squared distances without taking a square
		// root.
		hitRadiusSqr *= hitRadiusSqr;
		range = this.skillConfig.AttackRange;
		ring = transform.GetChild(0);
		lit = transform.GetComponentInChildren<Light>();
		light_intensity = lit.intensity;
		MeshRenderer target_material = transform.Find("target").GetComponent<MeshRenderer>();

		// init color
		color = target_material.material.GetColor("_TintColor");
		// The colour is read before the renderer is hidden, and BlinkColor later uses it to tint
		// the aircraft highlight.
		target_material.enabled = false;

		trailEffect = transform.Find("RockTrailEffects");
		renders = trailEffect.GetComponentsInChildren<TrailRenderer>();
		targetColor = renders[0].material.GetColor("_TintColor");

		fxStars = transform.Find("Stars/jushi_fume_stars").GetComponentsInChildren<ParticleSystem>();

		if ((bool)target)
		{
			// The aim point is 70% of the way to the target's starting position, and steering
			// heads here until needCircle is set.
			midPoint = Vector3.Lerp(transform.position, target.transform.position, 0.7f);
		}

		targetinited = false;
	}

	protected override void BeginAnimUpdate(float progress, float relativeProgress)
	{
		// On the first begin-phase update the trail times are left as configured, and every later
		// update sets them to 1.
		if (targetinited == false)
		{
			targetinited = true;
		}
		else
		{
			foreach (TrailRenderer renderer in renders)
			{
				renderer.time = 1f;
			}
		}

		Vector3 dir = transform.forward;

		if (IsTargetActive())
		{
			Vector3 tempVector3 = target.transform.position - transform.position;
			float tempDistance = tempVector3.magnitude;
			// _s reaches 1 once the distance is a sixth of the range; for example, range 60 and
			// distance 5 give 0.5.
			float _s = UnityEngine.Mathf.Clamp01(tempDistance / range * 6f);

			if (needCircle == false)
			{
				tempVector3 = midPoint - transform.position;
			}
			tempVector3.Normalize();

			Vector3 v = Quaternion.Inverse(transform.rotation) * tempVector3;

			Vector3 localEuler = Vector3.zero;
			// The local direction becomes pitch and yaw in degrees, and each is then clamped to 60
			// times the smoothed frame time.
			localEuler.x = -Mathf.Asin(v.y) * 180f / Mathf.PI;
			localEuler.y = Mathf.Asin(v.x) * 180f / Mathf.PI;

			float animation_speed = 60f * Time.smoothDeltaTime;

			localEuler.x = UnityEngine.Mathf.Clamp(localEuler.x, -animation_speed, animation_speed);

			localEuler.y = UnityEngine.Mathf.Clamp(localEuler.y, -animation_speed, animation_speed);

			// Once the aim point is behind the projectile, steering uses the target itself for the
			// rest of the flight.
			if (v.z < 0f)
			{
				needCircle = true;
			}

			transform.rotation *= Quaternion.Euler(localEuler);

			float rotationSpeed = speed;
			Aircraft aircraft = target as Aircraft;
			if ((bool)aircraft)
			{
				rotationSpeed = aircraft.Speed * 1.5f;
			}

			// Near the target, speed blends toward 1.5x an aircraft target's speed; far away, it
			// blends toward the configured speed.
			float speedRange = Mathf.Lerp(rotationSpeed, speed, _s);
			m_speed = Mathf.Lerp(m_speed, speedRange, Time.smoothDeltaTime);
		}
		else if (m_speed < speed)
		{
			m_speed = Mathf.Lerp(m_speed, speed, Time.smoothDeltaTime * 5f);
		}

		trailEffect.localRotation = Quaternion.Euler(0, 0, ElapsedTime * 1080);

		// Moving along the halfway direction between the old and new facing smooths the turn.
		Vector3 next_forward = Vector3.Slerp(dir, transform.forward, 0.5f);

		Vector3 nextPos = transform.position + next_forward * m_speed * Time.smoothDeltaTime;

		if (IsTargetActive() && IsEscaped() == false)
		{
			Vector3 v_to_target = target.transform.position - nextPos;
			// A negative dot product means this step passes the target, and the perpendicular miss
			// distance then decides between a hit and a miss.
			if (Vector3.Dot(v_to_target, next_forward) < 0)
			{
				float sqrDistance = Vector3.ProjectOnPlane(v_to_target, next_forward).sqrMagnitude;
				bool inRange = sqrDistance < hitRadiusSqr;
				Apply(target, inRange, EResultMask.EMASK_ALL);
				BegainAnimBreak();
				if (inRange)
				{
					hit = true;
					Aircraft aircraft = target as Aircraft;
					if ((bool)aircraft)
					{
						aircraft.AddHighLight(BlinkColor, Duration);
					}
					PlayHitEffect();
				}
				else
				{
					Cancle();
				}
			}
		}

		if (Physics.Linecast(transform.position, nextPos, out RaycastHit hitInfo, GameLayers.SolidMask))
		{
			MapMaterialConfig config = MapMaterialManager.GetPhysicMaterial(hitInfo.collider, hitInfo.triangleIndex);
			Singleton<EffectManager>.Instance.FragmentFallAt(ref hitInfo, transform.forward, config, FragmentSize.Little);
			// A Trigger value of 0 stops the projectile, while other materials only spawn
			// fragments.
			if (config.Trigger == 0)
			{
				BegainAnimBreak();
				Cancle();
			}
		}

		transform.position = nextPos;

		if (progress >= 1f)
		{
			Cancle();
		}
	}

	protected override void OnNormalAnimUpdateStart()
	{
		FadeOutTrails();
	}

	protected override void NormalUpdate(float progress, float relativeProgress)
	{
		if (this.IsTargetActive())
		{
			this.transform.position = this.target.transform.position;
			this.transform.rotation = this.target.transform.rotation;
		}
		else
		{
			Cancle();
		}
	}

	protected override void EndAnimUpdate(float progress, float relativeProgress)
	{
		if (hit && IsTargetActive())
		{
			transform.position = target.transform.position;
			transform.rotation = target.transform.rotation;
			scale = Mathf.Lerp(scale, 0f, progress);
			this.transform.localScale = Vector3.one * scale;
		}
		else
		{
			PlayHitEffect();
		}
	}

	private void PlayHitEffect()
	{
		// Repeat calls only restore the star parent's rotation that was saved on the first call.
		if (hitPlayed)
		{
			this.fxStars[0].transform.parent.rotation = this.starOrigiRotation;
			return;
		}

		hitPlayed = true;
		FadeOutTrails();
		this.ring.GetComponent<MeshRenderer>().enabled = false;

		foreach (ParticleSystem each_fx in fxStars)
		{
			each_fx.Play();
		}

		starOrigiRotation = fxStars[0].transform.parent.rotation;
		AnimationParameter param = this.transform.GetComponent<AnimationParameter>();
		param.TuneLightIntensityBySize(this.lit, false);
	}

	private void FadeOutTrails()
	{
		float t = 0f;
		// Tweens a local t from 0 to 1 over 0.5, lerping every trail tint toward clear and
		// skipping destroyed renderers.
		DOTween.To(() => t, t1 => t = t1, 1f, 0.5f).OnUpdate(delegate ()
		{
			foreach (TrailRenderer renderer in renders)
			{
				if (renderer != null)
				{
					renderer.material.SetColor("_TintColor", Color.Lerp(targetColor, Color.clear, t));
				}
			}
		});
	}

	private Color BlinkColor(float t)
	{
		// Brightness ping-pongs between 0.2 and 1.0 with a period of 0.125; at t = 0.03125 it is
		// 0.6.
		float v = Mathf.PingPong(t, 0.0625f) / 0.0625f * 0.8f + 0.2f;
		return this.color * v;
	}
}
