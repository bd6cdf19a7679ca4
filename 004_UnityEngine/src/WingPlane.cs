/*
 * Drives a wingman unit that flies beside its owner aircraft. Init builds its renderers, shadow
 * decal, charge effect and trigger collider, then hides the object, and the owner's state-change
 * event spawns, explodes or hides it. Each frame Update moves it along a circle around the owner,
 * swinging it further round when a forward raycast hits solid geometry. LateUpdate then projects a
 * shadow decal onto the ground from the new position. Damage is applied locally in PVE, passed to
 * the owner in PVP, and taken from the server result for network hits.
 */
using Protocols;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngineExt;

public class WingPlane : Unit
{
	protected float m_hp;

	protected float m_maxhp;

	protected Aircraft m_owner;

	/// <summary>
	/// Init stores only -1 or 1 here, so multiplying a formation angle by it mirrors the wingman to
	/// the left or right side.
	/// </summary>
	protected int m_index;

	protected SkillConfig m_skill;

	protected bool m_usingSkill;

	protected AircraftControl m_ownerControl;

	private MeshRenderer m_meshRenderer;

	private CharacterShaderFeature m_shaderFeature;

	private Material m_material;

	private List<MeshRenderer> m_glassRenderers = new List<MeshRenderer>();

	private Material[] m_glassMaterials;

	private Color m_glassMaskColor;

	private GameObject m_shadowObject;

	private Material m_shadowMaterial;

	private float m_shadowIntensity;

	private Vector3 m_shadowHitPoint;

	private Vector3 m_shadowHitNormal;

	private ParticleSystem m_chargeEffect;

	private float m_chargeEmissionRate;

	private float m_chargeLifetime;

	private InstancePool m_fracturePool;

	private Bounds m_meshBounds;

	private Rigidbody m_rigidbody;

	private SphereCollider m_collider;

	private Vector3 m_explosionOffset;

	private float m_spacing;

	protected Transform m_emitter;

	protected Transform m_emitterLeft;

	protected Transform m_emitterRight;

	/// <summary>
	/// Owner-relative offset from the previous frame, which Update eases toward the target so the
	/// wingman moves with the owner immediately while its offset changes gradually.
	/// </summary>
	private Vector3 m_offset;

	private Vector3 m_targetPosition;

	/// <summary>
	/// Formation angles in degrees around the owner, where 0 is straight ahead; Update keeps
	/// m_angle between the normal and maximum angles.
	/// </summary>
	private float m_normalAngle;

	private float m_angle;

	private float m_maxAngle;

	private float m_lastObstacleCheckTime;

	private bool m_obstacleAhead;

	/// <summary>
	/// Clamped to 0..2 and subtracted from the formation origin, so the wingman sits up to 2 units
	/// below the owner.
	/// </summary>
	private float m_heightOffset;

	private int m_radius;

	private FlyControl m_flyControl;

	/// <summary>
	/// False while the owner is imprisoned or uncontrollable.
	/// </summary>
	protected bool m_skillenable
	{
		get
		{
			return !m_owner.HasState(BufferState.Imprisoned) && !m_owner.HasState(BufferState.UnControllable);
		}
	}

	public bool SkillEnable
	{
		get
		{
			// m_usingSkill is cleared again only by SkillEnd.
			return base.gameObject.activeSelf && m_skillenable && !m_usingSkill;
		}
	}

	public Aircraft Owner
	{
		get
		{
			return m_owner;
		}
	}

	public int Index
	{
		get
		{
			// Asks the owner for the slot, because m_index holds only the -1/1 side sign.
			return Owner.GetWingPlaneIndex(this);
		}
	}

	public float Angle
	{
		get
		{
			return m_angle;
		}
	}

	public float NormalAngle
	{
		get
		{
			return m_normalAngle;
		}
	}

	public float MaxAngle
	{
		get
		{
			return m_maxAngle;
		}
	}

	public void Init(Aircraft owner, int index, WingmanConfig config)
	{
		InitUnit(config.ShowName, 0L, PlaneType.wingPlane, owner.TeamID, owner != Aircraft.Self);
		m_owner = owner;
		// Index 0 maps to -1 and any other index maps to 1, so two wingmen mirror each other.
		m_index = ((index != 0) ? 1 : (-1));
		m_maxhp = config.MaxHP;
		m_hp = m_maxhp;
		m_skill = ConfigManager.GetSkillConfig(config.Skill);
		m_ownerControl = m_owner as AircraftControl;
		Transform[] children = GetComponentsInChildren<Transform>();
		for (int i = 0; i < children.Length; i++)
		{
			children[i].gameObject.layer = GameLayers.WingmanLayer;
		}
		m_emitter = base.transform.Find("WingPlane_emitter");
		m_emitterLeft = base.transform.Find("WingPlane_emitter_left");
		m_emitterRight = base.transform.Find("WingPlane_emitter_right");
		m_meshBounds = base.gameObject.GetComponent<MeshFilter>().sharedMesh.bounds;
		// The preview path returns here, so it gets no rigidbody, collider, shadow, charge effect
		// or shadow receivers, and it is not hidden or subscribed to owner state changes.
		if (GameInfo.PreviewMode)
		{
			m_flyControl = owner.GetComponent<FlyControl>();
			Material material = GameObjectExtensions.GetUniqueMaterial(base.gameObject);
			material.shader = Shader.Find("GameLogic/CharacterOutline");
			Cubemap cubemap = AssetManager.Load<Cubemap>("");
			material.SetTexture("", cubemap);
			material.globalIlluminationFlags |= MaterialGlobalIlluminationFlags.RealtimeEmissive;
			return;
		}
		m_meshRenderer = base.gameObject.GetComponent<MeshRenderer>();
		m_meshRenderer.shadowCastingMode = ShadowCastingMode.Off;
		m_meshRenderer.receiveShadows = false;
		m_meshRenderer.useLightProbes = false;
		m_meshRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
		m_material = GameObjectExtensions.GetUniqueMaterial(base.gameObject);
		m_material.shader = Shader.Find("GameLogic/Character/CrossTravel/Outline");
		m_material.SetTexture("_MatCap", AssetManager.Load("Image/avatar_metalness_512_nonpow2") as Texture2D);
		SetShaderFeature(CharacterShaderFeature.Normal);
		// The fracture pool supplies the pieces that Die passes to the explosion effect.
		m_fracturePool = CreateFracturePool(config.ModelPath + "/FrX_Bullet", m_material);
		MeshRenderer[] renderers = base.transform.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < renderers.Length; i++)
		{
			MeshRenderer meshRenderer = renderers[i];
			if (meshRenderer.transform.name.StartsWith("glass") || ((bool)meshRenderer.transform.parent && meshRenderer.transform.parent.name == ""))
			{
				m_glassRenderers.Add(meshRenderer);
			}
		}
		m_glassMaterials = new Material[m_glassRenderers.Count];
		for (int i = 0; i < m_glassRenderers.Count; i++)
		{
			m_glassMaterials[i] = m_glassRenderers[i].material;
			// Spreads texture offsets evenly across the glass parts; with four renderers the
			// offsets are 0, 0.25, 0.5 and 0.75.
			m_glassMaterials[i].mainTextureOffset = new Vector2((float)i / (float)m_glassRenderers.Count, 0f);
			if (i == 0)
			{
				m_glassMaskColor = m_glassMaterials[i].GetColor("_TransparentMask");
			}
		}
		m_shadowObject = Object.Instantiate(AssetManager.Load<GameObject>("Prefab/71_Single_WingPoint"));
		m_shadowObject.transform.parent = base.transform;
		m_shadowMaterial = m_shadowObject.GetComponent<MeshRenderer>().material;
		m_shadowMaterial.mainTexture = AssetManager.Load<Texture2D>(config.ModelPath + "/POLYSURFACE5_weapon_BaseColor");
		GameObject effect = Object.Instantiate(AssetManager.Load<GameObject>("Prefab/Effect/jianyitai_chargingling_huoli"), base.transform.position, base.transform.rotation);
		effect.transform.parent = base.transform;
		// Places the charge effect halfway between the pivot and the bottom of the mesh bounds.
		effect.transform.localPosition = new Vector3(0f, m_meshBounds.min.y / 2f, 0f);
		m_chargeEffect = effect.GetComponent<ParticleSystem>();
		m_chargeEmissionRate = m_chargeEffect.emissionRate;
		m_chargeLifetime = m_chargeEffect.startLifetime;
		ShadowManager.AddReceiver(base.gameObject);
		ShadowManager.AddReceiver(m_shadowObject);
		IndirectLightManager.AddReceiver(base.gameObject);
		// A kinematic rigidbody with a trigger sphere lets the wingman report trigger contacts
		// while being moved only through its transform; mass scales with HP, so 100 HP gives 1000.
		m_rigidbody = base.gameObject.AddComponent<Rigidbody>();
		m_rigidbody.mass = 10f * m_maxhp;
		m_rigidbody.drag = 0f;
		m_rigidbody.angularDrag = 0f;
		m_rigidbody.useGravity = false;
		m_rigidbody.isKinematic = true;
		m_rigidbody.interpolation = RigidbodyInterpolation.None;
		m_rigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
		m_collider = base.gameObject.AddComponent<SphereCollider>();
		m_collider.isTrigger = true;
		m_collider.radius = 1.5f;
		// Starts hidden; OnOwnerStateChanged activates it when the owner enters Fly.
		base.gameObject.SetActive(false);
		m_owner.onStateChanged.AddListener(new UnityAction<Aircraft, BattleState, BattleState>(OnOwnerStateChanged));
	}

	protected virtual void OnOwnerStateChanged(Aircraft aircraft, BattleState oldState, BattleState newState)
	{
		if (newState == BattleState.Fly)
		{
			// Only the local player's first takeoff from PreStart uses SpawnAhead; every other
			// entry into Fly snaps straight into formation.
			if (oldState == BattleState.PreStart && m_owner == Aircraft.Self)
			{
				SpawnAhead();
			}
			else
			{
				Spawn();
			}
		}
		else if (newState == BattleState.Die)
		{
			Die();
		}
		else if (newState == BattleState.Finish)
		{
			base.gameObject.SetActive(false);
		}
	}

	protected void Spawn()
	{
		base.gameObject.SetActive(true);
		base.transform.position = GetFormationPosition(m_index * m_normalAngle);
		m_targetPosition = GetFormationPosition(m_normalAngle * m_index);
		m_angle = m_normalAngle;
		base.transform.forward = m_owner.transform.forward;
		m_hp = m_maxhp;
	}

	protected void Die()
	{
		// The guard stops a second explosion when HitBy or HitByNet has already killed the wingman
		// and the owner's Die state arrives later.
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		base.gameObject.SetActive(false);
		Singleton<EffectManager>.Instance.ExplosionAt(base.transform, m_explosionOffset, m_fracturePool, false);
	}

	private void SpawnAhead()
	{
		base.gameObject.SetActive(true);
		// Starts 70 units ahead of the owner and 50 units to its side, and records that as
		// m_offset so Update glides it back into formation.
		base.transform.position = m_owner.transform.position + m_owner.transform.forward * 70f + m_owner.transform.right * (float)m_index * 50f;
		m_offset = base.transform.position - m_owner.transform.position;
		m_hp = m_maxhp;
		base.transform.forward = m_owner.transform.forward;
		m_targetPosition = GetFormationPosition(m_normalAngle * m_index);
		m_angle = m_normalAngle;
	}

	protected override void Update()
	{
		base.Update();
		// Formation flying runs only in the Fly, Knockout and NotFinish owner states; otherwise
		// the wingman stays where it is.
		if (m_owner.State != BattleState.Fly && m_owner.State != BattleState.Knockout && m_owner.State != BattleState.NotFinish)
		{
			return;
		}
		// Raycasts at most every 0.1 s, looking ahead a distance of half the owner's Speed; the
		// result is reused on the frames in between.
		if (Time.time - m_lastObstacleCheckTime >= 0.1f)
		{
			m_obstacleAhead = Physics.Raycast(base.transform.position, base.transform.forward, m_owner.Speed * 0.5f, GameLayers.SolidMask);
			m_lastObstacleCheckTime = Time.time;
		}
		// An obstacle pushes the angle up 30° per frame but it returns at only 3° per frame, so
		// the wingman swings out quickly and comes back slowly; the height offset also steps
		// toward 0, lifting it level with the owner.
		if (m_obstacleAhead)
		{
			m_angle += 30f;
			m_heightOffset--;
		}
		else
		{
			m_angle -= 3f;
			m_heightOffset++;
		}
		m_angle = Mathf.Clamp(m_angle, m_normalAngle, m_maxAngle);
		m_heightOffset = Mathf.Clamp(m_heightOffset, 0f, 2f);
		m_targetPosition = Vector3.Lerp(m_targetPosition, GetFormationPosition(m_angle * m_index), GetFollowFactor());
		base.transform.position = m_owner.transform.position + Vector3.Lerp(m_offset, m_targetPosition - m_owner.transform.position, Time.smoothDeltaTime * 3f);
		m_offset = base.transform.position - m_owner.transform.position;
		// The wingman copies the owner's rotation only while the owner is not rolling, so a barrel
		// roll does not spin it.
		if (((bool)m_ownerControl && !m_ownerControl.Rolling) || (GameInfo.PreviewMode && (bool)m_flyControl && !m_flyControl.Rolling))
		{
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, m_owner.transform.rotation, GetFollowFactor() * 0.1f);
		}
	}

	private float GetFollowFactor()
	{
		// Perlin noise over time gives a wandering follow speed; the second coordinate is 0 for
		// m_index -1 and 1 for m_index 1, so each side samples a different noise row.
		return Mathf.Lerp(0.3f, 0.9f, Mathf.PerlinNoise(Time.time, m_index / 2f + 0.5f));
	}

	private Vector3 GetFormationPosition(float angle)
	{
		float radians = angle * Mathf.Deg2Rad;
		// Angle 0 puts the point radius units straight ahead of the owner, 90 puts it to the right
		// and -90 to the left.
		Vector3 localPosition = new Vector3(m_radius * Mathf.Sin(radians), 0f, m_radius * Mathf.Cos(radians));
		Vector3 origin = m_owner.transform.position - new Vector3(0f, m_heightOffset, 0f);
		Vector3 euler = m_owner.transform.eulerAngles;
		// Uses the owner's pitch and yaw but drops roll, so banking does not tilt the formation
		// circle.
		Matrix4x4 matrix = Matrix4x4.TRS(origin, Quaternion.Euler(new Vector3(euler.x, euler.y, 0f)), Vector3.one);
		return matrix.MultiplyPoint(localPosition);
	}

	/// <summary>
	/// Runs after Update so the shadow follows this frame's final position.
	/// </summary>
	private void LateUpdate()
	{
		UpdateShadow();
	}

	public virtual void UseSkill(Entity target)
	{
	}

	public virtual void UseSkillNet(string skillID, int skillindex, Entity target, Vector3 postion, Quaternion rotation)
	{
		List<Entity> targets = new List<Entity>();
		targets.Add(target);
		// Plays the configured skill through the owner's effect manager with a single-target list
		// and this wingman as the source.
		m_owner.sfxManager.PlayRemoteSkill(m_skill.ID, skillindex, targets, Vector3.zero, Quaternion.identity, this);
	}

	public void UseSkillEndNet(Entity target)
	{
		if (m_skill.ID != "" || target == null)
		{
			return;
		}
		FXBase fx = target as FXBase;
		if ((bool)fx)
		{
			fx.ChangeTarget(this);
		}
	}

	public void SkillEnd()
	{
		m_usingSkill = false;
	}

	public override Transform GetWeaponPoint(SkillConfig skillConfig, bool use = false)
	{
		// Falls back to the wingman's own transform when the prefab has no emitter child.
		if ((bool)m_emitter)
		{
			return m_emitter;
		}
		return base.transform;
	}

	public override bool HitBy(FXBase skill, EResultMask resultType)
	{
		// In PVE, damage, energy gain and death are all resolved locally; in PVP the owner
		// decides. Either way the hit counts as handled.
		if (GameInfo.gameType == GameType.PVE)
		{
			if (skill.skillConfig.Damage > 0L)
			{
				m_hp -= skill.skillConfig.Damage;
				if (m_hp <= 0f)
				{
					m_hp = 0f;
					Die();
				}
			}
			if (skill.skillId == "")
			{
				m_hp = 0f;
				Die();
			}
			if (skill.skillConfig.EnergyCharge > 0L)
			{
				Aircraft aircraft = skill.owner as Aircraft;
				if ((bool)aircraft)
				{
					// Energy goes to the aircraft that fired the skill, not to this wingman's
					// owner.
					aircraft.Energy += skill.skillConfig.EnergyCharge;
				}
			}
		}
		else if (GameInfo.gameType == GameType.PVP)
		{
			Owner.OnWingPlaneHitBy(skill, this);
		}
		return true;
	}

	public override void HitByNet(string skillId, Unit attacker, PlayerResult result, int skillIndex, EResultMask type)
	{
		base.HitByNet(skillId, attacker, result, skillIndex, type);
		// The server result overrides local HP.
		m_hp = result.wingmanHp;
		if (m_hp <= 0f)
		{
			m_hp = 0f;
			Die();
		}
	}

	public override bool IsValid()
	{
		return m_hp > 0f && base.gameObject.activeSelf;
	}

	public override bool IsAttackableBy(Unit attacker, bool aoe, bool prewarm)
	{
		if (attacker.TeamID == m_owner.TeamID)
		{
			return false;
		}
		// A prewarm query skips the invincibility check, so targeting still considers a wingman
		// whose owner is briefly invincible.
		if (!prewarm && m_owner.HasState(BufferState.Invincible))
		{
			return false;
		}
		return base.gameObject.activeSelf;
	}

	private void SetShaderFeature(CharacterShaderFeature feature)
	{
		m_shaderFeature = feature;
		switch (feature)
		{
		case CharacterShaderFeature.Normal:
			m_material.SetOverrideTag("", "");
			m_material.SetInt("", 1);
			m_material.SetInt("", 0);
			m_material.SetInt("", 1);
			m_material.DisableKeyword("");
			m_material.DisableKeyword("");
			m_material.DisableKeyword("");
			// A value of -1 falls back to the shader's own queue; Stealth instead forces 3000,
			// Unity's transparent queue.
			m_material.renderQueue = -1;
			break;
		case CharacterShaderFeature.CrossTravel:
			m_material.SetOverrideTag("", "");
			m_material.SetInt("", 1);
			m_material.SetInt("", 0);
			m_material.SetInt("", 1);
			m_material.DisableKeyword("");
			m_material.DisableKeyword("");
			m_material.EnableKeyword("");
			m_material.renderQueue = -1;
			break;
		case CharacterShaderFeature.Stealth:
			m_material.SetOverrideTag("", "");
			m_material.SetInt("", 5);
			m_material.SetInt("", 10);
			m_material.SetInt("", 0);
			m_material.EnableKeyword("");
			m_material.DisableKeyword("");
			m_material.DisableKeyword("");
			m_material.renderQueue = 3000;
			break;
		default:
			Debug.LogError("" + feature.ToString());
			break;
		}
	}

	private void UpdateShadow()
	{
		if (m_shadowObject == null || VeryFarFromCamera())
		{
			return;
		}
		Vector3 lightDirection = MySceneManager.MainLightDirection;
		float lightIntensity = MySceneManager.MainLightIntensity;
		if (base.gameObject.activeSelf)
		{
			// Shadow strength eases toward half the main light's intensity, and only while the
			// wingman is active.
			m_shadowIntensity = Mathf.Lerp(m_shadowIntensity, 0.5f * lightIntensity, Time.smoothDeltaTime * 20f);
		}
		RaycastHit hit;
		// The decal only lands on mesh colliders; a miss or any other collider hides it.
		if (!Physics.Raycast(base.transform.position, lightDirection, out hit, float.PositiveInfinity, GameLayers.SolidMask) || !(hit.collider is MeshCollider))
		{
			if (m_shadowObject.activeSelf)
			{
				m_shadowObject.SetActive(false);
			}
			return;
		}
		// Up to two further casts go past the current hit. A hit is accepted if its normal is
		// close to last frame's or its triangle is wide enough. For example, a normal at 60° to
		// the light gives minWidth 10, which needs a triangle at least about 3.3 wide. If a
		// further cast misses, the first hit is used.
		RaycastHit firstHit = hit;
		int retries = 2;
		while (retries-- > 0)
		{
			float minWidth = 5f / Mathf.Abs(Vector3.Dot(hit.normal, lightDirection));
			if (Vector3.Dot(m_shadowHitNormal, hit.normal) >= 0.5f || MapMaterialManager.GetTriangleMinWidthAtPoint(hit.collider, hit.triangleIndex, hit.point) >= minWidth / 3f)
			{
				break;
			}
			if (!Physics.Raycast(hit.point + lightDirection * 0.1f, lightDirection, out hit, float.PositiveInfinity, GameLayers.SolidMask))
			{
				hit = firstHit;
				break;
			}
		}
		m_shadowHitPoint = hit.point;
		m_shadowHitNormal = hit.normal;
		if (!m_shadowObject.activeSelf)
		{
			m_shadowObject.SetActive(true);
		}
		// Lifts the decal 0.5 units back toward the light so it does not sink into the surface.
		m_shadowObject.transform.position = hit.point - lightDirection * 0.5f;
		m_shadowObject.transform.rotation = Quaternion.LookRotation(hit.normal, base.transform.forward);
		Vector3 projected = Vector3.ProjectOnPlane(lightDirection, hit.normal);
		float upDot = Vector3.Dot(m_shadowObject.transform.up, projected);
		float rightDot = Vector3.Dot(m_shadowObject.transform.right, projected);
		Vector3 scale = new Vector3(m_meshBounds.size.x, m_meshBounds.size.z, 1f);
		// Stretches the decal along each axis as the light grazes the surface, capped at 10× by
		// the 0.1 floor.
		scale.x *= 1f / Mathf.Max(Mathf.Sqrt(1f - rightDot * rightDot), 0.1f);
		scale.y *= 1f / Mathf.Max(Mathf.Sqrt(1f - upDot * upDot), 0.1f);
		m_shadowObject.transform.localScale = scale;
		float pitch = Mathf.Abs(Vector3.Angle(base.transform.forward, lightDirection) - 90f);
		Vector3 forwardOnSurface = Vector3.ProjectOnPlane(base.transform.forward, hit.normal);
		Vector3 axis = Vector3.Cross(lightDirection, forwardOnSurface);
		float roll = 0f;
		int side = 1;
		if (axis.magnitude >= 0.05f)
		{
			roll = Vector3.Angle(base.transform.right, axis);
			if (roll > 90f)
			{
				roll = 180f - roll;
				side = -1;
			}
		}
		m_shadowMaterial.SetTextureOffset("", new Vector2((Mathf.Floor(pitch * 7f / 90f) + (1 - side) / 2) / 8f, Mathf.Floor(roll * 7f / 90f) / 8f));
		m_shadowMaterial.SetTextureScale("", new Vector2(side / 8f, 0.125f));
		m_shadowMaterial.SetFloat("", m_shadowIntensity);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		m_material = null;
		m_glassMaterials = null;
		m_shadowMaterial = null;
		if (m_fracturePool != null)
		{
			m_fracturePool.CleanUp(true);
			m_fracturePool = null;
		}
		// Preview instances were never registered with the shadow or indirect-light managers, so
		// there is nothing to remove.
		if (GameInfo.PreviewMode)
		{
			return;
		}
		ShadowManager.RemoveReceiver(base.gameObject);
		ShadowManager.RemoveReceiver(m_shadowObject);
		IndirectLightManager.RemoveReceiver(base.gameObject);
	}
}
