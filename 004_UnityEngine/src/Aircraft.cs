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
    /// Listener hooks for other game parts; each holds the delegates attached to it, and only
    /// onStateChanged is raised in the code shown here.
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
    private BattleState m_state;
    /// <summary>
    /// Setting State always raises onStateChanged and retunes the engine sound, even when the new
    /// value equals the current one.
    /// </summary>
    public BattleState State {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_state; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // onStateChanged is invoked without a null check, so at least one listener must be
        // attached before State is first set, or the setter throws before the audio is retuned or
        // the state stored.
        this.onStateChanged(this, this.m_state, value);
        TuneEngineAudio(value);
        // The field is written last, so listeners receive the old state from m_state and the new
        // one as value, and TuneEngineAudio sees the new state while m_state still holds the old
        // one.
        this.m_state = value;
      }
    }

    private Aircraft m_target;
    /// <summary>
    /// Static fields are shared by every Aircraft instance, so they hold one value for the whole
    /// game rather than one per plane.
    /// </summary>
    private static PlayerAircraft s_playerAircraft;
    private List<WingPlane> m_wingPlanes;
    protected SkillConfig m_selfSkill;
    private string m_aircraftId;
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
    /// Read-only views: Shadow, bounds and AirplaneTitle return the stored fields as they are, so
    /// they stay null or default until something assigns them.
    /// </summary>
    public GameObject Shadow {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_shadow; }
    }

    private Material m_shadowMaterial;
    private float m_shadowHeight;
    private Vector3 m_shadowOffset;
    private Vector3 m_shadowScale;
    private Mesh m_mesh;
    private InstancePool m_instancePool;
    protected Bounds m_bounds;
    public Bounds bounds {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_bounds; }
    }

    private AudioSource m_engineAudio;
    /// <summary>
    /// Three skill slots are kept apart: left, right and normal.
    /// </summary>
    protected SkillSlot m_leftSkillSlot;
    protected SkillSlot m_rightSkillSlot;
    protected SkillSlot m_normalSkillSlot;
    private string m_lastAcquireSkill;
    /// <summary>
    /// Plain read and write access to the last acquired skill id, with no checks on the value.
    /// </summary>
    public string LastAcquireSkill {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_lastAcquireSkill; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.m_lastAcquireSkill = value; }
    }

    protected Transform[] m_rubPoints;
    private int m_rubPointIndex;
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
    public AircraftTitle AirplaneTitle {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.m_airplaneTitle; }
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
    private Coroutine m_shakeCoroutine;
    private Coroutine m_flashCoroutine;
    private Coroutine m_reviveCoroutine;
    private Tween m_moveTween;
    private float m_invincibleTime;
    private List<HighLightData> m_highLights;
    private bool m_isMainColor;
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
    /// Shared across all aircraft, like the other static fields.
    /// </summary>
    private static Dictionary<string, int> s_skillIndexes;
}
