/*
 * AircrfatControl
 */

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Configs;
using Protocols;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngineExt;
using MathfExt = UnityEngineExt.MathfExt;
using Random = UnityEngine.Random;

/// <summary>
/// Moves and rotates one aircraft each frame and resolves its collisions. Apply is the per-frame
/// entry point: ApplySpeed sets Speed from the wanted speed and the steering bias, then either
/// UpdateRotation or AutoRotateSimplified turns the aircraft, and a raycast along the step decides
/// whether it moves freely, slides, bounces or respawns. Terrain, boundary and aircraft contacts
/// all go through CalculateBounce, whose impulse leaves m_collisionVelocity and
/// m_bounceAngularVelocity for later frames to decay. MoveTo computes a steering bias toward a
/// point and feeds it to Apply, Roll starts a timed roll that Apply and UpdateRotation read, and
/// the trigger callbacks handle rubbing and aircraft contacts. Init must run before
/// CalculateBounce, because the mass and box size it reads are set up there.
/// </summary>
public class AircraftControl : Aircraft
{
	/// <summary>
	/// Rotation made this frame in degrees (x pitch, y yaw, z roll), not a rate;
	/// EulerAngularVelocity divides it by the frame time.
	/// </summary>
	private Vector3 m_rotateAngularVelocity;
	/// <summary>
	/// Pitch (x) and yaw (y) in degrees, kept by MathfExt.ClampAngle in the 0 to 360 range; roll is
	/// held in m_ascent, not here.
	/// </summary>
	private Vector2 m_currentRotationAngles;
	/// <summary>
	/// A value of 1 selects UpdateRotation in Apply; any other value selects AutoRotateSimplified.
	/// </summary>
	private int m_rotateMode;
	/// <summary>
	/// In UpdateRotation mode this is yaw, then pitch, then the m_turning roll, and CameraRotation
	/// returns it; in AutoRotateSimplified mode it accumulates the whole rotation.
	/// </summary>
	private Quaternion m_rotation;
	private float m_cameraAngleZ;
	/// <summary>
	/// MaxRotateAngularVelocity with its pitch and yaw rates reshaped for the current roll by
	/// CalcAscAndDesAngulerVelocity.
	/// </summary>
	private Vector3 m_turnSpeed;
	/// <summary>
	/// Steering input per axis: x turns yaw, y turns pitch with its sign flipped, z drives roll.
	/// </summary>
	private Vector3 m_bias;
	private Bool3 m_valid;
	private bool m_rolling;
	private bool m_twist;
	private bool m_rollClockwise;
	/// <summary>
	/// m_bias.z from the previous frame, so UpdateRotation can toggle m_twist only on the frame the
	/// roll input first reaches exactly 1 or -1.
	/// </summary>
	private float m_lastRollInput;
	/// <summary>
	/// Time.time at which the current roll ends; Apply clears m_rolling once this passes.
	/// </summary>
	private float m_rollFinishTime;
	/// <summary>
	/// Sideways drift eased toward 30% of the scene's BaseSpeed while rolling and back to 0
	/// otherwise.
	/// </summary>
	private float m_slipSpeed;
	/// <summary>
	/// Smoothed multiplier on MaxSpeed from ApplySpeed, combining turn, roll and climb penalties.
	/// </summary>
	private float m_highSpeedFactor;
	private Vector3 m_smoothedBias;
	/// <summary>
	/// Result of the look-ahead raycast in Apply; its distance is set to infinity when nothing
	/// blocking was hit.
	/// </summary>
	protected RaycastHit m_forwardHitInfo;
	/// <summary>
	/// Roll damper whose value becomes the transform's roll angle.
	/// </summary>
	private AngleDamper m_ascent;
	/// <summary>
	/// Roll damper whose value is applied to m_rotation, the camera rotation, separately from the
	/// body roll.
	/// </summary>
	private AngleDamper m_turning;
	/// <summary>
	/// Set when pitch passes beyond vertical; pitch and yaw are then re-expressed and the pitch and
	/// yaw input signs change.
	/// </summary>
	private bool m_inverted;
	/// <summary>
	/// Extra camera roll in degrees for full input, 0 to 8, taken from the DynamicLens preference.
	/// </summary>
	private float m_dynamicLensRollFOV;
	private bool m_hitAhead;
	private float m_lastHitTime;
	/// <summary>
	/// Count of solid hits that each came within 1 second of the previous one; more than 10 forces
	/// Respawn.
	/// </summary>
	private int m_hitCount;
	/// <summary>
	/// Spin in local degrees per second left by CalculateBounce; UpdateRotation adds it to the
	/// angles and decays it.
	/// </summary>
	private Vector3 m_bounceAngularVelocity;
	private Vector3 m_lastHitNormal;
	private bool m_sinking;
	private bool m_rubbing;
	private int m_rubSoundId;
	/// <summary>
	/// Extra world velocity added to the motion step after an impact; Apply eases it back to zero.
	/// </summary>
	private Vector3 m_collisionVelocity;
	private ParticleSystem m_rubParticle;
	private MapMaterialConfig m_rubMaterial;
	private float m_lastRubTime;
	private bool m_vehicleColliding;
	private float m_lastVehicleCollisionTime;
	/// <summary>
	/// Boundary bounces that each came within 1 second of the previous one; more than 2 raises
	/// OutOfBound and respawns.
	/// </summary>
	protected int m_boundCollideTimes;
	protected float m_boundTime;
	/// <summary>
	/// Random walk added to the input while the aircraft is UnControllable.
	/// </summary>
	private Vector3 m_shakeBias;
	/// <summary>
	/// Set in Start; multiplied by Speed it gives the radius of a full turn at 70% of the fully
	/// banked yaw rate, which MoveTo uses for turn distances.
	/// </summary>
	private float m_turnTimeFactor;
	private Rigidbody m_rigidbody;
	private BoxCollider m_boxCollider;
	/// <summary>
	/// Velocity measured from the actual displacement each frame, so slides and blocked moves show
	/// up in it.
	/// </summary>
	private Vector3 m_velocity;
	/// <summary>
	/// Updated only while IsFlying, or by CalculateBounce, so it keeps the last flying or
	/// post-impact velocity.
	/// </summary>
	private Vector3 m_lastVelocity;
	/// <summary>
	/// Bank angle target in degrees for turns: 30 normally, easing toward MaxRollAngleOnTurn during
	/// hard turns.
	/// </summary>
	private float m_rollAngle;

	public bool Rolling
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_rolling;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Init(Player_InitData data)
	{
		base.Init(data);
		//move
		m_rigidbody = gameObject.AddComponent<Rigidbody>();
		// Mass scales with MaxHP, e.g. 1000 HP gives 10000; CalculateBounce uses it to split the
		// impulse between two aircraft.
		m_rigidbody.mass = 10 * MaxHP;
		m_rigidbody.drag = 0f;
		m_rigidbody.angularDrag = 0;
		m_rigidbody.useGravity = false;
		// Kinematic, so physics never moves the body; Apply writes transform.position itself. The
		// rigidbody still lets the trigger collider receive OnTriggerStay and OnTriggerExit.
		m_rigidbody.isKinematic = true;
		m_rigidbody.interpolation = RigidbodyInterpolation.None;
		m_rigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
		//碰撞检测
		m_boxCollider = gameObject.AddComponent<BoxCollider>();
		// A trigger, so contacts arrive as OnTriggerStay and OnTriggerExit instead of physical
		// responses.
		m_boxCollider.isTrigger = true;
	}

	//生成
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();
		// The listener updates m_dynamicLensRollFOV when the preference changes, and the direct
		// call below applies the value held now.
		PlayerPrefData.onChanged.AddListener(OnPlayerPrefByte);

		OnPlayerPrefByte(PlayerPrefKey.DynamicLens);

		// Rates at full bank; e.g. a yaw rate of 90 deg/s gives 360 / 63 / 6.283, a factor of
		// about 0.91.
		var vec = CalcAscAndDesAngulerVelocity(MaxRotateAngularVelocity, MaxRollAngleOnTurn);
		m_turnTimeFactor = 360 / Mathf.Abs(vec.y * 0.7f) / (2 * Mathf.PI);

		m_turning.Init(MaxRotateAngularVelocity.z * 2, MaxRotateAngularVelocity.z);

		m_ascent.Init(MaxRotateAngularVelocity.z * 2, MaxRotateAngularVelocity.z);

		m_turnSpeed = MaxRotateAngularVelocity;

		// Runs after the turn rates are set so that the first UpdateRotation starts from the
		// transform's current orientation.
		SyncRotation();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnPlayerPrefByte(PlayerPrefKey key)
	{
		if (key == PlayerPrefKey.DynamicLens)
		{
			// Maps the 0 to 100 preference onto 0 to 8 degrees, e.g. 50 gives 4; Mathf.Lerp
			// clamps, so values above 100 give 8.
			m_dynamicLensRollFOV = Mathf.Lerp(0, 8f, PlayerPrefData.DynamicLens / 100f);
		}
	}

	/*
	 * 同步旋转角度
	 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SyncRotation()
	{
		m_rotation = transform.rotation;
		// The Vector2 keeps only pitch and yaw; roll is carried by m_ascent.
		m_currentRotationAngles = transform.rotation.eulerAngles;

		if (GameInfo.Recoding)
		{
			// When GameInfo.Recoding is set, the roll damper starts from the transform's roll and
			// is at rest.
			m_ascent.Value = transform.eulerAngles.z;
			m_ascent.Speed = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Reset()
	{
		m_boundCollideTimes = 0;
		m_hitCount = 0;
		SyncRotation();
		m_rotateAngularVelocity = Vector3.zero;
		m_hitAhead = false;
		m_bounceAngularVelocity = Vector2.zero;
		m_collisionVelocity = Vector3.zero;
		m_sinking = false;
		m_rubbing = false;

		if (m_rubParticle)
			m_rubParticle.Stop();

		m_vehicleColliding = false;
		m_shakeBias = Vector3.zero;
		m_cameraAngleZ = 0f;
		m_inverted = false;
		m_turning.Value = 0;
		m_ascent.Value = 0;
		m_smoothedBias = Vector3.zero;
		m_rolling = false;
		// Back to the default 30 degree bank angle used for light turns.
		m_rollAngle = 30f;
		// Local state is cleared first, then the base reset runs.
		base.Reset();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Apply(float wantedSpeed, Vector3 bias, Bool3 valid)
	{
		// For the self player in flight, only z is scaled, by the whole input's length to the
		// power 0.2, while x and y are restored afterwards. E.g. (0.5, 0, 0.5) has length 0.707,
		// factor 0.933, and z becomes 0.467.
		if (IsSelfPlayer() && State == BattleState.Fly)
		{
			float exponent = 1.2f;
			Vector2 planar = bias;
			bias *= Mathf.Pow(bias.sqrMagnitude, 0.5f * (exponent - 1f));
			bias.Set(planar.x, planar.y, bias.z);
		}

		m_bias = bias;
		m_valid = valid;

		// Rolls end here, before UpdateRotation reads m_rolling later in this call.
		if (m_rolling && Time.time > m_rollFinishTime)
			m_rolling = false;

		// Smoothing at half the frame time per frame, so the trend reacts over several seconds and
		// not to single-frame input spikes.
		m_smoothedBias = Vector3.Lerp(m_smoothedBias, m_bias, Time.smoothDeltaTime * 0.5f);
		var trendVelocity = CalcAscAndDesAngulerVelocity(MaxRotateAngularVelocity, -m_smoothedBias.x * MaxRollAngleOnTurn);
		AngularVelocityTrend = new Vector2(-m_smoothedBias.y * trendVelocity.x, m_smoothedBias.x * trendVelocity.y);

		// Speed is settled before rotating, and the rotation below uses this frame's Speed.
		ApplySpeed(wantedSpeed, bias, valid);

		// Pitch and yaw rates follow the present body roll, so banking trades one turn rate for
		// the other.
		m_turnSpeed = CalcAscAndDesAngulerVelocity(MaxRotateAngularVelocity, m_ascent.Value);

		var forwardBefore = transform.forward;

		if (m_rotateMode != 1)
			AutoRotateSimplified();
		else
			UpdateRotation();

		var positionBefore = transform.position;
		var forwardAfter = transform.forward;
		// Moves along the mean of the old and new nose directions, so a turning aircraft follows
		// an arc more closely than with either end alone.
		var direction = Vector3.Slerp(forwardBefore, forwardAfter, 0.5f);

		if (State == BattleState.Fly)
		{
			// While rolling in flight the path drifts sideways toward the roll direction by up to
			// 30% of BaseSpeed.
			float wantedSlip = m_rolling ? SingletonTemplate<MySceneManager>.Instance.BaseSpeed * 0.3f : 0f;
			m_slipSpeed = Mathf.Lerp(m_slipSpeed, wantedSlip, Time.smoothDeltaTime * 1f);

			if (m_slipSpeed > 0.01f)
			{
				direction += m_rotation * Vector3.right * m_slipSpeed * (!m_rollClockwise ? -1 : 1) * Time.smoothDeltaTime / 2f;
				direction.Normalize();
			}
		}

		if (m_collisionVelocity.sqrMagnitude > 0f)
			m_collisionVelocity = Vector3.Lerp(m_collisionVelocity, Vector3.zero, Time.smoothDeltaTime / 0.5f);

		var offset = (direction * Speed + m_collisionVelocity) * Time.smoothDeltaTime;
		var targetPosition = transform.position + offset;
		// Looks ahead one second of travel at BasicMaxSpeed, or two seconds for the self player.
		float rayLength = BasicMaxSpeed * (!IsSelfPlayer() ? 1 : 2);

		if (!Physics.Raycast(transform.position, offset, out m_forwardHitInfo, rayLength,
			GameLayers.SolidMask | GameLayers.BoundMask | GameLayers.WeaponMask | GameLayers.TurretMask))
		{
			// With no hit, an infinite distance makes the hitAhead test false and tells readers of
			// ForwardHitInfo there is no obstacle.
			m_forwardHitInfo.distance = float.PositiveInfinity;
		}

		// Aircraft that are not flying, and AI players whose Distance is less than the self
		// player's, move without collision response unless GameInfo.Recoding is set.
		if (State != BattleState.Fly || (IsAIPlayer() && Distance < Aircraft.Self.Distance))
		{
			if (!GameInfo.Recoding)
			{
				transform.position = targetPosition;
				UpdateVelocity(positionBefore, targetPosition);

				// On this shortcut only weapon-layer hits are kept in ForwardHitInfo.
				if (m_forwardHitInfo.collider && m_forwardHitInfo.collider.gameObject.layer != GameLayers.WeaponLayer)
					m_forwardHitInfo.distance = float.PositiveInfinity;
				return;
			}
		}

		// Step length plus the nose's reach scaled by 1.1: e.g. a step of 2 and a bounds centre z
		// of 0 with extent 5 give 7.5, so a hit at distance 6 counts as ahead.
		float lookAhead = offset.magnitude + (m_bounds.center.z + m_bounds.extents.z) * 1.1f * transform.localScale.z;
		bool hitAhead = lookAhead > m_forwardHitInfo.distance;
		// Counts as a new impact if over 0.2 s have passed or the surface normal turned by more
		// than 60 degrees (dot below 0.5), so grinding along one wall does not repeat effects
		// every frame.
		bool newHit = hitAhead && (Time.time - m_lastHitTime > 0.2f || Vector3.Dot(m_lastHitNormal, m_forwardHitInfo.normal) < 0.5f);
		m_hitAhead = hitAhead;

		int hitLayer = 0;
		if (hitAhead)
			hitLayer = m_forwardHitInfo.collider.gameObject.layer;

		// In GuidanceMode only the self aircraft reacts to solid and boundary hits.
		if (hitAhead && (hitLayer == GameLayers.SolidLayer || hitLayer == GameLayers.BoundLayer)
			&& (GameInfo.subMode != GameSubMode.GuidanceMode || this == Aircraft.Self))
		{
			MapMaterialConfig material = MapMaterialManager.GetPhysicMaterial(m_forwardHitInfo.collider, m_forwardHitInfo.triangleIndex);
			bool bounce = false;

			// Materials with Trigger set let the aircraft pass into them: effects play only on a
			// new hit, then the aircraft moves on and bounces.
			if (material.Trigger > 0)
			{
				if (newHit)
				{
					m_lastHitNormal = m_forwardHitInfo.normal;
					m_lastHitTime = Time.time;
					PlaySound(material.CollisionSound, false);

					if (hitLayer == GameLayers.SolidLayer)
					{
						Singleton<EffectManager>.Instance.FragmentFallAt(ref m_forwardHitInfo, transform.forward, material, FragmentSize.Big);

						if (GameInfo.gameType == GameType.PVP && (IsSelfPlayer() || IsAIPlayer()))
							RequireCollision(-1, transform.position, 0, CollisionDamageType.collision);

						if (IsSelfPlayer())
							CameraControl.Instance.Shake(0.01f);
					}
				}

				transform.position = targetPosition;
				bounce = true;
			}
			else if (newHit)
			{
				// Hits that each come within 1 s of the last add up, a gap over 2 s clears the
				// count, and gaps from 1 to 2 s leave it unchanged.
				if (Time.time - m_lastHitTime < 1f)
				{
					m_hitCount++;
					if (m_hitCount > 10)
					{
						Respawn();
						return;
					}
				}
				else if (Time.time - m_lastHitTime > 2f)
				{
					m_hitCount = 0;
				}

				m_lastHitNormal = m_forwardHitInfo.normal;
				m_lastHitTime = Time.time;
				PlaySound(material.CollisionSound, false);
				ResetSpeedLevel();

				if (hitLayer == GameLayers.SolidLayer)
				{
					float bounceEnergy = 0f;

					// Triangles whose shortest edge is 1.5 or less produce no bounce and no
					// energy.
					if (!HasState(BufferState.Invincible)
						&& MapMaterialManager.GetTriangleMinEdge(m_forwardHitInfo.collider, m_forwardHitInfo.triangleIndex) > 1.5f)
					{
						bounceEnergy = CalculateBounce(m_forwardHitInfo.normal, material.Bounciness / 100f, m_forwardHitInfo.point, null);
					}

					// Flying into the surface within SinkAngle of its normal starts sinking and
					// forces full energy, so damage is as high as the material allows.
					if (material.SinkAngle > 0
						&& Vector3.Angle(transform.forward, -m_forwardHitInfo.normal) < material.SinkAngle
						&& State != BattleState.Die)
					{
						m_sinking = true;
						bounceEnergy = 1f;
					}

					int damage = 0;

					if (material.Hurt > 0 || m_sinking)
					{
						StartSparks(0.3f);

						if (bounceEnergy > 0.05f)
							Singleton<EffectManager>.Instance.CollisionAt(m_forwardHitInfo.point, m_forwardHitInfo.normal, Speed * transform.forward);

						// E.g. MaxCollisionDamage 1000, energy 0.5 and Hurt 40 give 1000 * 0.5 *
						// 0.4 = 200; AI players take at most half their MaxHP.
						damage = (int)(GlobalVar.Const.MaxCollisionDamage * bounceEnergy * material.Hurt / 100f);

						if (IsAIPlayer())
							damage = Mathf.Min(damage, MaxHP / 2);
					}

					if (damage > 0)
					{
						// Damage and energy gain are applied here only in PVE; in PVP a collision
						// request carries the energy scaled by 1000.
						if (GameInfo.gameType == GameType.PVE)
						{
							OnDamage(damage, null, null);
							Energy += GlobalVar.Const.MaxCollisionEnergyCharge * bounceEnergy * material.Hurt / 100f;
						}

						if (IsDead())
							Singleton<EffectManager>.Instance.BlackGroundAt(ref m_forwardHitInfo);

						Singleton<EffectManager>.Instance.FragmentFallAt(ref m_forwardHitInfo, transform.forward, material, FragmentSize.Big);

						if (GameInfo.gameType == GameType.PVP && (IsSelfPlayer() || IsAIPlayer()))
							RequireCollision(-1, transform.position, (int)(bounceEnergy * 1000f), CollisionDamageType.collision);
					}

					if (IsSelfPlayer())
						CameraControl.Instance.Shake(0.02f);
				}
				else if (IsAIPlayer())
				{
					KillBy(null, null, DeathType.Normal_Death);
				}
				else
				{
					bounce = true;
				}
			}

			if (bounce)
			{
				// The contact point is the aircraft's own position, so the lever arm is zero and
				// the bounce adds no spin.
				CalculateBounce(m_forwardHitInfo.normal, material.Bounciness / 100f, transform.position, null);

				// Bounces that each come within 1 s add up, more than 2 ends in respawn, and a gap
				// over 2 s clears the count.
				if (Time.time - m_boundTime < 1f)
				{
					m_boundCollideTimes++;
					if (m_boundCollideTimes > 2)
					{
						onGeneralEvent.Invoke(GeneralEventType.OutOfBound);
						Respawn();
						return;
					}
				}
				else if (Time.time - m_boundTime > 2f)
				{
					m_boundCollideTimes = 0;
				}

				m_boundTime = Time.time;
			}

			// The rest of the step is projected onto the hit plane so the aircraft slides along
			// the surface; if that path is blocked too, it stops 90% of the way to the blocking
			// point.
			var projected = transform.position + Vector3.ProjectOnPlane(targetPosition - transform.position, m_forwardHitInfo.normal);
			RaycastHit slideHit;

			if (Physics.Linecast(transform.position, projected, out slideHit, GameLayers.SolidMask | GameLayers.BoundMask))
				transform.position = Vector3.Lerp(transform.position, slideHit.point, 0.9f);
			else
				transform.position = projected;

			UpdateVelocity(positionBefore, transform.position);
			return;
		}

		// Turret hits leave the position where it was; in PVE the aircraft takes full collision
		// damage and the turret is hit as well.
		if (hitAhead && hitLayer == GameLayers.TurretLayer && !HasState(BufferState.Invincible))
		{
			if (GameInfo.gameType == GameType.PVE)
			{
				OnDamage((int)GlobalVar.Const.MaxCollisionDamage, null, null);
				var turret = m_forwardHitInfo.collider.gameObject.GetComponent<Turret>();
				turret.HitBy(null, EResultMask.EMASK_ALL);
			}

			UpdateVelocity(positionBefore, transform.position);
			return;
		}

		transform.position = targetPosition;
		UpdateVelocity(positionBefore, transform.position);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateVelocity(Vector3 from, Vector3 to)
	{
		float deltaTime = Time.smoothDeltaTime;
		// A zero frame time, e.g. while paused, falls back to 0.016 s so the division stays
		// finite.
		if (deltaTime == 0f)
			deltaTime = 0.016f;

		m_velocity = (to - from) / deltaTime;

		if (IsFlying())
			m_lastVelocity = m_velocity;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CalculateBounce(Vector3 normal, float bounciness, Vector3 position, AircraftControl other = null)
	{
		var myVelocity = Velocity;
		// Angular velocity goes to radians per second to match the linear impulse formulas.
		var myAngVelocity = EulerAngularVelocity * Mathf.Deg2Rad;
		var myArm = position - transform.position;
		var myMass = Rigidbody.mass;
		var myBox = BoxCollider.size;

		var otherVelocity = other != null ? other.Velocity : Vector3.zero;
		var otherAngVelocity = other != null ? other.EulerAngularVelocity * Mathf.Deg2Rad : Vector3.zero;
		var otherArm = other != null ? position - other.transform.position : Vector3.zero;
		// A null other stands for static scenery: zero velocity and a mass of 1e8, so nearly all
		// the impulse goes to this aircraft.
		var otherMass = other != null ? other.Rigidbody.mass : 1e8f;
		var otherBox = other != null ? other.BoxCollider.size : Vector3.one;

		var energyFactor = 1f;

		// SuperArmor makes this aircraft five times heavier, returns zero energy, and cuts
		// bounciness against scenery to 10%.
		if (HasState(BufferState.SuperArmor))
		{
			myMass *= 5f;
			energyFactor = 0f;

			if (other == null)
				bounciness *= 0.1f;
		}

		if (other != null && other.HasState(BufferState.SuperArmor))
			otherMass *= 5f;

		var collisionNormal = -normal;
		var restitution = bounciness;

		var relativeVelocity = otherVelocity + Vector3.Cross(otherAngVelocity, otherArm) - myVelocity - Vector3.Cross(myAngVelocity, myArm);
		// Contact-point velocity along the normal, shifted by 1: the method returns 0 only when
		// the contact separates faster than 1 unit per second, so slow contacts still get a push.
		var approach = Vector3.Dot(relativeVelocity, collisionNormal) - 1f;

		if (approach > 0f)
			return 0;

		// Diagonal inertia of a solid box, mass / 12 times the sum of the other two sides squared;
		// row 3 is 1 so the matrix can be inverted to give the inverse inertia.
		var myInertia = new Matrix4x4();
		myInertia.SetRow(0, new Vector4(myMass / 12f * (myBox.y * myBox.y + myBox.z * myBox.z), 0f, 0f, 0f));
		myInertia.SetRow(1, new Vector4(0f, myMass / 12f * (myBox.x * myBox.x + myBox.z * myBox.z), 0f, 0f));
		myInertia.SetRow(2, new Vector4(0f, 0f, myMass / 12f * (myBox.x * myBox.x + myBox.y * myBox.y), 0f));
		myInertia.SetRow(3, new Vector4(0f, 0f, 0f, 1f));
		myInertia = myInertia.inverse;

		var otherInertia = new Matrix4x4();
		otherInertia.SetRow(0, new Vector4(otherMass / 12f * (otherBox.y * otherBox.y + otherBox.z * otherBox.z), 0f, 0f, 0f));
		otherInertia.SetRow(1, new Vector4(0f, otherMass / 12f * (otherBox.x * otherBox.x + otherBox.z * otherBox.z), 0f, 0f));
		otherInertia.SetRow(2, new Vector4(0f, 0f, otherMass / 12f * (otherBox.x * otherBox.x + otherBox.y * otherBox.y), 0f));
		otherInertia.SetRow(3, new Vector4(0f, 0f, 0f, 1f));
		otherInertia = otherInertia.inverse;

		var myTerm = myInertia.MultiplyPoint3x4(Vector3.Cross(myArm, collisionNormal));
		var otherTerm = otherInertia.MultiplyPoint3x4(Vector3.Cross(otherArm, collisionNormal));

		//计算碰撞速度变化
		var impulse = -(1f + restitution) * approach /
					  (1f / myMass + 1f / otherMass + Vector3.Dot(Vector3.Cross(myTerm, myArm) + Vector3.Cross(otherTerm, otherArm), collisionNormal));

		myVelocity -= impulse / myMass * collisionNormal;
		m_lastVelocity = myVelocity;

		var forwardVelocity = Vector3.Project(myVelocity, transform.forward);
		var sideVelocity = myVelocity - forwardVelocity;
		var forwardSpeed = forwardVelocity.magnitude;

		// The new velocity is split along the nose: if it points backward, Speed drops to 0 and
		// all of it becomes collision velocity; if it is slower than Speed, Speed takes it and the
		// side part becomes collision velocity.
		if (Vector3.Dot(forwardVelocity, transform.forward) < 0f)
		{
			Speed = 0;
			m_collisionVelocity = myVelocity;
		}
		else if (forwardSpeed < Speed)
		{
			Speed = forwardSpeed;
			m_collisionVelocity = sideVelocity;
		}
		else
		{
			// Otherwise Speed stays, and collision velocity is the side part plus forward times
			// (Speed / forwardSpeed - 1), e.g. Speed 50 and forward 60 give 10 backward.
			m_collisionVelocity = forwardVelocity * (Speed / forwardSpeed - 1f) + sideVelocity;
		}

		m_bounceAngularVelocity = transform.InverseTransformDirection(-impulse * myTerm) * Mathf.Rad2Deg;

		if (other == null)
		{
			// Scenery impacts limit pitch and yaw spin to 360 degrees per second.
			m_bounceAngularVelocity.x = Mathf.Clamp(m_bounceAngularVelocity.x, -360f, 360f);
			m_bounceAngularVelocity.y = Mathf.Clamp(m_bounceAngularVelocity.y, -360f, 360f);
		}

		// Velocity change as a fraction of BasicMaxSpeed, e.g. a change of 20 at BasicMaxSpeed 100
		// gives 0.2; callers scale damage and effects by it.
		var energy = Mathf.Max(0f, impulse / myMass / BasicMaxSpeed) * energyFactor;
		return Mathf.Max(0f, energy);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplySpeed(float wantedSpeed, Vector3 bias, Bool3 valid)
	{
		float speedFactor = 1f;
		// Full pitch or yaw input cuts top speed by 1/6, or by 1/3 in AllShoot mode, e.g. bias 1
		// gives a factor of 0.833 or 0.667.
		float turnDivisor = GameInfo.subMode != GameSubMode.AllShoot ? 6f : 3f;
		speedFactor *= 1f - Mathf.Max(bias.x * bias.x, bias.y * bias.y) / turnDivisor;

		if (State == BattleState.Fly && m_rolling)
			speedFactor *= 0.2f;

		// Diving speeds up and climbing slows down: with gravity (0, -9.81, 0) a vertical dive
		// gives about 1.29 and a vertical climb about 0.71.
		speedFactor *= 1f + 0.3f * Vector3.Dot(transform.forward, Physics.gravity / 10f);

		if (float.IsNaN(speedFactor) || float.IsNaN(wantedSpeed))
			Debug.LogErrorFormat("{0} {1} {2}", transform.forward, bias, wantedSpeed);

		m_highSpeedFactor = Mathf.Lerp(m_highSpeedFactor, speedFactor, Time.smoothDeltaTime * 2f);

		// A negative wanted speed means use the top speed, and any wanted speed above the top
		// speed is cut down to it.
		if (wantedSpeed < 0f || wantedSpeed > MaxSpeed * m_highSpeedFactor)
			wantedSpeed = MaxSpeed * m_highSpeedFactor;

		float speedBefore = Speed;
		float speedDiff = Mathf.Abs(wantedSpeed - Speed);

		if (speedDiff < 0.01)
		{
			Speed = wantedSpeed;
		}
		else
		{
			float accelerationFactor = 1f;

			// In flight, slowing down runs at 0.3 of the usual rate unless MaxSpeed is below
			// BasicMaxSpeed or the aircraft is rolling, and speeding up runs four times faster
			// when MaxSpeed is above BasicMaxSpeed.
			if (State == BattleState.Fly)
			{
				if (wantedSpeed < Speed)
				{
					accelerationFactor = 0.3f;

					if (MaxSpeed < BasicMaxSpeed || m_rolling)
						accelerationFactor = 1f;
				}
				else if (MaxSpeed > BasicMaxSpeed)
				{
					accelerationFactor = 4f;
				}
			}

			// Dividing by the gap turns the lerp into a fixed step of frame time * MaxAcceleration
			// * factor, e.g. 0.02 * 20 = 0.4 per frame, and it snaps once that step covers the
			// whole gap.
			Speed = Mathf.Lerp(Speed, wantedSpeed, Time.smoothDeltaTime * MaxAcceleration * accelerationFactor / speedDiff);
		}

		ASpeed = (Speed - speedBefore) / (Time.smoothDeltaTime != 0f ? Time.smoothDeltaTime : Time.deltaTime);
		// Throttle mixes positive acceleration (70% weight relative to MaxAcceleration) with speed
		// relative to BasicMaxSpeed, smoothed at three times the frame time.
		m_throttle = Mathf.Lerp(m_throttle, Mathf.Max(ASpeed, 0f) / MaxAcceleration * 0.7f + Speed / BasicMaxSpeed, Time.smoothDeltaTime * 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateRotation()
	{
		bool resetInput;

		if (HasState(BufferState.UnControllable))
		{
			// When GameInfo.Recoding is set, the vertical random range is -0.4 to 0.1, so the
			// shake drifts toward negative y.
			m_shakeBias += new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(!GameInfo.Recoding ? -0.1f : -0.4f, 0.1f), Random.Range(-0.1f, 0.1f));

			if (m_shakeBias.sqrMagnitude > 1f)
				m_shakeBias /= 2f;

			m_bias = m_bias * 0.3f + m_shakeBias;
			m_bias.x = Mathf.Clamp(m_bias.x, -1, 1);
			resetInput = true;
		}
		else
		{
			m_shakeBias = Vector3.zero;
			// With no active axis and no roll, the input is clamped and every axis is marked valid
			// again.
			resetInput = !m_valid.x && !m_valid.y && !m_valid.z && !m_rolling;
		}

		if (resetInput)
		{
			if (!GameInfo.Recoding)
				m_bias.y = Mathf.Clamp(m_bias.y, -1, 1);

			m_bias.z = Mathf.Clamp(m_bias.z, -1, 1);
			m_valid = Bool3.True;
			m_rollFinishTime = 0f;
		}

		m_rotateAngularVelocity.x = -m_bias.y * Time.smoothDeltaTime * m_turnSpeed.x;
		m_rotateAngularVelocity.y = m_bias.x * Time.smoothDeltaTime * m_turnSpeed.y;
		m_rotateAngularVelocity.z = m_bias.z * Time.smoothDeltaTime * m_turnSpeed.z;

		// Inverted flight flips the sign of the pitch input.
		m_currentRotationAngles.x = MathfExt.ClampAngle(m_currentRotationAngles.x + m_rotateAngularVelocity.x * (!m_inverted ? 1 : -1), 0, 360);

		int yawSign = 1;
		// While inverted, the yaw sign follows whether the aircraft's up vector still points
		// upward.
		if (m_inverted)
			yawSign = transform.up.y > 0f ? 1 : -1;

		m_currentRotationAngles.y = MathfExt.ClampAngle(m_currentRotationAngles.y + m_rotateAngularVelocity.y * yawSign, 0, 360);

		if (m_rolling)
		{
			// Leads the current roll by up to 179 degrees, less in the last second: e.g. 0.25 s
			// left gives sqrt(0.25) * 179 = 89.5.
			float rollDelta = Mathf.Min(Mathf.Sqrt(m_rollFinishTime - Time.time), 1f) * 179f;
			m_ascent.MoveTowards(m_ascent.Value + rollDelta * (!m_rollClockwise ? 1 : -1), State != BattleState.Fly ? 1.5f : 3);

			//动态横滚
			float lensAngle = m_dynamicLensRollFOV * (!m_rollClockwise ? 1 : -1);
			m_turning.MoveTowards(lensAngle, 1f);
			m_cameraAngleZ = Mathf.LerpAngle(m_cameraAngleZ, lensAngle, Time.smoothDeltaTime * 5f);
		}
		else if (m_valid.z && !m_inverted)
		{
			// A twisted roll mirrors the target around 90: z = 0.5 aims at 135 instead of 45.
			float wantedDynamicZ = m_twist ? 180 - m_bias.z * 90 : m_bias.z * 90;
			m_ascent.MoveTowards(wantedDynamicZ, 1f);

			float lensAngle = Mathf.Abs(m_bias.z) * m_dynamicLensRollFOV * (!m_twist ? 1 : -1);
			m_turning.MoveTowards(lensAngle, 1f);
			m_cameraAngleZ = Mathf.LerpAngle(m_cameraAngleZ, lensAngle, Time.smoothDeltaTime * 5f);

			if ((m_bias.z == 1f && m_lastRollInput != 1f) || (m_bias.z == -1f && m_lastRollInput != -1f))
				m_twist = !m_twist;

			m_lastRollInput = m_bias.z;
		}
		else if (!m_inverted)
		{
			m_twist = false;
			m_lastRollInput = 0f;

			float rollBefore = m_ascent.Value;

			// Input of 0.8 or more eases the bank toward MaxRollAngleOnTurn at twice the frame
			// time per frame; lighter input drops it back to 30 at once.
			if (Mathf.Abs(m_bias.x) >= 0.8f)
				m_rollAngle = Mathf.Lerp(m_rollAngle, MaxRollAngleOnTurn, Time.smoothDeltaTime * 2f);
			else
				m_rollAngle = 30f;

			m_ascent.MoveTowards(-m_bias.x * m_rollAngle, 1f);

			float lensAngle = -m_bias.x * m_dynamicLensRollFOV;
			m_turning.MoveTowards(lensAngle, 0.05f);
			m_cameraAngleZ = Mathf.LerpAngle(m_cameraAngleZ, lensAngle, Time.smoothDeltaTime * 5f);

			// The roll step recorded is the damper's actual change this frame, not the raw input.
			m_rotateAngularVelocity.z = m_ascent.Value - rollBefore;
		}

		if (m_inverted)
		{
			m_turning.MoveTowards(m_ascent.Value, 1f);
			m_cameraAngleZ = Mathf.LerpAngle(m_cameraAngleZ, 0f, Time.smoothDeltaTime * 5f);

			// Pitch between 90 and 270 is past vertical. Pitch 180 - x, yaw + 180 and roll + 180
			// describe the same orientation, e.g. (100, 10, 0) becomes (80, 190, 180).
			if (m_currentRotationAngles.x > 90 && m_currentRotationAngles.x < 270)
			{
				m_inverted = false;
				m_currentRotationAngles.x = MathfExt.ClampAngle(180 - m_currentRotationAngles.x, 0, 360);
				m_currentRotationAngles.y = MathfExt.ClampAngle(m_currentRotationAngles.y + 180, 0, 360);
				m_ascent.Value = MathfExt.ClampAngle(m_ascent.Value + 180, 0, 360);
				m_turning.Value = m_ascent.Value;
			}

			// Leaves inverted mode once all input is released and the camera roll is within 90
			// degrees of upright.
			if (!m_valid.x && !m_valid.y && !m_valid.z
				&& Mathf.Abs(MathfExt.ClampAngle(m_turning.Value, -180, 180)) < 90)
			{
				m_inverted = false;
			}
		}
		else if (m_currentRotationAngles.x > 90 && m_currentRotationAngles.x < 270 && m_turning.MoveTowards(m_ascent.Value, 1f))
		{
			m_inverted = true;
			m_currentRotationAngles.x = MathfExt.ClampAngle(180 - m_currentRotationAngles.x, 0, 360);
			m_currentRotationAngles.y = MathfExt.ClampAngle(m_currentRotationAngles.y + 180, 0, 360);
			m_ascent.Value = MathfExt.ClampAngle(m_ascent.Value + 180, 0, 360);
			m_turning.Value = m_ascent.Value;
		}

		if (m_bounceAngularVelocity.sqrMagnitude > 0f)
		{
			var bounceStep = m_bounceAngularVelocity * Time.smoothDeltaTime;
			m_currentRotationAngles += (Vector2)bounceStep;

			if (m_bounceAngularVelocity.z != 0f)
			{
				// The roll part of a bounce is handed to the roll damper's speed once, then
				// cleared.
				m_ascent.Speed += m_bounceAngularVelocity.z;
				m_bounceAngularVelocity.z = 0f;
			}

			m_rotateAngularVelocity += bounceStep;
			// Lerp factor frame time / 0.03, so the spin is gone within a few frames, and at once
			// when a frame takes 0.03 s or longer.
			m_bounceAngularVelocity = Vector3.Lerp(m_bounceAngularVelocity, Vector3.zero, Time.smoothDeltaTime / 0.03f);
		}

		m_rotation = Quaternion.Euler(0f, m_currentRotationAngles.y, 0f);
		m_rotation *= Quaternion.Euler(m_currentRotationAngles.x, 0f, 0f);
		// The body gets yaw, pitch and the m_ascent roll, while the camera rotation keeps the
		// m_turning roll, so the camera can lag or lead the body's roll.
		transform.rotation = m_rotation * Quaternion.Euler(0f, 0f, m_ascent.Value);
		m_rotation *= Quaternion.Euler(new Vector3(0f, 0f, m_turning.Value));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AutoRotateSimplified()
	{
		// Yaw gets faster the further Speed is below MaxSpeed, e.g. MaxSpeed 60 and Speed 30 give
		// 3.
		float modifier = (MaxSpeed - Speed) / 15f + 1;

		m_rotateAngularVelocity.x = -m_bias.y * Time.smoothDeltaTime * MaxRotateAngularVelocity.x;
		m_rotateAngularVelocity.y = m_bias.x * Time.smoothDeltaTime * MaxRotateAngularVelocity.y * modifier;
		m_rotateAngularVelocity.z = m_bias.z * Time.smoothDeltaTime * MaxRotateAngularVelocity.z;

		// Steps are composed in local space onto the stored rotation, with no separate pitch and
		// yaw angles kept.
		m_rotation *= Quaternion.Euler(m_rotateAngularVelocity);
		transform.rotation = m_rotation;
	}

	/// <summary>
	/// 自动旋转至目标坐标
	/// </summary>
	/// <param name="targetPosition">目标位置</param>
	/// <param name="positionTolerance">位置容差</param>
	/// <param name="targetDirection">朝向跟随，若为空则朝向目标点</param>
	/// <param name="minDot">朝向的最低容级</param>
	/// <param name="targetTime">到达目标点的时间</param>
	/// <param name="targetSpeed">到达目标点时的速度</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool MoveTo(Vector3 targetPosition, float positionTolerance, [DefaultValue("Vector3.zero")] Vector3 targetDirection, float minDot = -1,
		float targetTime = -1, float targetSpeed = -1)
	{
		Vector3 FromCToP = targetPosition - transform.position;
		float distance = FromCToP.magnitude;
		float pathLength = distance;
		float aimDistance = distance;

		FromCToP.Normalize();

		// Aligns the line to the target with targetDirection, or with the nose when
		// targetDirection is zero; a target behind keeps the present input and returns true.
		float forwardDot = Vector3.Dot(FromCToP, targetDirection.sqrMagnitude == 0f ? transform.forward : targetDirection);

		if (forwardDot < 0f)
		{
			Apply(targetSpeed, m_bias, m_valid);
			return true;
		}

		float forwardSin = Mathf.Sqrt(Mathf.Max(0f, 1f - forwardDot * forwardDot));
		float turnLength = m_turnTimeFactor * Speed * 1.5f;
		// The path is lengthened by up to one turn length for the angle still to turn: 0 when
		// aligned, half when at 90 degrees.
		pathLength += turnLength * (1f - forwardDot) / 2f;

		// Replaced only after the early exit above, which passes the caller's value on to Apply as
		// it is.
		if (targetSpeed < 0f)
			targetSpeed = MaxSpeed;

		if (targetDirection.sqrMagnitude != 0f)
		{
			targetDirection.Normalize();

			float ok = Vector3.Dot(FromCToP, targetDirection);

			// Returns true and releases all input when the target lies further from
			// targetDirection than minDot allows.
			if (ok < minDot)
			{
				Apply(targetSpeed, Vector3.zero, Bool3.False);
				return true;
			}

			float directionSin = Mathf.Sqrt(Mathf.Max(0f, 1f - ok * ok));
			float approachLength = m_turnTimeFactor * Speed * 1.5f;
			// The aim point is pulled back along targetDirection, by at most a quarter of the
			// distance, so the aircraft arrives lined up with it.
			float leadDistance = Mathf.Min(approachLength * directionSin, distance / 4f);
			pathLength += approachLength * (1f - ok) / 2f;

			FromCToP = targetPosition - targetDirection * leadDistance - transform.position;
			aimDistance = FromCToP.magnitude;
			FromCToP.Normalize();

			forwardDot = Vector3.Dot(FromCToP, transform.forward);
			forwardSin = Mathf.Sqrt(Mathf.Max(0f, 1f - forwardDot * forwardDot));
		}

		float wantedSpeed = targetSpeed;

		if (targetTime > 0)
		{
			float t = targetTime - Time.time;

			if (t < 0f)
			{
				Apply(targetSpeed, Vector3.zero, Bool3.False);
				return true;
			}

			float acceleration;

			if (distance > positionTolerance * 3f)
			{
				// Far from the target, this cruise speed is chosen from path length and time, e.g.
				// path 100 and 5 s at Speed 20 toward 20 give (80 - 40) / 2 = 20 and zero
				// acceleration.
				float v = (4 * pathLength / t - (Speed + targetSpeed)) / 2;

				if (v > MaxSpeed)
					acceleration = MaxAcceleration;
				else if (v < 0)
					acceleration = -MaxAcceleration;
				else
					acceleration = 2 * (v - Speed) / t;
			}
			else
			{
				// Near the target, a constant acceleration reaches targetSpeed exactly when
				// targetTime comes.
				acceleration = (targetSpeed - Speed) / t;
			}

			wantedSpeed = Mathf.Max(0, Speed + acceleration * Time.smoothDeltaTime);
		}

		// The direction is put into the heading frame and divided by the turn rates, so the slower
		// axis gets more input, then scaled so the larger part is 1.
		Vector3 localBias = Quaternion.Inverse(m_rotation) * FromCToP;
		localBias.x = localBias.x / m_turnSpeed.y;
		localBias.y = localBias.y / m_turnSpeed.x;
		localBias.z = 0f;

		float maxBias = Mathf.Max(Mathf.Abs(localBias.x), Mathf.Abs(localBias.y));

		if (maxBias > 0f)
			localBias /= maxBias;

		// Radius of the circle through both points that is tangent to the nose; a target straight
		// ahead gives infinity and so no steering.
		float turnRadius = aimDistance / 2f / forwardSin;
		float turnCircle = m_turnTimeFactor * Speed;
		float turnScale = 1f;

		// Wide turns get gentler input: a needed radius three times the tightest one gives 4 / 6 =
		// 0.667, and an equal radius gives 1.
		if (turnRadius > turnCircle)
			turnScale = 4 * turnCircle / (turnRadius + 3 * turnCircle);

		localBias *= turnScale;
		localBias.x = Mathf.Clamp(localBias.x, -1, 1);
		localBias.y = Mathf.Clamp(localBias.y, -1, 1);

		Bool3 localValid = Bool3.False;
		localValid.x = Mathf.Abs(localBias.x) > Mathf.Epsilon;
		localValid.y = Mathf.Abs(localBias.y) > Mathf.Epsilon;

		// Input moves at most 6 units per second, so steering ramps instead of jumping.
		localBias = Vector3.MoveTowards(m_bias, localBias, Time.smoothDeltaTime * 6f);

		Apply(wantedSpeed, localBias, localValid);

		if (float.IsNaN(localBias.x))
		{
			Debug.LogErrorFormat("A {0} {1} {2} {3}", turnScale, m_turnSpeed, wantedSpeed, maxBias);
		}

		return false;
	}

	/// <summary>
	/// 翻滚
	/// </summary>
	/// <param name="cw">true为顺时针</param>
	/// <param name="round">翻滚时长倍数</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Roll(bool cw, float round = 1)
	{
		bool canRoll = true;

		if (State == BattleState.Fly)
		{
			// In flight a running roll cannot be restarted, except in GuidanceMode.
			if (m_rolling && GameInfo.subMode != GameSubMode.GuidanceMode)
				return;

			if (GameInfo.gameType == GameType.PVE)
			{
				// In PVE the roll costs EscapeEnergyConsum when there is enough energy; otherwise
				// the roll still starts, but canRoll later blocks the escape effects.
				if (Energy >= (int)GlobalVar.Const.EscapeEnergyConsum)
					Energy -= (int)GlobalVar.Const.EscapeEnergyConsum;
				else
					canRoll = false;
			}
		}

		// Roll time from the roll rate, e.g. 180 deg/s gives 360 / 414 = 0.87 s, doubled outside
		// flight and multiplied by round.
		float rollTime = 360 / (MaxRotateAngularVelocity.z * 2.3f);

		if (State != BattleState.Fly)
			rollTime *= 2f;

		m_rolling = true;
		m_rollFinishTime = UnityEngine.Time.time + rollTime * round;
		m_rollClockwise = cw;
		m_slipSpeed = 0f;

		if (State != BattleState.Fly)
			return;

		// In GuidanceMode, a roll made while paused on the GuideElude task resumes the game and
		// clears escape effects on every other aircraft.
		if (GameInfo.subMode == GameSubMode.GuidanceMode && UnityEngine.Time.timeScale == 0f)
		{
			var commond = GetComponent<BattleGuidance>();

			if (commond != null && commond.currentTaskIdIndex == TaskID.GuideElude)
			{
				onActionEvent.Invoke(TaskID.GuideElude);
				GameMain.OnResumeGame();

				foreach (Aircraft aircraft in Singleton<BattleRoom>.Instance.m_aircrafts)
				{
					if (!aircraft.IsSelfPlayer())
					{
						aircraft.sfxManager.EscapeAll();
					}
				}
				return;
			}
		}

		PlaySound(GlobalVar.AudioId.BarrelRoll, false);

		if (GameInfo.gameType == GameType.PVE)
		{
			if (!canRoll)
			{
				onGeneralEvent.Invoke(GeneralEventType.NotEnoughEnergy);
				return;
			}

			// Every aircraft in the room is told of the escape, this one included.
			foreach (Aircraft aircraft in Singleton<BattleRoom>.Instance.m_aircrafts)
			{
				aircraft.sfxManager.BeEscapedBy(this);
			}

			if (GameInfo.subMode == GameSubMode.KeepAircraft)
			{
				var keeper = Singleton<BattleRoom>.Instance.GetUnitByID(Singleton<BattleRoom>.Instance.KeeperId) as Keeper;
				keeper.sfxManager.BeEscapedBy(this);
			}
			else if (GameInfo.StrafeMode)
			{
				foreach (Turret turret in Singleton<BattleRoom>.Instance.Turrets)
				{
					if (turret)
						turret.sfxManager.BeEscapedBy(this);
				}
			}
			return;
		}

		if (!IsSelfPlayer() && !IsAIPlayer())
			return;

		// The two lists are kept in step, one entry per escaped effect, so an aircraft with two
		// effects appears twice in targetIds.
		List<long> targetIds = new List<long>();
		List<int> effectAlreadyKeeping = new List<int>();
		foreach (Aircraft aircraft in Singleton<BattleRoom>.Instance.m_aircrafts)
		{
			List<int> escapedEffects = aircraft.sfxManager.BeEscapedBy(this);
			if (escapedEffects.Count > 0)
			{
				foreach (int effect in escapedEffects)
				{
					targetIds.Add(aircraft.IdentID);
					effectAlreadyKeeping.Add(effect);
					UnityEngine.Debug.Log(aircraft.IdentID + " find keep effect " + escapedEffects);
				}
			}
		}

		RequireEscape(targetIds, effectAlreadyKeeping);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool CheckIn(Transform a, BoxCollider ba, Transform b, BoxCollider bb, out RaycastHit hitInfo)
	{
		Vector3[] vPositon = new Vector3[8];
		Vector3 halfSize = bb.size / 2f;

		vPositon[0].Set(-halfSize.x, halfSize.y, halfSize.z);
		vPositon[1].Set(halfSize.x, halfSize.y, halfSize.z);
		vPositon[2].Set(-halfSize.x, -halfSize.y, halfSize.z);
		vPositon[3].Set(halfSize.x, -halfSize.y, halfSize.z);
		vPositon[4].Set(-halfSize.x, halfSize.y, -halfSize.z);
		vPositon[5].Set(halfSize.x, halfSize.y, -halfSize.z);
		vPositon[6].Set(-halfSize.x, -halfSize.y, -halfSize.z);
		vPositon[7].Set(halfSize.x, -halfSize.y, -halfSize.z);

		// A linecast with layer mask 0 hits nothing and only assigns the out parameter an empty
		// result.
		Physics.Linecast(Vector3.zero, Vector3.zero, out hitInfo, 0);

		for (int i = 0; i < vPositon.Length; ++i)
		{
			// Each corner of box bb is moved into a's local space and tested against box ba; for
			// the first corner inside, a ray from b's centre through that corner gives the contact
			// point and normal on ba.
			var globalPoint = b.TransformPoint(vPositon[i] + bb.center);
			var localPoint = a.InverseTransformPoint(globalPoint);
			var bound = new Bounds(ba.center, ba.size);

			if (!bound.Contains(localPoint))
				continue;

			if (ba.Raycast(new Ray(b.position, globalPoint - b.position), out hitInfo, 20f))
				return true;
		}

		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTriggerStay(Collider other)
	{
		if (State != BattleState.Fly)
			return;

		if (other.gameObject.layer == GameLayers.SolidLayer)
		{
			// Rubbing is skipped for 0.2 s after a head-on hit handled in Apply.
			if (m_hitAhead && Time.time - m_lastHitTime < 0.2f)
				return;

			// Within 0.2 s of the last detected rub, only the sound and particles are kept going,
			// so damage and bounce run at most once every 0.2 s.
			if (m_rubbing && Time.time - m_lastRubTime < 0.2f)
			{
				if (!m_rubParticle.isPlaying && m_rubMaterial.Hurt > 0)
					m_rubParticle.Play();

				if (!IsSoundPlaying(m_rubSoundId))
					m_rubSoundId = PlaySound(m_rubMaterial.RubbingSound, false);
				return;
			}

			// Rays from the centre to each rub point are tested in turn, and the first one that
			// meets this collider is handled alone.
			for (int i = 0; i < m_rubPoints.Length; ++i)
			{
				//碰撞检测
				var dirt = m_rubPoints[i].position + transform.forward * 0 - transform.position;
				var rayLength = dirt.magnitude;
				RaycastHit detectHit;

				if (!other.Raycast(new Ray(transform.position, dirt), out detectHit, rayLength))
					continue;

				MapMaterialConfig t = MapMaterialManager.GetPhysicMaterial(detectHit.collider, detectHit.triangleIndex);
				m_rubMaterial = t;
				m_rubbing = true;
				m_lastRubTime = Time.time;

				if (!IsSoundPlaying(m_rubSoundId))
					m_rubSoundId = PlaySound(t.RubbingSound, false);

				float rubEnergy = 0f;

				if (t.Trigger == 0)
				{
					Vector3 V = detectHit.normal;
					Vector3 point = detectHit.point;

					// For a glancing contact closer than 80% of the ray, the push is the normal
					// projected across the nose and tilted 0.2 backward, applied at the centre so
					// it adds no spin.
					if (Vector3.Dot(transform.forward, V) > -0.3f && detectHit.distance < rayLength * 0.8f)
					{
						point = transform.position;
						Vector3 slide = Vector3.ProjectOnPlane(detectHit.normal, transform.forward);
						V = (slide.normalized - transform.forward * 0.2f).normalized;
					}

					if (!HasState(BufferState.Invincible)
						&& MapMaterialManager.GetTriangleMinEdge(detectHit.collider, detectHit.triangleIndex) > 1.5f)
					{
						rubEnergy = CalculateBounce(V, t.Bounciness / 100f, point, null);
					}
				}

				m_rubParticle = m_rubPoints[i].GetComponent<ParticleSystem>();

				if (!m_rubParticle.isPlaying && t.Hurt > 0)
					m_rubParticle.Play();

				int hurt = 0;

				// Net players take no local rub damage; AI players take at most a tenth of MaxHP
				// and are always left with at least 1 HP.
				if (!IsNetPlayer() && t.Hurt > 0)
				{
					hurt = (int)(GlobalVar.Const.MaxRubbingDamage * rubEnergy * t.Hurt / 100f);

					if (IsAIPlayer())
					{
						hurt = Mathf.Min(hurt, MaxHP / 10);
						hurt = Mathf.Min((int)HP - 1, hurt);
					}

					if (GameInfo.gameType == GameType.PVE)
					{
						OnDamage(hurt, null, null);
						Energy += GlobalVar.Const.MaxRubbingEnergyCharge * rubEnergy * t.Hurt / 100f;
					}
				}

				if (rubEnergy > 0.05f && detectHit.collider.gameObject.layer == GameLayers.SolidLayer)
				{
					if (IsDead())
						Singleton<EffectManager>.Instance.BlackGroundAt(ref m_forwardHitInfo);

					Singleton<EffectManager>.Instance.FragmentFallAt(ref detectHit, transform.forward, t, FragmentSize.Little);

					if (GameInfo.gameType == GameType.PVP && (IsSelfPlayer() || IsAIPlayer()))
						RequireCollision(-1, transform.position, (int)(rubEnergy * 1000f), CollisionDamageType.rub);
				}

				if (IsSelfPlayer())
					CameraControl.Instance.Shake(0.01f);

				return;
			}
		}
		else if (other.gameObject.layer == GameLayers.VehicleLayer)
		{
			// Aircraft contacts are handled at most once every 0.2 s while they last.
			if (m_vehicleColliding && Time.time - m_lastVehicleCollisionTime < 0.2f)
				return;

			//另外一方需要判决
			var otherAircraft = other.GetComponent<AircraftControl>();

			if (HasState(BufferState.Invincible))
				return;

			if (otherAircraft.HasState(BufferState.Invincible))
				return;

			var otherBox = other as BoxCollider;
			var myBox = BoxCollider;
			Vector3 V = Vector3.zero;
			Vector3 sum3 = Vector3.zero;
			bool collided = false;
			RaycastHit detectHit;

			// Corners are checked both ways; the sign differs between the two cases because the
			// first normal lies on this aircraft's box and the second on the other's.
			if (CheckIn(transform, myBox, other.transform, otherBox, out detectHit))
			{
				V = -detectHit.normal;
				sum3 = detectHit.point;
				collided = true;
			}
			else if (CheckIn(other.transform, otherBox, transform, myBox, out detectHit))
			{
				V = detectHit.normal;
				sum3 = detectHit.point;
				collided = true;
			}

			if (!collided)
				return;

			m_vehicleColliding = true;
			m_lastVehicleCollisionTime = Time.time;

			// Bounciness 0.5, with the other aircraft's mass, velocity and spin in the impulse.
			float a = CalculateBounce(V, 0.5f, sum3, otherAircraft);

			if (a > 0.01)
			{
				if (a > 0.05f)
				{
					Singleton<EffectManager>.Instance.CollisionAt(sum3, V, Speed * transform.forward);
					PlaySound(GlobalVar.AudioId.Aircraft_Collision, false);
				}

				// E.g. MaxCollisionVehicleDamage 500 and energy 0.2 give 100 damage; effects and
				// sound need energy above 0.05.
				int damage = (int)(GlobalVar.Const.MaxCollisionVehicleDamage * a);

				if (GameInfo.gameType == GameType.PVE)
				{
					OnDamage(damage, otherAircraft, null);
					Energy += GlobalVar.Const.MaxCollisionVehicleEngergyCharge * a;
				}

				if (GameInfo.gameType == GameType.PVP && (IsSelfPlayer() || IsAIPlayer()))
					RequireCollision(otherAircraft.IdentID, transform.position, (int)(a * 1000), CollisionDamageType.vehicle);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.layer == GameLayers.SolidLayer)
		{
			m_rubbing = false;
		}
		else if (other.gameObject.layer == GameLayers.VehicleLayer)
		{
			m_vehicleColliding = false;
		}

		// Particles stop when any collider leaves, whatever its layer.
		if (m_rubParticle)
		{
			m_rubParticle.Stop();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private Vector3 CalcAscAndDesAngulerVelocity(Vector3 MaxRotateAngularVelocity, float angle)
	{
		Vector3 calcVelocity = MaxRotateAngularVelocity;
		float w2 = MaxRotateAngularVelocity.y;
		float w1 = MaxRotateAngularVelocity.x;
		// For roll angle a, the pitch rate w1 and yaw rate w2 are blended: a = 0 gives w2 and a =
		// 90 gives w1, e.g. w1 60, w2 90 at 45 degrees gives about 70.6.
		float w4 = w2 * w2 * w1 * w1 / (w1 * w1 + w2 * w2 * Mathf.Tan(angle * Mathf.Deg2Rad) * Mathf.Tan(angle * Mathf.Deg2Rad));
		float w5 = w1 * w1 * (1 - w4 / (w2 * w2));
		calcVelocity.y = Mathf.Sqrt(w4 + w5);
		// Shifted by 90 degrees, the pitch rate does the opposite: w1 level and w2 at 90 degrees
		// of roll; z is returned as given.
		angle += 90;
		w4 = w2 * w2 * w1 * w1 / (w1 * w1 + w2 * w2 * Mathf.Tan(angle * Mathf.Deg2Rad) * Mathf.Tan(angle * Mathf.Deg2Rad));
		w5 = w1 * w1 * (1 - w4 / (w2 * w2));
		calcVelocity.x = Mathf.Sqrt(w4 + w5);
		return calcVelocity;
	}

	/// <summary>
	/// Degrees per second, from the per-frame step divided by the smoothed frame time, then the raw
	/// frame time, then 0.016 s.
	/// </summary>
	public Vector3 EulerAngularVelocity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (Time.smoothDeltaTime != 0)
			{
				return m_rotateAngularVelocity / Time.smoothDeltaTime;
			}
			else if (Time.deltaTime != 0)
			{
				return m_rotateAngularVelocity / Time.deltaTime;
			}
			return m_rotateAngularVelocity / 0.0160f;
		}
	}

	public Quaternion CameraRotation
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_rotation;
		}
	}

	public float CameraAngleZ
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_cameraAngleZ;
		}
	}

	public Vector3 InputBias
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_bias;
		}
	}

	public Bool3 InputValid
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_valid;
		}
	}

	public RaycastHit ForwardHitInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_forwardHitInfo;
		}
	}

	public Vector3 Velocity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_velocity;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			m_velocity = value;
		}
	}

	public Vector3 LastVelocity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_lastVelocity;
		}
	}

	public Rigidbody Rigidbody
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_rigidbody;
		}
	}

	public BoxCollider BoxCollider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_boxCollider;
		}
	}

	/// <summary>
	/// The implicit Vector2 conversion drops the roll part of the bounce spin.
	/// </summary>
	public Vector2 BounceAngularVelocity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return m_bounceAngularVelocity;
		}
	}
}
