/*
 * Declares a large share of the aircraft unit's state: public event fields, a battle-state
 * property, and many private fields for flight, rendering, shadows, skills, wing weapons and the
 * battle record. Static fields hold values shared by every aircraft, such as the local player's
 * aircraft, the leader, the winner and the finish order. The State setter is the one place here
 * that drives other code: it raises onStateChanged, tunes the engine audio and then stores the new
 * value. A block of private one-line methods forward their arguments unchanged to named steps and
 * return those steps' results. PlaySkill passes a skill and its targets straight to sfxManager.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngineExt;
using UnityEngine.UI;
using Protocols;
using Configs;

public partial class Aircraft : Unit {
    /// <summary>
    /// Public delegate fields that other code subscribes to; of these, only onStateChanged is
    /// raised in the code shown, from the State setter.
    /// </summary>
    public Aircraft.KilledEvent onKilled;
    public Aircraft.StateChangedEvent onStateChanged;
    public Aircraft.TrackedEvent onTracked;
    public Aircraft.RankChangedEvent onRankChanged;
    public Aircraft.GeneralEvent onGeneralEvent;
    public Aircraft.SkillChangedEvent onSkillChanged;
    public Aircraft.AttackedEvent onAttackedEvent;
    public Aircraft.ActionEvent onActionEvent;
    public Aircraft.TrackAlarmEvent onTrackAlarm;
    /// <summary>
    /// Backing field read by both State and GBBuKJdx46, so the two always return the same value.
    /// </summary>
    private BattleState m_state;
    public BattleState State {
      // NoInlining makes each accessor stay a real method call instead of being inlined by the
      // JIT.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_state; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Listeners get the old value, which is still in m_state, and the new one, so during the
        // callback State still reports the previous state. TuneEngineAudio also runs before the
        // store, with the incoming value passed explicitly.
        this.onStateChanged.Invoke(this, this.m_state, value);
        TuneEngineAudio(value);
        this.m_state = value;
      }
    }

    private Aircraft m_target;
    /// <summary>
    /// Static, so one reference is shared by every Aircraft instance rather than held per aircraft.
    /// </summary>
    private static PlayerAircraft s_playerAircraft;
    private List<WingPlane> m_wingPlanes;
    protected SkillConfig m_selfSkill;
    private string m_aircraftId;
    /// <summary>
    /// Protected, so derived aircraft types can read and set the throttle directly.
    /// </summary>
    protected float m_throttle;
    protected Transform m_sparkPoints;
    private float m_speed;
    private float m_targetSpeed;
    private LiveLightning m_lightning;
    private Transform m_model;
    private MeshRenderer m_bodyRenderer;
    private List<MeshRenderer> m_renderers;
    private Material[] m_materials;
    private Color m_teamColor;
    private Vector3 m_velocity;
    private Vector3 m_lastPosition;
    private Vector3 m_targetPosition;
    private Vector3 m_direction;
    private float m_turnAngle;
    private float m_pitchAngle;
    public RacePathNew m_racePath;
    private Transform[] m_pathPoints;
    private int m_pathIndex;
    private int m_lap;
    private float m_pathProgress;
    private GameObject m_shadow;
    /// <summary>
    /// Returns m_shadowQuad, the quad listed among the objects built in Init, not the m_shadow
    /// field declared just above.
    /// </summary>
    public GameObject Shadow {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_shadowQuad; }
    }

    private Material m_shadowMaterial;
    private float m_shadowHeight;
    private Vector3 m_shadowOffset;
    private Vector3 m_shadowScale;
    private Mesh m_mesh;
    private InstancePool m_instancePool;
    protected Bounds m_bounds;
    /// <summary>
    /// Bounds is a struct, so callers get a copy and changing it does not affect m_bounds.
    /// </summary>
    public Bounds bounds {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_bounds; }
    }

    private AudioSource m_engineAudio;
    protected SkillSlot m_leftSkillSlot;
    protected SkillSlot m_rightSkillSlot;
    protected SkillSlot m_normalSkillSlot;
    private string m_lastAcquireSkill;
    /// <summary>
    /// Plain read/write property with no checks; null or an empty string is stored as given.
    /// </summary>
    public string LastAcquireSkill {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_lastAcquireSkill; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.m_lastAcquireSkill = value; }
    }

    protected Transform[] m_rubPoints;
    private int m_rubPointIndex;
    /// <summary>
    /// Static counter and leader reference, shared across all aircraft instances rather than kept
    /// per object.
    /// </summary>
    private static int s_instanceCount;
    private static Aircraft s_leader;
    private Vector3 m_shakeOffset;
    private float m_shakeTime;
    private bool m_isShaking;
    private CharacterShaderFeature m_shaderFeature;
    private Material m_bodyMaterial;
    private Texture2D m_bodyTexture;
    private float m_flashTime;
    private GameObject m_titleObject;
    private AircraftTitle m_airplaneTitle;
    /// <summary>
    /// Reads m_aircraftTitle, the title from the Init group, not the m_airplaneTitle field declared
    /// just above.
    /// </summary>
    public AircraftTitle AirplaneTitle {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_aircraftTitle; }
    }

    private ParticleSystem m_trailFx;
    private float m_rage;
    private float m_maxRage;
    private GameObject m_trackMark;
    private Vector3 m_trackStart;
    private Vector3 m_trackEnd;
    private float m_trackTime;
    private int m_rank;
    private int m_score;
    private int m_killCount;
    private int m_deathCount;
    private string[] m_skillIds;
    /// <summary>
    /// Unity Coroutine handles; holding them lets the matching StopCoroutine call end a specific
    /// running routine.
    /// </summary>
    private Coroutine m_shakeCoroutine;
    private Coroutine m_flashCoroutine;
    private Coroutine m_reviveCoroutine;
    private Tween m_moveTween;
    private float m_invincibleTime;
    private List<HighLightData> m_highLights;
    private bool m_isMainColor;
    /// <summary>
    /// Public field with no accessor logic, so any code can set it directly.
    /// </summary>
    public bool IsBackWard;
    private ParticleSystem m_hitFx;
    private float m_hitTime;
    private int m_hitCount;
    private Entity m_shotTarget;
    private Transform m_bodyPoint;
    private Transform m_fxPoint;
    private Transform m_leftWingPoint;
    private Transform m_rightWingPoint;
    private Transform m_tailPoint;
    private Transform m_headPoint;
    private Transform m_enginePoint;
    private bool m_isInvincible;
    private int m_comboCount;
    private int m_maxCombo;
    private float m_comboTime;
    private List<SkillIndicator> m_skillIndicators;
    private bool m_isUsingSkill;
    private FXBase m_useSkillRunningFx;
    private float m_useSkillTime;
    private Transform m_leftEngine;
    private Transform m_rightEngine;
    private Vector3 m_revivePosition;
    private Vector3 m_reviveDirection;
    public Vector3 RevengePoint;
    private int m_killerId;
    private string m_killerName;
    private int m_assistCount;
    private int m_revengeCount;
    private float m_stunTime;
    private float m_slowTime;
    private Vector3 m_knockback;
    private float m_knockbackTime;
    private float m_accelerateTime;
    private float m_accelerateRate;
    private int m_shieldCount;
    private float m_shieldTime;
    private float m_speedScale;
    private int m_lockCount;
    private int m_alarmCount;
    private float m_alarmTime;
    private float m_rollAngle;
    private float m_targetRollAngle;
    private float m_yawAngle;
    private float m_targetYawAngle;
    private float m_heightOffset;
    private float m_bobTime;
    private Vector2 m_input;
    private float m_inputTime;
    private FlightData m_flightData;
    private float m_syncTime;
    private float m_syncInterval;
    private Dictionary<string, int> m_skillCounts;
    public float Distance;
    /// <summary>
    /// Static dictionary keyed by skill ID, one instance shared by every aircraft.
    /// </summary>
    private static Dictionary<string, int> s_skillIndexes;

    /// <summary>
    /// Arena score (the kill count) and the time of the last kill, which breaks ties in the arena
    /// ranking in favour of the earlier one.
    /// </summary>
    public int Score { get { return m_kills; } }
    public float kickedTime;

    /// <summary>Boost level above normal flight (0).</summary>
    private enum SpeedLevel
    {
        /// <summary>
        /// Numbering starts at 1 because normal flight is 0, which has no named member. An
        /// unassigned m_speedLevel, being default(SpeedLevel), therefore equals 0, normal flight.
        /// </summary>
        Level1 = 1,
        Level2 = 2,
    }

    /// <summary>A weapon model or dash on a wing: its object, its skill ID, and whether it is on the left.</summary>
    private struct WingWeapon
    {
        /// <summary>
        /// WingWeapon is a struct, so m_wingWeapons stores copies. Changing an element read from
        /// the list needs the changed copy written back to take effect.
        /// </summary>
        public GameObject model;
        public string skillId;
        public bool isLeft;
    }

    /// <summary>The skill the counter-strike wings fire.</summary>
    private const string empskillID = SkillNameType.EMP;

    // Shared by every aircraft: the local player's aircraft, the winner, the finish order handed
    // out as rank, and the preview cases by self-skill ID.
    private static PlayerAircraft s_self;
    /// <summary>
    /// Shared finish counter behind the rank handed out to aircraft; being static, its value
    /// carries over between instances.
    /// </summary>
    private static Aircraft s_winner;
    private static int s_finishOrder;
    private static Dictionary<string, int> s_previewSkillCases;

    // Identity and attributes (InitProperty).
    private string m_aircraftConfigId;
    /// <summary>
    /// Position index of this aircraft, kept separately from its config ID string above it.
    /// </summary>
    private int m_index;
    private string m_avatar;
    private int m_maxHP;
    private float m_basicMaxSpeed;
    private float m_baseAcceleration;
    private float m_maxAcceleration;
    private int m_maxEnergy;
    private float m_maxRollAngleOnTurn;
    private float m_rotateAspect;
    private Vector3 m_maxRotateAngularVelocity;
    private float m_energyChargingSpeed;
    private int m_aimRange;
    private float m_aimLockTime;
    private float m_reliveTime;
    private int m_stability;
    private int m_bulletDamage;
    /// <summary>
    /// Created with the object, so the talent lookup starts empty rather than null before any
    /// levels are added.
    /// </summary>
    private Dictionary<string, int> m_talentLevels = new Dictionary<string, int>();

    // Flight values behind the properties of the same role.
    private float m_hp;
    private float m_shield;
    private float m_energy;
    private float m_currentSpeed;
    private float m_acceleration;
    private float m_overloadFactor;
    private float m_aiAutoSpeedFactor;
    private float m_leadPoint;
    private Vector2 m_angularVelocityTrend;
    private float m_beHitTime;
    /// <summary>
    /// Starts at the default 0, the normal level below Level1.
    /// </summary>
    private SpeedLevel m_speedLevel;
    private int m_boostSoundId;
    private float m_lastEnergy;
    /// <summary>The state OnStateChanged resets from: the State's own field.</summary>
    private BattleState GBBuKJdx46 { get { return m_state; } }

    // Body, sound and effects built in Init.
    private AudioSource m_engineSound;
    private Material m_uniqueMaterial;
    private Texture2D m_remapTexture;
    private MeshRenderer m_meshRenderer;
    private CharacterShaderFeature m_currentShaderFeature;
    private InstancePool m_fracturePool;
    private Transform m_lightningPoints;
    private LiveLightning m_liveLightning;
    /// <summary>
    /// Initialised inline, like m_activeHighLights below, so both lists exist even before Init
    /// fills them.
    /// </summary>
    private List<MeshRenderer> m_glowRenderers = new List<MeshRenderer>();
    private Material[] m_glowMaterials;
    private Color m_glowBaseColor;
    private GameObject m_shadowQuad;
    private Material m_shadowQuadMaterial;
    private float m_shadowAlpha;
    private Vector3 m_lastShadowPoint;
    private Vector3 m_lastShadowNormal;
    private ParticleSystem m_smokeTrail;
    /// <summary>
    /// Smoke emission rate and lifetime kept together with the smoke particle system they belong
    /// to.
    /// </summary>
    private float m_smokeEmissionRate;
    private float m_smokeLifetime;
    private Mesh m_hullMesh;
    private GameObject m_burnObject;
    private GameObject m_titleObj;
    private AircraftTitle m_aircraftTitle;
    private ParticleSystem m_waveParticles;
    private float m_lastWaveTime;
    private float m_sparksEndTime;
    private float m_nextSparkTime;
    private Tween m_luminousTween;
    private List<HighLightData> m_activeHighLights = new List<HighLightData>();
    private string[] OKHtyZIOfR;
    private int nNJuQAINkg;

    // Spawn pose, respawn pose and the wrong-way watch.
    private Vector3 m_spawnPosition;
    private Vector3 m_spawnDirection;
    private float m_spawnDistance;
    private Vector3 m_respawnPosition;
    private Vector3 m_respawnDirection;
    private Vector3 m_lastSafePosition;
    private Vector3 m_lastSafeDirection;
    private float m_lastDriftTime;
    private float m_lastRightWayTime;
    private bool m_wrongWayWarned;

    // Weapon points, weapon models, shooting and skills.
    private Transform m_weaponPointRoot;
    private Transform m_leftWeaponPoint;
    private Transform m_rightWeaponPoint;
    private Transform m_frontWeaponPoint;
    private Transform m_tailWeaponPoint;
    private Transform m_gun1Point;
    private Transform m_gun2Point;
    private int m_gunCount;
    private int m_gunShotCount;
    private bool m_onLeftWing;
    private float m_gunAttackRange;
    private Transform m_leftCounterWing;
    private Transform m_rightCounterWing;
    private Vector3 m_leftCounterWingRest;
    private Vector3 m_rightCounterWingRest;
    /// <summary>
    /// Starts empty and holds WingWeapon copies; gLQuFFD716 forwards a config to RemoveWingWeapon.
    /// </summary>
    private List<WingWeapon> m_wingWeapons = new List<WingWeapon>();
    private List<WingPlane> m_wingmen;
    private bool m_firstWingPlaneTurn;
    /// <summary>
    /// One handle per shooting routine (normal, left, right), so each can be stopped on its own.
    /// </summary>
    private Coroutine m_normalShootRoutine;
    private Coroutine m_leftShootRoutine;
    private Coroutine m_rightShootRoutine;
    /// <summary>
    /// Time values for the self skill's readiness and the last power-up, stored as plain floats.
    /// </summary>
    private float m_selfSkillReadyTime;
    private float m_lastPowerUpTime;
    private bool m_trackAnswered;
    private FXBase m_trackedSkill;
    private Entity m_targetEntity;

    // Battle record.
    private Aircraft m_killer;
    private int m_kills;
    private int m_deaths;
    private int m_impacts;
    private int m_escapes;
    private int m_raceRank;
    private int m_lapCount;
    private float m_totalTime;

    // The steps of the same roles under their obfuscated names.
    private void RsYuih9hcj() { UpdateHighLights(); }
    private void R5PuwLfon0(bool force) { UpdateVisibility(force); }
    private void xfgu8u6Udb() { UpdateEngineGlow(); }
    private void EZQuN5PpUT() { UpdateHideObjects(); }
    private void Ig8uuMXsIJ() { UpdateDamageEffects(); }
    private void YocuAYewGh() { Drift(); }
    private void vlku63vxsy() { UpdateProgress(); }
    private void ihGupJCEqU() { UpdateSkill(); }
    private void lJhuIf4p1k() { UpdateShadow(); }
    private void INluVcPVj0() { OnStateChanged(); }
    private void OuduD9vZF6() { ApplyBaseValue(); }
    private void aW7ut0udUR(CharacterShaderFeature feature) { ApplyShaderFeature(feature); }
    private void p9BuRMsm22(BufferState state, bool isAdd) { UpdateEnginColor(state, isAdd); }
    /// <summary>
    /// Four arguments are passed through in the same order to UseSkillsByEvent, so the parameter
    /// order must match that method.
    /// </summary>
    private void WEkuyLPHXY(Aircraft track, TrackState type, float distance, FXBase useSkill) { UseSkillsByEvent(track, type, distance, useSkill); }
    private void YeQuv0aibv(Entity target) { PlayWingCounterAttack(target); }
    /// <summary>
    /// Forwards the source unit, skill ID, value, result mask and wingman index unchanged to
    /// SendItemResult.
    /// </summary>
    private void JNpu0WpCcm(Unit source, string skillID, int value, EResultMask resultMask, int wingmanIndex) { SendItemResult(source, skillID, value, resultMask, wingmanIndex); }
    private void gLQuFFD716(WingWeapon config) { RemoveWingWeapon(config); }
    /// <summary>
    /// Returns whatever NextWingPlane returns; no null check is done here.
    /// </summary>
    private WingPlane OMyuPmGEk8() { return NextWingPlane(); }
    private float aH3uHxWsbp() { return GetWingPlaneFactor(); }
    /// <summary>
    /// Only returns the iterator from ShootAtTarget. Its body does not run until it is passed to
    /// StartCoroutine or enumerated.
    /// </summary>
    private IEnumerator VN2uM8L82d(Unit target) { return ShootAtTarget(target); }
    private Vector3 uwDu1iIoGj() { return RandomDirection(); }

    /// <summary>Plays a skill of this aircraft at the given targets.</summary>
    public void PlaySkill(string skillID, List<Entity> targets)
    {
        // Forwards the skill ID and target list as given; nothing here checks either for null or
        // empty.
        sfxManager.PlayLocalSkill(skillID, targets);
    }
}
