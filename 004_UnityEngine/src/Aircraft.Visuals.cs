/*
 * Drives an aircraft's per-frame visuals: a shadow quad projected onto terrain along the main
 * light, engine glow, stealth hiding of wing weapons, visibility by camera distance, damage sparks
 * and smoke, and ground wave particles that depend on the surface material. The shadow code keeps
 * its fade alpha and last hit point and normal between calls, so each frame's placement is
 * compared with the one before. Surface properties come from MapMaterialManager by collider and
 * triangle index.
 */
using UnityEngine;
using UnityEngineExt;
using VcTi7a2zy7oRaQljq3F;

public partial class Aircraft : Unit
{
	private void UpdateShadow()
	{
		if (m_shadowQuad == null || VeryFarFromCamera())
		{
			return;
		}
		Vector3 lightDirection = MySceneManager.MainLightDirection;
		float lightIntensity = MySceneManager.MainLightIntensity;
		// While dead or stealthed the alpha eases toward 0 at rate 10. Otherwise it eases toward
		// half the light intensity at rate 20, so an intensity of 1 targets 0.5.
		if (State == BattleState.Die || HasState(BufferState.Stealth))
		{
			m_shadowAlpha = Mathf.Lerp(m_shadowAlpha, 0f, Time.smoothDeltaTime * 10f);
		}
		else
		{
			m_shadowAlpha = Mathf.Lerp(m_shadowAlpha, 0.5f * lightIntensity, Time.smoothDeltaTime * 20f);
		}

		RaycastHit raycastHit;
		// Only a MeshCollider hit is kept, because the triangle index used below comes from a mesh
		// hit. With no such hit the quad is hidden.
		if (!Physics.Raycast(base.transform.position, lightDirection, out raycastHit, float.PositiveInfinity, GameLayers.SolidMask) || !(raycastHit.collider is MeshCollider))
		{
			if (m_shadowQuad.activeSelf)
			{
				m_shadowQuad.SetActive(false);
			}
			return;
		}

		// Kept so the shadow can fall back to the first surface if a re-cast finds nothing.
		RaycastHit firstHit = raycastHit;
		int retries = 2;
		while (retries-- > 0)
		{
			// A face square to the light gives a dot of 1 and a width of 5. At a dot of 0.5 the
			// width is 10.
			float minWidth = 5f / Mathf.Abs(Vector3.Dot(raycastHit.normal, lightDirection));
			Vector3 offset = m_lastShadowPoint - raycastHit.point;
			// The hit counts as a jump if it moved more than five frames of travel from last
			// frame's point, or if the normal turned by over about 60 degrees (dot below 0.5).
			bool jumped = offset.magnitude > Speed * Time.smoothDeltaTime * 5f || Vector3.Dot(m_lastShadowNormal, raycastHit.normal) < 0.5f;
			if (!jumped)
			{
				break;
			}
			// The ray passes on only when the hit triangle is narrower than a third of minWidth.
			// Otherwise the jump is accepted.
			if (!(MapMaterialManager.GetTriangleMinWidthAtPoint(raycastHit.collider, raycastHit.triangleIndex, raycastHit.point) < minWidth / 3f))
			{
				break;
			}
			// Starting 0.1 units past the hit keeps the ray from striking the same surface again.
			if (!Physics.Raycast(raycastHit.point + lightDirection * 0.1f, lightDirection, out raycastHit, float.PositiveInfinity, GameLayers.SolidMask))
			{
				raycastHit = firstHit;
				break;
			}
		}

		// Saved for the next frame's jump test.
		m_lastShadowPoint = raycastHit.point;
		m_lastShadowNormal = raycastHit.normal;
		if (!m_shadowQuad.activeSelf)
		{
			m_shadowQuad.SetActive(true);
		}
		Transform shadow = m_shadowQuad.transform;
		// Pulled half a unit back along the ray, off the surface.
		shadow.position = raycastHit.point - lightDirection * 0.5f;
		shadow.rotation = Quaternion.LookRotation(raycastHit.normal, base.transform.forward);
		Vector3 projected = Vector3.ProjectOnPlane(lightDirection, raycastHit.normal);
		float upDot = Vector3.Dot(shadow.up, projected);
		float rightDot = Vector3.Dot(shadow.right, projected);
		Vector3 scale = new Vector3(m_bounds.size.x, m_bounds.size.z, 1f);
		// Dividing by the sine of the angle between each quad axis and the projected light
		// stretches the shadow along the light. A rightDot of 0.8 gives sqrt(0.36) = 0.6, so x
		// grows by about 1.67. The 0.1 floor caps the stretch at 10x.
		scale.x *= 1f / Mathf.Max(Mathf.Sqrt(1f - rightDot * rightDot), 0.1f);
		scale.y *= 1f / Mathf.Max(Mathf.Sqrt(1f - upDot * upDot), 0.1f);
		shadow.localScale = scale;

		// Angle away from perpendicular to the light, from 0 to 90.
		float pitch = Mathf.Abs(Vector3.Angle(base.transform.forward, lightDirection) - 90f);
		Vector3 surfaceForward = Vector3.ProjectOnPlane(base.transform.forward, raycastHit.normal);
		Vector3 axis = Vector3.Cross(lightDirection, surfaceForward);
		float roll = 0f;
		int flip = 1;
		// When the projected forward is almost parallel to the light, the cross product is near
		// zero and roll stays 0.
		if (!(axis.magnitude < 0.05))
		{
			roll = Vector3.Angle(base.transform.right, axis);
			// Roll is folded into 0 to 90, and flip records the mirrored side.
			if (roll > 90f)
			{
				roll = 180f - roll;
				flip = -1;
			}
		}
		// Picks a cell of an 8 by 8 atlas. A pitch of 45 gives floor(3.5) = 3, an offset of 0.375.
		// When flipped, the offset is 0.5 and the negative x scale below reads the same cell
		// mirrored.
		m_shadowQuadMaterial.SetTextureOffset(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43568), new Vector2((Mathf.Floor(pitch * 7f / 90f) + (1 - flip) / 2) / 8f, Mathf.Floor(roll * 7f / 90f) / 8f));
		m_shadowQuadMaterial.SetTextureScale(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43568), new Vector2(flip / 8f, 0.125f));
		m_shadowQuadMaterial.SetFloat(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43588), m_shadowAlpha);
	}

	private void UpdateEngineGlow()
	{
		// The glow is the base colour up to BasicMaxSpeed and reaches white at 1.5 times it. At
		// 1.25 times, 2.5 - 2 = 0.5 gives a half blend.
		Color value = Color.Lerp(m_glowBaseColor, Color.white, Mathf.Clamp01(Speed / BasicMaxSpeed * 2f - 2f));
		foreach (MeshRenderer renderer in m_glowRenderers)
		{
			renderer.material.SetColor(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42164), value);
			Vector3 localScale = renderer.transform.localScale;
			// Only throttle above 1 stretches the glow: a throttle of 1.2 sets z to 3. Otherwise
			// the current scale is written back unchanged.
			if (m_throttle > 1f)
			{
				localScale.z = 1f + (m_throttle - 1f) * 10f;
			}
			renderer.transform.localScale = localScale;
		}
	}

	private void UpdateHideObjects()
	{
		foreach (var hideObject in m_wingWeapons)
		{
			hideObject.model.SetActive(!HasState(BufferState.Stealth));
		}
	}

	private void RefreshVisibility()
	{
		if (!GameInfo.PreviewMode)
		{
			UpdateVisibility(true);
		}
	}

	private void UpdateVisibility(bool force = false)
	{
		if (IsDead())
		{
			return;
		}
		// The renderer's enabled flag stands for the current shown state, so the show or hide runs
		// only on change unless forced.
		bool active = !VeryFarFromCamera();
		if (!m_meshRenderer)
		{
			return;
		}
		if (m_meshRenderer.enabled == active && !force)
		{
			return;
		}
		if (active)
		{
			base.gameObject.Show(true);
		}
		else
		{
			base.gameObject.Hide(true);
		}
	}

	private void UpdateDamageEffects()
	{
		// Sparks play only within the window ending at m_sparksEndTime, at random intervals of up to
		// 0.1 s.
		if (Time.time < m_sparksEndTime && Time.time >= m_nextSparkTime)
		{
			m_nextSparkTime = Time.time + UnityEngine.Random.Range(0f, 0.1f);
			// Each due tick tries one random child system and leaves it alone if it is already
			// playing.
			ParticleSystem[] sparks = m_sparkPoints.GetComponentsInChildren<ParticleSystem>();
			if (sparks.Length > 0)
			{
				ParticleSystem spark = sparks[UnityEngine.Random.Range(0, sparks.Length)];
				if (!spark.isPlaying)
				{
					spark.Play();
				}
			}
		}
		m_liveLightning.Update();
		// Smoke starts below 40% HP and thickens toward 0 HP: at 20% HP emission is half of
		// m_smokeEmissionRate and lifetime 60% of m_smokeLifetime.
		if (!IsDead() && HP / MaxHP < 0.4f)
		{
			m_smokeTrail.emissionRate = m_smokeEmissionRate * (1f - HP / MaxHP * 2.5f);
			m_smokeTrail.startLifetime = m_smokeLifetime * (1f - HP / MaxHP * 2f);
			// Smoke particles start at half the aircraft's speed.
			m_smokeTrail.startSpeed = Speed / 2f;
			if (!m_smokeTrail.isPlaying)
			{
				// On each start the trail is moved to a random spark point and pointed backward.
				m_smokeTrail.transform.SetParent(m_sparkPoints.GetChild(UnityEngine.Random.Range(0, m_sparkPoints.childCount)), false);
				m_smokeTrail.transform.forward = -base.transform.forward;
				m_smokeTrail.Play();
			}
		}
		else if (m_smokeTrail.isPlaying)
		{
			m_smokeTrail.Stop();
		}
	}

	public void PlayWave()
	{
		RaycastHit raycastHit;
		// Waves only appear while flying less than 5 units above a solid surface.
		if (!Physics.Raycast(base.transform.position, Vector3.down, out raycastHit, 5f, GameLayers.SolidMask) || State != BattleState.Fly)
		{
			m_waveParticles.Stop();
			return;
		}
		MapMaterialConfig physicMaterial = MapMaterialManager.GetPhysicMaterial(raycastHit.collider, raycastHit.triangleIndex);
		float minArc = 0f;
		// This surface gets white particles at one-third alpha, gravity 3 and short lifetimes with
		// a full 180-degree arc. The other branch tints particles from the surface colour with
		// gravity 1.5 and an arc narrowing to 45.
		if (physicMaterial.Name == eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43612))
		{
			Color color = Color.white;
			color.a = 0.33333334f;
			ParticleSystemRenderer particleSystemRenderer = m_waveParticles.GetComponent<ParticleSystemRenderer>();
			Material material = particleSystemRenderer.material;
			material.SetColor(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43626), color);
			ParticleSystem.MainModule main = m_waveParticles.main;
			main.gravityModifier = 3f;
			main.startLifetime = new ParticleSystem.MinMaxCurve(0.1f, 1f);
			// Shadow data is applied only when a shadow block exists. The indirect light colour is
			// always set.
			ShadowBlock shadowBlock = ShadowManager.GetShadowBlock(base.transform.gameObject);
			if (shadowBlock != null)
			{
				material.SetTexture(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43642), shadowBlock.texture);
				material.SetMatrix(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43666), shadowBlock.matrix);
			}
			material.SetColor(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43696), IndirectLightManager.GetColor(base.transform.gameObject));
			ShadowManager.AddReceiver(m_waveParticles.gameObject);
			particleSystemRenderer.material = material;
		}
		else if (physicMaterial.Name == eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43728) || physicMaterial.Name == eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43740))
		{
			Color color = MapMaterialManager.GetColor(raycastHit.collider, raycastHit.triangleIndex);
			// The surface colour is blended 30% toward a grey at its brightest channel plus 0.2.
			Color brighter = new Color(color.maxColorComponent + 0.2f, color.maxColorComponent + 0.2f, color.maxColorComponent + 0.2f);
			color = Color.Lerp(color, brighter, 0.3f);
			color.a = 0.2509804f;
			ParticleSystemRenderer particleSystemRenderer = m_waveParticles.GetComponent<ParticleSystemRenderer>();
			Material material = particleSystemRenderer.material;
			material.SetColor(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43626), color);
			ParticleSystem.MainModule main = m_waveParticles.main;
			main.gravityModifier = 1.5f;
			main.startLifetime = new ParticleSystem.MinMaxCurve(0.5f, 2f);
			minArc = 45f;
			ShadowBlock shadowBlock = ShadowManager.GetShadowBlock(base.transform.gameObject);
			if (shadowBlock != null)
			{
				material.SetTexture(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43642), shadowBlock.texture);
				material.SetMatrix(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43666), shadowBlock.matrix);
				material.SetTexture(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43750), shadowBlock.textureDetail);
			}
			material.SetColor(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(43696), IndirectLightManager.GetColor(base.transform.gameObject));
			ShadowManager.AddReceiver(m_waveParticles.gameObject);
			particleSystemRenderer.material = material;
		}
		else
		{
			return;
		}

		float distance = Vector3.Distance(base.transform.position, raycastHit.point);
		Vector3 flatForward = Vector3.ProjectOnPlane(base.transform.forward, Vector3.up).normalized;
		// Height t = distance / 5 sets the placement: at 2.5 units the emitter sits 2.5 units
		// behind, with an arc of 90 in the first branch or 112.5 in the second.
		m_waveParticles.transform.position = raycastHit.point + flatForward * -Mathf.Lerp(5f, 0f, distance / 5f);
		ParticleSystem.ShapeModule shape = m_waveParticles.shape;
		shape.arc = Mathf.Lerp(180f, minArc, distance / 5f);
		// Lerp clamps its factor, so facing against world forward gives an angle of 45.
		shape.angle = Mathf.Lerp(45f, 90f, Vector3.Dot(Vector3.forward, base.transform.forward));
		// The emitter points straight up. Its reference direction is the backward direction turned
		// by 90 minus half the arc about the vertical.
		m_waveParticles.transform.LookAt(m_waveParticles.transform.position + new Vector3(0f, 1f, 0f), Quaternion.AngleAxis(90f - shape.arc / 2f, Vector3.up) * -flatForward);
		if (!m_waveParticles.isPlaying)
		{
			m_waveParticles.Play();
		}
	}

	public void PlayTrail()
	{
	}

	/// <summary>
	/// One static value shared by every aircraft.
	/// </summary>
	public static PlayerAircraft Self
	{
		get
		{
			return s_self;
		}
	}
}
