/*
 * Runs the player-controlled aircraft. Each frame it turns keyboard, mouse, multi-touch and
 * gyroscope input into one control vector for Apply, and it picks targets for skills and guns.
 * Update does the work only in the Fly state: InputProc builds and applies the input, then one of
 * three aiming paths runs. Strafe mode locks several targets and fires at them, boss mode fires
 * the gun at a centred target, and other modes use single-target auto-aim. Position sync and the
 * debug keys run last. Touch events come in through InputFromEventSystem and are stored in a
 * ten-slot buffer, which InputProc reads and then compacts. Gyro calibration lives in m_offsetY
 * and m_offsetZ; it is reset at countdown end, on respawn and in Reset. An idle timer decides when
 * a FollowPath auto-drive component is added or removed.
 */
using Configs;
using HKTool;
using Protocols;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngineExt;

public class PlayerAircraft : AircraftControl {
	/// <summary>
	/// 测试时对附近的其他飞机释放技能
	/// </summary>
	private bool m_testOthers;
	/// <summary>
	/// 测试暂停
	/// </summary>
	private bool m_paused;
	/// <summary>
	/// 上次按下左横转键的时间
	/// </summary>
	private float m_rollLeftKeyDownTime;
	/// <summary>
	/// 上次按下右横转键的时间
	/// </summary>
	private float m_rollRightKeyDownTime;

	/// <summary>
	/// 音效
	/// </summary>
	private AudioSource m_audioSource;
	/// <summary>
	/// 模拟多触点
	/// </summary>
	private DualTouch m_dualTouch;

	/// <summary>
	/// 缓存的触点
	/// </summary>
	private DualTouchInput[] m_touchInputs = new DualTouchInput[10];
	/// <summary>
	/// 当前触点个数
	/// </summary>
	private int m_touchCount;
	/// <summary>
	/// 上一次锁定目标的时间
	/// </summary>
	private float m_aimLockTime;
	/// <summary>
	/// 声明炮弹的瞄准目标
	/// </summary>
	public Entity GunTarget;
	/// <summary>
	/// 多重目标字典
	/// </summary>
	private Dictionary<Entity, TargetData> m_multiTargets = new Dictionary<Entity, TargetData>();

	/// <summary>
	/// 指向标
	/// </summary>
	private Transform m_pointer;
	/// <summary>
	/// 指向标材质
	/// </summary>
	private Material m_pointerMaterial;

	/// <summary>
	/// 指向标的法向量
	/// </summary>
	private Vector3 m_pointerNormal;
	/// <summary>
	/// 指向标上一次照向点
	/// </summary>
	private Vector3 m_pointerLookNormal;
	/// <summary>
	/// 指向标透明度
	/// </summary>
	private float m_pointerAlpha;

	/// <summary>
	/// 是否跟随路线
	/// </summary>
	private bool m_followPath;

	/// <summary>
	///  陀螺仪校准时的重力Y值
	/// </summary>
	private float m_offsetY;

	/// <summary>
	///  陀螺仪校准时的重力Z值
	/// </summary>
	private float m_offsetZ;

	/// <summary>
	///  单侧操控左右转弯的角度
	/// </summary>
	private float m_tiltAngle;

	/// <summary>
	///  标志手机是否在处理单侧操作左右转弯的过程中
	/// </summary>
	private bool m_tilting;

	/// <summary>
	/// 上次同步位置的时间
	/// </summary>
	private float m_lastSyncTime;

	/// <summary>
	/// 上一帧的能量值
	/// </summary>
	private float m_lastEnergy;

	/// <summary>
	/// 冰冻过技能是否允许满能量发射技能
	/// </summary>
	private bool m_canOverLoad = true;

	/// <summary>
	///  每帧的倾斜采样
	/// </summary>
	private Queue<Vector3> m_tiltSamples;

	/// <summary>
	///  上次采样的时间
	/// </summary>
	private float m_lastSampleTime;

	/// <summary>
	///  保存的校准Y值
	/// </summary>
	private float m_savedOffsetY;

	/// <summary>
	///  保存的校准Z值
	/// </summary>
	private float m_savedOffsetZ;

	/// <summary>
	/// 左摇杆等待协同
	/// </summary>
	private Coroutine m_leftStickCoroutine;

	/// <summary>
	/// 无操作等待剩余时间
	/// </summary>
	private float m_idleTimer;

	/// <summary>
	/// 无操作等待时间
	/// </summary>
	private float m_idleDelay = 3f;

	/// <summary>
	/// 倒飞轨道
	/// </summary>
	private FollowPath m_autoPath;

	/// <summary>
	/// 用于标志是否是倒飞的状态
	/// </summary>
	private bool m_backward;

	/// <summary>
	/// 倒飞状态
	/// </summary>
	private bool m_backwardAim;

	/// <summary>
	/// 上次触摸横转的时间
	/// </summary>
	private long m_lastRollTouchTime;

	/// <summary>
	/// 机炮协程
	/// </summary>
	private Coroutine m_gunCoroutine;

    /// <summary>
    /// Returns the live dictionary rather than a copy, so any caller that changes it changes what
    /// AimAt, RefreshTarget and StrafeNpc see.
    /// </summary>
    public Dictionary<Entity, TargetData> MultiTargets {
        get { return this.m_multiTargets; }
    }

    /// <summary>
    /// 冰冻过技能是否允许满能量发射技能
    /// </summary>
    public bool CanOverLoad {
        get { return this.m_canOverLoad; }

        // Writes are ignored outside AssaultMode, so in every other mode the flag keeps its last
        // value, which starts as true.
        set {
            if (GameInfo.subMode != GameSubMode.AssaultMode) {
                return;
            }
            this.m_canOverLoad = value;
        }
    }

	/// <summary>
	/// In strafe mode MaxHP is doubled (100 becomes 200) and HP is refilled to match. The left slot
	/// gets unlimited shots on the assault missile cooldown. Enabling the gyro makes the gravity
	/// readings used by InputProc and SetOffset available.
	/// </summary>
	public override void Init(Player_InitData data) {
		base.Init(data);
		if (GameInfo.StrafeMode) {
			MaxHP += MaxHP;
			HP = MaxHP;
			m_leftSkillSlot.Count = int.MaxValue;
			m_leftSkillSlot.CD = GlobalVar.AssaultModeMissleCD;
		}
		UnityEngine.Input.gyro.enabled=true;
	}

	/// <summary>
	/// The preference handler is called once by hand so that m_tiltAngle and the dual-touch
	/// distances are set before the first InputProc. The pointer marker starts hidden, and its
	/// material is cached so UpdatePointer can change its offset and threshold every frame.
	/// </summary>
	public override void Start() {
		base.Start();
		PlayerPrefData.onChanged.AddListener(new UnityEngine.Events.UnityAction<global::PlayerPrefKey>(this.OnPlayerPrefChanged));
		Singleton<BattleRoom>.Instance.onCountDown.AddListener(new UnityEngine.Events.UnityAction<BattleState, int>(this.OnCountDown));
		Aircraft.Self.onStateChanged.AddListener(new UnityEngine.Events.UnityAction<global::Aircraft, BattleState, BattleState>(this.OnAircraftStateChanged));
		OnPlayerPrefChanged(PlayerPrefKey.TouchSensitive);
		m_audioSource=gameObject.AddComponent<AudioSource>();
		m_audioSource.loop = true;
		GameObject prefab = AssetManager.Load("Prefabs/Player/Play-Jia-1X.prefab") as GameObject;
		GameObject nameObj = Instantiate(prefab);
		nameObj.SetActive(false);
		m_pointer=nameObj.transform;
		m_pointerMaterial = nameObj.GetComponent<MeshRenderer>().material;
	}

	/// <summary>
	/// On respawn (Die to Fly), the phone's current orientation becomes the new neutral pose and
	/// any tilt-turn in progress is dropped.
	/// </summary>
	private void OnAircraftStateChanged(global::Aircraft aircraft, global::BattleState oldState, global::BattleState newState) {
		if (oldState==BattleState.Die&&newState==BattleState.Fly) {
			SetOffset(true,0);
			m_tilting=false;
		}
	}

	/// <summary>
	/// When the pre-start countdown reaches zero, the way the player is holding the phone at that
	/// moment becomes neutral.
	/// </summary>
	private void OnCountDown(global::BattleState state, int count) {
		if (state==BattleState.PreStart&&count==0) {
			SetOffset(true,0);
		}
	}

	/// <summary>
	/// Only touch sensitivity and resolution affect these values. At sensitivity 50, m_tiltAngle =
	/// 10 + 30 × 0.5 = 25 degrees and factor = 1.0. At 100 it gives 10 degrees and 0.7; at 0 it
	/// gives 40 degrees and 1.3.
	/// </summary>
	private void OnPlayerPrefChanged(global::PlayerPrefKey key) {
		if (key != PlayerPrefKey.TouchSensitive && key != PlayerPrefKey.Resolution) {
			return;
		}
		float level = 1f;
		if (PlayerPrefData.Resolution == ResolutionLevel.Div1_25) {
			level = 0.8f;
		}
		else if (PlayerPrefData.Resolution == ResolutionLevel.Div1_33_3) {
			level = 0.6666667f;
		}
		// Higher sensitivity shrinks the tilt range needed for full deflection: 0 to 100 maps
		// linearly onto 40 down to 10 degrees.
		m_tiltAngle = 10f + 30f * (1f - PlayerPrefData.TouchSensitive / 100f);
		float easeFactor = PlayerPrefData.TouchSensitive / 100f;
		float factor = Mathf.Lerp(1.3f, 0.7f, easeFactor);
		// The assist distance is 0.4 × factor of the screen DPI, scaled down by the resolution
		// level. The vertical part is also divided by RotateAspect.
		Vector2 assistDis = new Vector2 ((0.4f * factor) * GlobalVar.ScreenDPI.x * level, (0.4f * factor) * GlobalVar.ScreenDPI.y * level / RotateAspect);
		Debug.Log("封装guidance长度"+assistDis.ToString());
		m_dualTouch.SetUp (assistDis);
	}

	/// <summary>
	/// Shows a marker where the aircraft would hit the boundary. Alpha fades in or out smoothly,
	/// and the object is deactivated once alpha reaches exactly zero.
	/// </summary>
	private void UpdatePointer() {
		// The wall normal is seeded from the forward hit only when none is stored. Zero means no
		// wall is currently being tracked.
		if (State==BattleState.Fly
			&& m_forwardHitInfo.distance!=float.PositiveInfinity
			&& m_forwardHitInfo.collider.gameObject.layer==GameLayers.BoundLayer
			&& m_pointerNormal==Vector3.zero) {
			m_pointerNormal=m_forwardHitInfo.normal;
			m_pointerLookNormal=m_pointerNormal;
		}
		// The ray points halfway between the nose and straight into the wall (the opposite of its
		// normal). With no wall stored, the Lerp just halves the forward vector.
		Vector3 forward=Vector3.Lerp(transform.forward,-m_pointerNormal,0.5f);
		RaycastHit hitInfo;
		if (Physics.Raycast(transform.position,forward,out hitInfo,BasicMaxSpeed,GameLayers.BoundMask)) {
			m_pointerNormal=hitInfo.normal;
			// A dot product above 0.5 means the new normal is within about 60 degrees of the old
			// one, so the marker turns smoothly. A sharper change snaps it at once.
			if (Vector3.Dot(m_pointerLookNormal,m_pointerNormal)>0.5f) {
				m_pointerLookNormal=Vector3.Slerp(m_pointerLookNormal,m_pointerNormal,Time.smoothDeltaTime*3f);
			}
			else {
				m_pointerLookNormal=m_pointerNormal;
			}
			m_pointerAlpha=Mathf.Lerp(m_pointerAlpha,1f,Time.smoothDeltaTime*3f);
			m_pointer.position=hitInfo.point;
			m_pointer.LookAt(m_pointer.position+m_pointerLookNormal*1f);
			// The texture offset follows world position, so the pattern scrolls as the marker
			// slides along the wall.
			m_pointerMaterial.mainTextureOffset=-new Vector3(m_pointer.position.x+m_pointer.position.y,m_pointer.position.z)/100f;
		}
		else {
			// Clearing the normal lets the next boundary hit seed it again.
			m_pointerNormal=Vector3.zero;
			m_pointerAlpha=Mathf.Lerp(m_pointerAlpha,0f,Time.smoothDeltaTime*5f);
			// Alpha is snapped to zero below 0.01 so the exact-zero check that hides the marker
			// can be met.
			if (m_pointerAlpha<0.01f) {
				m_pointerAlpha=0f;
			}
		}
		m_pointer.gameObject.SetActive(m_pointerAlpha!=0);
		m_pointerMaterial.SetFloat("_Threshold",m_pointerAlpha);
	}

	/// <summary>
	/// Nothing runs in the None state. The order matters: input is applied before aiming, and
	/// aiming runs before the position sync.
	/// </summary>
	protected override void Update() {
		if (State==BattleState.None) {
			return;
		}
		base.Update();
		if (State==BattleState.Fly) {
			// F9 toggles a debug FollowPath, but only while no auto path exists. Setting the idle
			// timer to MaxValue stops the idle logic from starting or removing auto-drive.
			if (UnityEngine.Input.GetKeyDown(KeyCode.F9)&&!m_autoPath) {
				m_followPath=!m_followPath;
				Debug.Log("FollowPath: "+(m_followPath?"on":"off"));
				if (m_followPath) {
					var path = gameObject.AddComponent<FollowPath>();
					path.Init(m_racePath.PathNodes,m_racePath.NextNode,m_racePath.ItemsOfPathNodes,false);
				}
				else {
					Destroy(GetComponent<FollowPath>());
				}
				m_idleTimer=float.MaxValue;
			}
			InputProc();
			if (GameInfo.StrafeMode) {
				CleanupTargets();
				ResetFiredTargets();
				float distance;
				AimAt(GlobalVar.FarVisibleDistance,out distance,false,1f);
				// The keys are copied because RefreshTarget can remove entries, and removing from
				// a Dictionary while enumerating it throws.
				var targets = new List<Entity>(m_multiTargets.Keys);
				for (int m = 0; m<targets.Count; m++) {
					RefreshTarget(targets[m]);
				}
				FireLockedTargets();
			}
			else if (GameInfo.subMode==GameSubMode.BossMode) {
				AutoAim();
				UpdateGunFire();
			}
			else {
				AutoAim();
				UpdateGunTarget();
			}
			SyncPositon();
			OnAfterSync();
			SkillTest();
		}
		else {
			// When not flying, touch state is dropped and the aim-lock display is cleared on any
			// active skill slot.
			m_dualTouch.CleanUp();
			if (m_leftSkillSlot.On) {
				m_leftSkillSlot.SetAimLocked(false);
			}
			if (m_rightSkillSlot.On) {
				m_rightSkillSlot.SetAimLocked(false);
			}
		}
		UpdatePointer();
		// The charge sound plays only when energy goes up, and never while recording. m_lastEnergy
		// is still updated when energy goes down.
		if (m_lastEnergy!=Energy) {
			if (Energy>m_lastEnergy&&!GameInfo.Recoding) {
				GameMain.PlaySound(GlobalVar.AudioId.EnergyCharge,false);
			}
			m_lastEnergy=Energy;
		}
	}

	/// <summary>
	/// While the flag is true, InputProc skips Apply and new input holds the idle timer at
	/// MaxValue.
	/// </summary>
	public void StoporApply(bool followPath) {
		m_followPath=followPath;
	}

	/// <summary> 
	/// 输入处理
	/// </summary>
	public void InputProc() {
		// LeftControl is a debug boost that gives full energy, both speed skills and speed level
		// 2.
		if (UnityEngine.Input.GetKeyDown(KeyCode.LeftControl)) {
			OnSkill(GlobalVar.SkillSpeedUp,Aircraft.Self,null);
			OnSkill(GlobalVar.SkillAccelerate,Aircraft.Self,null);
			Energy=MaxEnergy;
			SetSpeedUpLevel(2);
		}
		// x and y are the steering axes and z is the roll axis. controlStatus marks which axes the
		// player is actively driving this frame.
		Vector3 hitInputVector3=Vector3.zero;
		Bool3 controlStatus=Bool3.False;
		hitInputVector3.x=UnityEngine.Input.GetAxis("Horizontal");
		hitInputVector3.y=UnityEngine.Input.GetAxis("Vertical");
		controlStatus.x=hitInputVector3.x!=0;
		controlStatus.y=hitInputVector3.y!=0;
		// Any axis input restarts the 3-second idle countdown. While following a path it sets
		// MaxValue instead, so auto-drive is never triggered.
		if (hitInputVector3.x!=0||hitInputVector3.y!=0) {
			m_idleTimer = !m_followPath ? m_idleDelay : float.MaxValue;
		}
		// Holding N gives a steady roll of -1. Releasing it within 0.3 s of pressing counts as a
		// tap and starts a full Roll: pressed at 10.0 and released at 10.2 rolls. M is checked
		// later, so it wins when both are held.
		if (UnityEngine.Input.GetKeyDown(KeyCode.N)) {
			m_rollLeftKeyDownTime=UnityEngine.Time.time;
		}
		if (UnityEngine.Input.GetKey(KeyCode.N)) {
			controlStatus.z=true;
			hitInputVector3.z=-1;
		}
		else if (UnityEngine.Input.GetKeyUp(KeyCode.N)) {
			hitInputVector3.z=0;
			if (UnityEngine.Time.time-m_rollLeftKeyDownTime<0.3f) {
				Roll(true,1);
			}
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.M)) {
			m_rollRightKeyDownTime=UnityEngine.Time.time;
		}
		if (UnityEngine.Input.GetKey(KeyCode.M)) {
			controlStatus.z=true;
			hitInputVector3.z=1;
		}
		else if (UnityEngine.Input.GetKeyUp(KeyCode.M)) {
			hitInputVector3.z=0;
			if (UnityEngine.Time.time-m_rollRightKeyDownTime<0.3f) {
				Roll(false,1);
			}
		}
		// Each press and release is passed through as fire start (true) and fire stop (false).
		if (UnityEngine.Input.GetKeyDown(KeyCode.Space)) {
			Shoot(ShootType.Normal,null,true,1);
		}
		if (UnityEngine.Input.GetKeyUp(KeyCode.Space)) {
			Shoot(ShootType.Normal,null,false,1);
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.LeftShift)||UnityEngine.Input.GetKeyDown(KeyCode.W)) {
			SelfOverLoad();
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.R)) {
			Roll(UnityEngine.Random.Range(0,2)==0,1);
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.Q)) {
			Shoot(ShootType.Left,null,true,1);
		}
		if (UnityEngine.Input.GetKeyUp(KeyCode.Q)) {
			Shoot(ShootType.Left,null,false,1);
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.E)) {
			Shoot(ShootType.Right,null,true,1);
		}
		if (UnityEngine.Input.GetKeyUp(KeyCode.E)) {
			Shoot(ShootType.Right,null,false,1);
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.A)) {
			Burn(ShootType.Left);
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.D)) {
			Burn(ShootType.Right);
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.T)) {
			PlayFireworks("Fireworks");
		}
		// The mouse position maps from the screen centre, times 5. At 70% of the width, x = (0.7 -
		// 0.5) × 5 = 1.0; anything beyond 20% from the centre is clamped to ±1.
		if (UnityEngine.Input.GetMouseButton(1)&&m_touchCount>0) {
			controlStatus.x=true;
			controlStatus.y=true;
			var mousePos = UnityEngine.Input.mousePosition;
			hitInputVector3.x=(mousePos.x / UnityEngine.Screen.width - 0.5f)*5f;
			hitInputVector3.y=(mousePos.y / UnityEngine.Screen.height - 0.5f)*5f;
			if (Mathf.Abs(hitInputVector3.x)>1) {
				hitInputVector3.x=Mathf.Sign(hitInputVector3.x);
			}
			if (Mathf.Abs(hitInputVector3.y)>1) {
				hitInputVector3.y=Mathf.Sign(hitInputVector3.y);
			}
		}
		// On touch-capable devices the dual-touch result replaces every axis set above, including
		// keyboard input.
		if (UnityEngine.Input.touchSupported) {
			var info=m_dualTouch.Parse(m_touchInputs,m_touchCount);
			hitInputVector3=info.bias;
			controlStatus=info.valid;
			if (info.slideOut) {
				SelfOverLoad();
			}
			if (info.rockCW&&PlayerPrefData.AvoidMode==1) {
				Roll(true,1);
			}
			if (info.rockCCW&&PlayerPrefData.AvoidMode==1) {
				Roll(false,1);
			}
		}
		// Gyro control replaces x and y. Roll is |gravity.x| divided by m_tiltAngle / 90. With a
		// 25-degree range, sensitivMax is about 0.278, so gravity.x = 0.139 gives 0.5 and anything
		// at or above 0.278 gives 1.
		if (PlayerPrefData.ControlMode<=1) {
			var sensitivMax = m_tiltAngle / 90f;
			var acce = UnityEngine.Input.gyro.gravity;
			var factor = Mathf.Abs(acce.x);
			// The cast truncates toward zero to two decimals, so 0.1389 becomes 0.13. This acts as
			// a small dead zone.
			factor = (int)(factor * 100f) / 100f;
			var value = factor > sensitivMax ? 1f : (factor / sensitivMax);
			hitInputVector3.x=(value*Mathf.Sign(acce.x));
			DetectTiltRoll(hitInputVector3.x,m_offsetY,m_offsetZ);
			// The pitch range is widened or narrowed by RotateAspect.
			sensitivMax /= RotateAspect;
			float offsetAngle = 0f;
			float baseAngle = GravityToAngle(m_offsetY,m_offsetZ);
			float currentAngle = GravityToAngle(acce.y,acce.z);
			// The signed pitch difference wraps across 0/360. With base 10 and current 350 the
			// result is 350 - 10 - 360 = -20. With base 350 and current 10 it is 10 + 10 = 20. In
			// any other case where current is lower, the result is the negative gap.
			if (currentAngle>baseAngle) {
				if (currentAngle>270f&&baseAngle<90f) {
					offsetAngle=currentAngle-baseAngle-360f;
				}
				else {
					offsetAngle=currentAngle-baseAngle;
				}
			}
			else if (currentAngle<90f&&baseAngle>270f) {
				offsetAngle=currentAngle+(360f-baseAngle);
			}
			else {
				offsetAngle=-Mathf.Abs(currentAngle-baseAngle);
			}
			// Example: offsetAngle 12.5 with a 25-degree range and RotateAspect 1 gives pitch
			// 0.138, truncated to 0.13. Divided by 0.277 that gives about 0.47.
			var pitch = offsetAngle / 90f;
			pitch = (int)(pitch * 100f) / 100f;
			hitInputVector3.y=(Mathf.Abs(pitch) > sensitivMax ? 1f : Mathf.Abs(pitch) / sensitivMax) * Mathf.Sign(pitch);
			hitInputVector3.z=0;
			controlStatus.x=true;
			controlStatus.y=true;
			controlStatus.z=false;
			// Tilting past the range moves the calibration so the current angle sits exactly at
			// the range edge. Pitch then stays saturated instead of growing.
			if (Mathf.Abs(offsetAngle)>m_tiltAngle/RotateAspect) {
				SetOffset(false,offsetAngle);
			}
		}
		// Input is applied only when no path component is steering.
		if (!m_followPath&&!m_autoPath) {
			Apply(-1f,hitInputVector3,controlStatus);
		}
		// Ended touches are removed only after Parse, so Parse sees each Ended phase once.
		RemoveEndedTouches();
		// While the countdown runs, player input takes over: an auto path is destroyed unless the
		// aircraft is flying backward. In backward mode the input is sent to the camera bias
		// instead.
		if (m_idleTimer>0) {
			m_idleTimer-=UnityEngine.Time.deltaTime;
			if (m_autoPath&&!m_backward) {
				Destroy(m_autoPath);
			}
			else if (m_backward) {
				CameraControl.Instance.SetBackwardBias(hitInputVector3,controlStatus);
			}
		}
		else if (!controlStatus.x&&!controlStatus.y&&!controlStatus.z) {
			if (PlayerPrefData.AutoDrive==0) {
				m_idleTimer=m_idleDelay;
				if (m_autoPath) {
					Destroy(m_autoPath);
				}
			}
			else if (!m_autoPath&&PlayerPrefData.ControlMode>1&&!GameInfo.Recoding&&GameInfo.subMode!=GameSubMode.AssaultMode) {
				m_autoPath=base.gameObject.AddComponent<FollowPath>();
				m_autoPath.Init(m_racePath.PathNodes,m_racePath.NextNode,m_racePath.ItemsOfPathNodes,false);
			}
		}
	}

	/// <summary>
	/// 根据倾斜采样判断是否快速左右摆动手机来横转
	/// </summary>
	private void DetectTiltRoll(float tilt, float offsetY, float offsetZ) {
		// Detects a quick left-right wiggle of the phone and turns it into a Roll. It runs only in
		// AvoidMode 1.
		if (PlayerPrefData.AvoidMode!=1) {
			return;
		}
		// The swing threshold scales with tilt range: 10 degrees gives 0.6, 25 gives 0.75 and 40
		// gives 0.9.
		float factor = Mathf.Lerp(0.6f, 0.9f, (this.m_tiltAngle - 10f) / 30f);
		int sampleCount;
		// At normal speed the window holds about half a second of frames (30 at 60 fps). Under
		// scaled time it runs only during the assault elude guide task, with a fixed 30 samples.
		if (UnityEngine.Time.timeScale==1f) {
			sampleCount=(int)(0.5f/UnityEngine.Time.smoothDeltaTime);
		}
		else {
			if (GameInfo.subMode!=GameSubMode.AssaultMode) {
				return;
			}
			if (GetComponent<BattleGuidance>().currentTaskIdIndex!=TaskID.GuideElude) {
				return;
			}
			sampleCount=30;
		}
		// The queue is trimmed to the window size before the new sample is added, so the oldest
		// samples drop out first.
		while (this.m_tiltSamples.Count > 0 && this.m_tiltSamples.Count > sampleCount) {
			this.m_tiltSamples.Dequeue();
		}
		this.m_tiltSamples.Enqueue(new Vector3(tilt, offsetY, offsetZ));
		// Nothing is analysed until the window is full.
		if (this.m_tiltSamples.Count < sampleCount) {
			return;
		}
		// If more than a second has passed since the last analysis, the old samples are stale. The
		// queue restarts from the current sample.
		if (UnityEngine.Time.time - this.m_lastSampleTime > 1f) {
			this.m_lastSampleTime = UnityEngine.Time.time;
			this.m_tiltSamples.Clear();
			this.m_tiltSamples.Enqueue(new Vector3(tilt, offsetY, offsetZ));
			return;
		}
		this.m_lastSampleTime = UnityEngine.Time.time;
		// The peak is the sample with the largest |tilt|. Before and after are the samples
		// farthest from the peak on each side. IndexOf returns the first sample equal to the peak.
		Vector3 peak = Vector3.zero;
		foreach (var sample in this.m_tiltSamples) {
			if (Mathf.Abs(sample.x) > Mathf.Abs(peak.x)) {
				peak = sample;
			}
		}
		Vector3 before = peak;
		Vector3 after = peak;
		int peakIndex = new List<Vector3>(this.m_tiltSamples).IndexOf(peak);
		var lists = this.m_tiltSamples.ToArray();
		for (int i = 0; i < lists.Length; i++) {
			if (i < peakIndex && Mathf.Abs(lists[i].x - peak.x) > Mathf.Abs(before.x - peak.x)) {
				before = lists[i];
			}
			if (i > peakIndex && Mathf.Abs(lists[i].x - peak.x) > Mathf.Abs(after.x - peak.x)) {
				after = lists[i];
			}
		}
		// A roll needs a swing larger than the threshold on both sides of the peak. With threshold
		// 0.75, samples going 0, 1, 0 swing by 1 on each side, so the aircraft rolls toward the
		// positive side. The pre-swing calibration is saved so SetOffset can restore it.
		if (Mathf.Abs(before.x - peak.x) > factor && Mathf.Abs(after.x - peak.x) > factor) {
			this.m_savedOffsetY = before.y;
			this.m_savedOffsetZ = before.z;
			Roll(peak.x > 0f, 1f);
			this.m_tiltSamples.Clear();
		}
	}

    /// <summary>
    /// 重置左右摇杆的发射技能
    /// </summary>
    public override void Reset() {
        // After the base reset, the current phone pose becomes the gyro neutral.
        base.Reset();
        SetOffset(true);
    }

    /// <summary>
    /// 设置陀螺仪的校准值
    /// </summary>
    /// <param name="set">为true时以当前重力方向作为校准值</param>
    public void SetOffset(bool set, float offsetAngleY = 0) {
		// There are three cases. set = true captures the current gravity. Saved values other than
		// the float.MaxValue marker are restored, and they are kept while Rolling so repeated
		// calls keep restoring them. Otherwise the neutral is placed m_tiltAngle / RotateAspect
		// behind the current angle, on the side of the offset.
		if (set) {
			var a = UnityEngine.Input.gyro.gravity;
			m_offsetY=a.y;
			m_offsetZ=a.z;
			return;
		}
		if (m_savedOffsetY!=float.MaxValue&&m_savedOffsetZ!=float.MaxValue) {
			m_offsetY=m_savedOffsetY;
			m_offsetZ=m_savedOffsetZ;
			if (Rolling) {
				return;
			}
			m_savedOffsetY=float.MaxValue;
			m_savedOffsetZ=float.MaxValue;
			return;
		}
		var gravity = UnityEngine.Input.gyro.gravity;
		float current = GravityToAngle(gravity.y,gravity.z);
		float d;
		// Example: current 100 degrees, range 25, positive offset gives a new neutral of 75
		// degrees. A negative offset gives 125 degrees.
		if (offsetAngleY > 0) {
			d = current - m_tiltAngle / RotateAspect;
		} else {
			d = current + m_tiltAngle / RotateAspect;
		}
		SetOffsetAngle(d);
	}

	/// <summary>
	/// Maps gravity (y, z) onto 0 to 360 degrees, one quadrant per sign combination and linear in
	/// y. For example, y = -0.5 and z = -0.8 gives 45.
	/// </summary>
	private float GravityToAngle(float a, float b) {
		var result = 0f;
		if (b<0&&a<=0) {
			result=90f*Mathf.Abs(a);
		}
		if (b>=0&&a<0) {
			result=180f-90f*Mathf.Abs(a);
		}
		if (b>0&&a>=0) {
			result=180f+90f*a;
		}
		if (b<=0&&a>0) {
			result=360f-90f*a;
		}
		return result;
	}

	/// <summary>
	/// The inverse of GravityToAngle, producing a y value with z at ±1. 45 degrees gives y = -0.5,
	/// z = -1, which maps back to 45. Exactly 360 matches no branch, so m_offsetY becomes 0 and
	/// m_offsetZ keeps its old value.
	/// </summary>
	private void SetOffsetAngle(float a) {
		float num = 0f;
		while (a < 0)
		{
			a += 360;
		}
		while (a > 360)
		{
			a -= 360;
		}
		if (a >= 0 && a < 90)
		{
			num = -(a / 90);
			m_offsetZ = -1f;
		}
		else if (a >= 90 && a < 180)
		{
			num = a / 90f - 2f;
			m_offsetZ = 1f;
		}
		else if (a >= 180 && a < 270)
		{
			num = (a - 180) / 90;
			m_offsetZ = 1f;
		}
		else if (a >= 270 && a < 360)
		{
			num = 1f - ((a - 270) / 90);
			m_offsetZ = -1f;
		}
		m_offsetY = num;
	}

	/// <summary>
	/// Compacts the buffer in place and keeps the order. A(moved), B(ended), C becomes A, C with a
	/// count of 2. Slots past the count are left as they are but never read.
	/// </summary>
	private void RemoveEndedTouches() {
		int count = 0;
		for (int i = 0; i < this.m_touchCount; i++) {
			if (this.m_touchInputs[i].phase == TouchPhase.Ended) {
				continue;
			}
			if (i != count)
			{
				this.m_touchInputs[count] = this.m_touchInputs[i];
			}
			count++;
		}
		this.m_touchCount = count;
	}

	/// <summary>
	/// Every pointer event restarts the idle countdown. A finger already in the buffer is updated
	/// by its pointerId; a new finger is appended. Once all ten slots are full, new fingers are
	/// logged and dropped.
	/// </summary>
	public void InputFromEventSystem(PointerEventData eventData, TouchPhase phase) {
		m_idleTimer = !m_followPath && !m_backward ? m_idleDelay : float.MaxValue;
		for (int i = 0; i < this.m_touchCount; i++) {
			if (this.m_touchInputs[i].fingerId == eventData.pointerId) {
				this.m_touchInputs[i].phase = phase;
				this.m_touchInputs[i].position = eventData.position;
				return;
			}
		}
		if (this.m_touchCount < this.m_touchInputs.Length) {
			this.m_touchInputs[this.m_touchCount].phase = phase;
			this.m_touchInputs[this.m_touchCount].position = eventData.position;
			this.m_touchInputs[this.m_touchCount].fingerId = eventData.pointerId;
			this.m_touchCount++;
			return;
		}
		Debug.LogError("超过缓存个数");
	}

	/// <summary>
	/// The gun target is cleared without the base attack skill. Otherwise it is the nearest
	/// in-sight entity within far visible range.
	/// </summary>
	private void UpdateGunTarget() {
		if (!HaveSkill(GlobalVar.SkillBaseAttack)) {
			GunTarget=null;
			return;
		}
		float b;
		GunTarget=AimAt(GlobalVar.FarVisibleDistance,out b,false,1f);
	}

	/// <summary>
	/// 自动瞄准锁定目标
	/// </summary>
	public void AutoAim() {
		// The current target is kept while its lock window is open and it is still attackable and
		// visible. Being in sight renews the lock time and ends the search. If it is out of sight
		// inside the window, the target is kept but a new search runs.
		if (Target != null && UnityEngine.Time.time - m_aimLockTime < AimLockTime && Target.IsAttackableBy(this, false, false) && Target.IsVisibleToCamera()) {
			if (InFrontSight(Target, 1)) {
				m_aimLockTime = UnityEngine.Time.time;
				return;
			}
		}
		else if (Target != null) {
			Target = null;
			m_aimLockTime = 0;
			m_leftSkillSlot.SetAimLocked(false);
			m_rightSkillSlot.SetAimLocked(false);
		}
		// The search range is the longest attack range among active slots that use a tracking
		// sight. Zero means no search at all.
		float aimRange = 0;
		if (m_leftSkillSlot.On && m_leftSkillSlot.sightBead == SightBead.Track && m_leftSkillSlot.AttackRange > aimRange) {
			aimRange = m_leftSkillSlot.AttackRange;
		}
		if (m_rightSkillSlot.On && m_rightSkillSlot.sightBead == SightBead.Track && m_rightSkillSlot.AttackRange > aimRange) {
			aimRange = m_rightSkillSlot.AttackRange;
		}
		if (aimRange == 0) {
			return;
		}
		float targetDistance;
		Entity unit = AimAt(aimRange, out targetDistance, false, 1f);
		if (unit == null || unit is WingPlane) {
			return;
		}
		m_aimLockTime = UnityEngine.Time.time;
		if (m_leftSkillSlot.On) {
			// A slot shows the lock only if it is not the base attack and its range covers the
			// target. With a left range of 300, a right range of 500 and the target at 400, only
			// the right slot locks.
			bool leftLocked = m_leftSkillSlot.Id != GlobalVar.SkillBaseAttack && m_leftSkillSlot.AttackRange >= targetDistance;
			m_leftSkillSlot.SetAimLocked(leftLocked);
		}
		if (m_rightSkillSlot.On) {
			bool rightLocked = m_rightSkillSlot.Id != GlobalVar.SkillBaseAttack && m_rightSkillSlot.AttackRange >= targetDistance;
			m_rightSkillSlot.SetAimLocked(rightLocked);
		}
		Target = unit;
		if (IsSelfPlayer()) {
			PlaySound(GlobalVar.AudioId.AimLocked, false);
		}
	}

	/// <summary>
	/// The aim circle radius in pixels is Screen.height × AimRange / 2 / fieldOfView, times the
	/// scale. With a height of 1080, AimRange 10 and fov 60, that is 90 pixels, measured from the
	/// screen centre shifted by FrontSightBias.
	/// </summary>
	public bool InFrontSight(Entity entity, float aimRadiusScale) {
		var a = Screen.height * AimRange / 2 / Camera.main.fieldOfView*aimRadiusScale;
		Vector2 b = Camera.main.WorldToScreenPoint(entity.transform.position);
		var c = CameraControl.Instance.FrontSightBias;
		var d = b-new Vector2(Screen.width/2,Screen.height/2)-c;
		if (d.sqrMagnitude>a*a) {
			return false;
		}
		return true;
	}

	//选择瞄准目标
	public Entity AimAt(float attackDistance, out float targetDistance, bool containsWing = false, float aimRadiusScale = 1) {
		// Returns nothing while the camera faces backward, unless backward aim is on. For the
		// player, distance is measured from a point 15 units ahead of the camera, plus the
		// camera-to-aircraft gap.
		targetDistance=0;
		var detailDistance = attackDistance;
		if (CameraControl.Instance.Backward&&!m_backwardAim) {
			return null;
		}
		Transform shootPos;
		float num;
		if (GetPlayerType() == PlaneType.self) {
			shootPos=UnityEngine.Camera.main.transform;
			num=15f+(shootPos.position-transform.position).magnitude;
		}
		else {
			shootPos = transform;
			num=15f;
		}
		Entity target2 = null;
		foreach (var cor in Entity.AllEntities) {
			// Entities that fail a check are dropped from the multi-target map on every scan, not
			// just once.
			if (!cor.enabled||!cor.IsAttackableBy(this,false,false)||!cor.IsVisibleToCamera()) {
				RemoveTarget(cor);
				continue;
			}
			if (!GameInfo.StrafeMode&&cor is FXBase&&!(cor is FXTrap)) {
				RemoveTarget(cor);
				continue;
			}
			var distance2=(cor.transform.position - (shootPos.position + shootPos.forward * num)).magnitude;
			// In strafe PVE, every valid entity is registered as Found before the sight check, so
			// it can be tracked before it is aimed at.
			if (GameInfo.StrafeMode&&GameInfo.gameType==GameType.PVE&&!m_multiTargets.ContainsKey(cor)) {
				var targetData = new TargetData();
				targetData.target=cor;
				targetData.state=NPCTargetState.Found;
				m_multiTargets.Add(cor,targetData);
			}
			if (!InFrontSight(cor,aimRadiusScale)) {
				continue;
			}
			if (!containsWing&&cor is WingPlane) {
				continue;
			}
			// Outside strafe mode the limit shrinks to each accepted distance, so the result is
			// the closest in-sight entity. In strafe mode there is no distance filter: the last
			// in-sight entity is returned and every Found one becomes Locked.
			if (!GameInfo.StrafeMode) {
				if (distance2>detailDistance) {
					continue;
				}
				detailDistance=distance2;
				targetDistance=detailDistance;
			}
			target2=cor;
			if (GameInfo.gameType==GameType.PVE&&GameInfo.StrafeMode) {
				var td = m_multiTargets[target2];
				if (td.state==NPCTargetState.Found) {
					td.state=NPCTargetState.Locked;
					td.lockTime=UnityEngine.Time.time;
					td.DestroyMarkIcon();
					PlaySound(GlobalVar.AudioId.AimLocked,false);
				}
			}
		}
		return target2;
	}

	//测试使用的技能
	public void SkillTest() {
		// Debug skill keys. X switches between casting from other aircraft and casting from this
		// one.
		if (UnityEngine.Input.GetKeyDown(KeyCode.X)) {
			m_testOthers=!m_testOthers;
			UnityEngine.Debug.Log(m_testOthers?"测试是最终敌人":"不是最终敌人");
		}
		if (m_testOthers) {
			var array = Singleton<BattleRoom>.Instance.m_aircrafts;
			Aircraft front = null;
			Aircraft back = null;
			Aircraft near = null;
			float frontDistance = float.PositiveInfinity;
			float backDistance = float.PositiveInfinity;
			float nearDistance = float.PositiveInfinity;
			for (int num = 0; num<array.Count; num++) {
				if (array[num].IsDead()||array[num]==this) {
					continue;
				}
				// Front is the living aircraft whose race Distance is nearest to 150 ahead of
				// ours, back is nearest to 150 behind, and near is nearest to 30 behind.
				var distance = Mathf.Abs(array[num].Distance - 150f - Distance);
				if (distance<frontDistance) {
					frontDistance=distance;
					front=array[num];
				}
				distance = Mathf.Abs(array[num].Distance + 150f - Distance);
				if (distance<backDistance) {
					backDistance=distance;
					back=array[num];
				}
				distance = Mathf.Abs(array[num].Distance + 30f - Distance);
				if (distance<nearDistance) {
					nearDistance=distance;
					near=array[num];
				}
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha1)) {
				back.OnSkill(GlobalVar.SkillMissile,this,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha2)) {
				near.OnSkill(GlobalVar.SkillThunder,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha3)) {
				back.OnSkill(GlobalVar.SkillFire,this,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha4)) {
				front.OnSkill(GlobalVar.SkillFreeze,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha5)) {
				front.OnSkill(GlobalVar.SkillTwoShoots,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha6)) {
				back.OnSkill(GlobalVar.SkillSkyEye,this,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha7)) {
				back.OnSkill(GlobalVar.SkillBomb,this,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha8)) {
				front.OnSkill(GlobalVar.SkillSpeedUp,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha9)) {
				front.OnSkill(GlobalVar.SkillJamming,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha0)) {
				near.OnSkill(GlobalVar.SkillStealth,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Minus)) {
				back.OnSkill(GlobalVar.SkillBaseAttack,this,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Equals)) {
				near.OnSkill(GlobalVar.SkillAccelerate,null,null);
			}
		}
		else {
			float targetDistance;
			// In self mode, targeted skills aim at whatever AimAt finds within 500 units.
			Entity target = AimAt(500f,out targetDistance,false,1f);
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha1)) {
				OnSkill(GlobalVar.SkillMissile,target,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha2)) {
				OnSkill(GlobalVar.SkillThunder,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha3)) {
				OnSkill(GlobalVar.SkillFire,target,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha4)) {
				OnSkill(GlobalVar.SkillFreeze,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha5)) {
				OnSkill(GlobalVar.SkillTwoShoots,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha6)) {
				OnSkill(GlobalVar.SkillSkyEye,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha7)) {
				OnSkill(GlobalVar.SkillBomb,target,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha8)) {
				OnSkill(GlobalVar.SkillSpeedUp,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha9)) {
				OnSkill(GlobalVar.SkillJamming,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha0)) {
				OnSkill(GlobalVar.SkillStealth,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Minus)) {
				OnSkill(GlobalVar.SkillBaseAttack,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Equals)) {
				OnSkill(GlobalVar.SkillAccelerate,null,null);
			}
			if (UnityEngine.Input.GetKeyDown(KeyCode.Backspace)) {
				OnSkill(GlobalVar.SkillClayEffect,null,null);
			}
		}
		// F5 is suicide, F4 toggles a full pause through timeScale 0 or 1, F2 shakes the camera,
		// and F3 powers up weapons and fills energy.
		if (UnityEngine.Input.GetKeyDown(KeyCode.F5)) {
			KillBy(null,null,DeathType.Suicide);
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.F4)) {
			m_paused = !m_paused;
			if (m_paused) {
				UnityEngine.Time.timeScale=0;
			}
			else {
				UnityEngine.Time.timeScale=1;
			}
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.F2)) {
			CameraControl.Instance.Shake(0.02f);
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.F3)) {
			PowerUp(GlobalVar.SkillBaseAttack);
			PowerUp(GlobalVar.SkillMissile);
			Energy=MaxEnergy;
		}
	}

	public void SelfOverLoad() {
		// Overload is refused in strafe mode and when the CanOverLoad flag is off.
		if (m_canOverLoad&&!GameInfo.StrafeMode) {
			OverLoad();
		}
	}

    /// <summary>
    /// 设置倒飞瞄准状态
    /// </summary>
    /// <param name="isbackward"></param>
    /// <returns></returns>
    public bool SetBackwardAim(bool isbackward) {
        // Entering backward flight makes sure an auto path exists and holds the idle timer at
        // MaxValue so InputProc won't destroy it. Backward aiming needs the energy recharge self
        // skill. The method returns true in both branches.
        if (isbackward) {
            if (!m_autoPath) {
                m_autoPath = gameObject.AddComponent<FollowPath>();
                m_autoPath.Init(this.m_racePath.PathNodes, m_racePath.NextNode, m_racePath.ItemsOfPathNodes, false);
            }
            m_idleTimer = float.MaxValue;
            if (m_selfSkill != null && m_selfSkill.ID == GlobalVar.SkillEnergyRecharge) {
                m_backwardAim = true;
            }
            m_backward = true;
            return true;
        }
        // Leaving restarts the idle countdown, and the next InputProc with the countdown running
        // destroys the auto path.
        m_backwardAim = false;
        m_backward = false;
        m_idleTimer = m_idleDelay;
        return true;
    }

    /// <summary>
    /// 手机端的横转
    /// </summary>
    /// <param name="isright"></param>
    public void RollTouch(bool isright) {
        // A double tap: a second call within 300 ServerTime units of the previous call rolls. The
        // timestamp is updated on every call, so a quick third tap also rolls.
        if (Singleton<PlayerManager>.Instance.ServerTime - m_lastRollTouchTime <= 300) {
            Roll(isright, 1);
        }
        m_lastRollTouchTime = Singleton<PlayerManager>.Instance.ServerTime;
    }

    private void OnAfterSync()
    {
    }

    public void SyncPositon() {
        // Movement is sent only in PVP while flying, at most once per MoveSyncInterval.
        if (GameInfo.gameType != GameType.PVP) return;
        if (State == BattleState.Fly) {
            if (Time.time - m_lastSyncTime > GlobalVar.MoveSyncInterval) {
                m_lastSyncTime = Time.time;
                RequireMove(transform.position, transform.rotation, Velocity, Distance);
            }
        }
    }

    private void RefreshTarget(Entity a) {
        // An entry stays while its lock window is open and it is attackable and visible. The
        // window is renewed only while the target is in sight, and any failed check removes the
        // entry.
        if (a != null && Time.time - m_multiTargets[a].lockTime < AimLockTime && a.IsAttackableBy(this, false, false) && a.IsVisibleToCamera()) {
            if (InFrontSight(a, 1)) {
                m_multiTargets[a].lockTime = Time.time;
            }
            return;
        }
        if (a != null) {
            RemoveTarget(a);
        }
    }

    /// <summary>
    /// 向所有锁定的目标发射技能
    /// </summary>
    public void StrafeNpc() {
        // Locked entries are gathered first and fired afterward. Each is marked Fired so it isn't
        // fired again until ResetFiredTargets returns it to Found.
        var npcsTargets = new List<KeyValuePair<Entity, TargetData>>();
        using (var npcsTargetsEnumerator = m_multiTargets.GetEnumerator()) {
            while (npcsTargetsEnumerator.MoveNext()) {
                var enumerator = npcsTargetsEnumerator.Current;
                if (enumerator.Value.state == NPCTargetState.Locked) {
                    npcsTargets.Add(enumerator);
                }
            }
        }
        foreach (var enumerator in npcsTargets) {
            OnSkill(GlobalVar.SkillMissile, enumerator.Key, null);
            enumerator.Value.state = NPCTargetState.Fired;
        }
    }

	void ResetFiredTargets()
	{
		foreach(KeyValuePair<Entity, TargetData> keyValuePair in m_multiTargets)
		{
			TargetData value = keyValuePair.Value;
			// A Fired target whose effect has ended or become invalid goes back to Found, so AimAt
			// can lock it again.
			if (keyValuePair.Key != null && keyValuePair.Key.enabled && value.state == NPCTargetState.Fired)
			{
				if (value.fxBase == null || !value.fxBase.IsValid())
				{
					value.state = NPCTargetState.Found;
				}
			}
		}
	}

	/// <summary>
	/// The base attack CD is read as milliseconds: 200 means 0.2 s between shots. The do-while
	/// always fires at least once and keeps firing while flying.
	/// </summary>
	public IEnumerator StrafeNpcOfGun(Entity target = null) {
		var c_shootCD = ConfigManager.GetSkillConfig(GlobalVar.SkillBaseAttack);
		do {
			OnSkill(GlobalVar.SkillBaseAttack, target, null);
			yield return new WaitForSeconds(c_shootCD.CD/1000f);
		} while (State == BattleState.Fly);
	}

	void UpdateGunFire()
	{
		if (State != BattleState.Fly)
		{
			return;
		}
		bool flag = false;
		// The gun starts only when the target is within 2.5 degrees of the nose and no gun
		// coroutine is running. The coroutine keeps the target it was started with.
		if (Target != null)
		{
			Vector3 a = Target.transform.position - base.transform.position;
			float num = Vector3.Angle(a, base.transform.forward);
			if (num < 2.5f)
			{
				flag = true;
				if (m_gunCoroutine == null)
				{
					m_gunCoroutine = StartCoroutine(StrafeNpcOfGun(Target));
				}
			}
		}
		// Losing the target or the angle stops and clears the coroutine, so a new one can start
		// later.
		if (!flag && m_gunCoroutine != null)
		{
			StopCoroutine(m_gunCoroutine);
			m_gunCoroutine = null;
		}
	}

	void FireLockedTargets()
	{
		if (State != BattleState.Fly)
		{
			return;
		}
		// A single Locked entry is enough to call StrafeNpc, which fires at every Locked entry.
		// The break keeps it to once per frame.
		foreach (KeyValuePair<Entity, TargetData> keyValuePair in m_multiTargets)
		{
			if (keyValuePair.Key == null)
			{
				continue;
			}
			if (keyValuePair.Value.state == NPCTargetState.Locked)
			{
				StrafeNpc();
				break;
			}
		}
	}

	/// <summary>
	/// Boss mode gives twin shots and missiles with unlimited counts, on cooldowns of 3 and 5.
	/// </summary>
	public void AddBossModeSkill() {
		PowerUp(GlobalVar.SkillTwoShoots);
		PowerUp(GlobalVar.SkillMissile);
		m_leftSkillSlot.Count = int.MaxValue;
		m_rightSkillSlot.Count = int.MaxValue;
		m_leftSkillSlot.CD = 3f;
		m_rightSkillSlot.CD = 5f;
	}

	private void RemoveTarget(Entity a) {
		TargetData data;
		// Does nothing when the entity is not tracked.
		if (m_multiTargets.TryGetValue(a, out data)) {
			data.DestroyMarkIcon();
			data.DestroyLockIcon();
			m_multiTargets.Remove(a);
		}
	}

	void CleanupTargets()
	{
		List<Entity> list = null;
		// Destroyed or disabled entities are collected first and removed after the loop, because a
		// Dictionary cannot change during enumeration. The list is created only when something
		// needs removing.
		foreach (KeyValuePair<Entity, TargetData> keyValuePair in m_multiTargets)
		{
			if (keyValuePair.Key != null && keyValuePair.Key.enabled)
			{
				continue;
			}
			if (list == null)
			{
				list = new List<Entity>();
			}
			keyValuePair.Value.DestroyMarkIcon();
			keyValuePair.Value.DestroyLockIcon();
			list.Add(keyValuePair.Key);
		}
		if (list != null)
		{
			foreach (Entity key in list)
			{
				m_multiTargets.Remove(key);
			}
		}
	}

    protected override void OnDestroy() {
        base.OnDestroy();
        // The reference to the cached pointer material is dropped.
        m_pointerMaterial=null;
    }
}
