/*
 * Runs a skill effect spawned by a unit. Init reads the skill config, scales it by level, gathers
 * buffs and creates three 3D audio sources, and starts tracking when the skill is escapable. Each
 * Update advances a four-phase state machine (starting, playing, ending, done) whose phase lengths
 * come from the config, calling virtual hooks that subclasses override with absolute and relative
 * progress. Cancellation, hits, remote requests and PVP disappear packets all lead into the ending
 * phase, and DestroyFx marks it done so the owner's sfxManager takes it away. While tracking, time
 * to impact is estimated every frame to drive alarms, escape windows and onTracked events on the
 * target aircraft or a wing plane's owner.
 */
using DG.Tweening;
using Protocols;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;

public class FXBase : Entity
{
    /// <summary>
    /// Phases run in declaration order; Update only moves forward, and ForceDisapear jumps straight
    /// to ending from starting or playing.
    /// </summary>
    protected enum State
    {
        starting,
        playing,
        ending,
        done,
    }

    /// <summary>
    /// Records a buff placed on a unit by this effect, so OnDestroy can remove it again by index.
    /// </summary>
    private struct BuffIndex
    {
        public Unit entity;
        public int index;
    }

    protected bool m_escapable;
    protected bool m_breakable;
    protected bool m_destroyOnAttack;
    /// <summary>
    /// Read once in Init: when true the effect is parented to its owner's transform so it follows
    /// the owner.
    /// </summary>
    protected bool m_isChildOfEntity;
    /// <summary>
    /// In PVP, decides whose side applies hits: when set, only an effect whose owner is not a net
    /// player applies them in Apply, and ApplyNet plays hit audio for remote results.
    /// </summary>
    protected bool m_calcBySponsor;

    public Unit owner;
    public string skillId;
    public SkillConfig skillConfig;
    public List<BuffConfig> buffConfigs;
    private List<BuffIndex> bufferIndices;
    public Entity target;
    public int skillIndex;
    public int level;

    private float hp;
    /// <summary>
    /// Set by Apply when a zero-damage skill reached an enemy aircraft that has a shield or
    /// AntiMagic; CancelByShield only cancels while this is true.
    /// </summary>
    protected bool m_targetShieldActive;

    /// <summary>
    /// Time.time before which ToggleTrackAlarm will not beep again; set to infinity once the
    /// looping alarm has started.
    /// </summary>
    private float retargetAttemptTime;

    private int trackSoundId;

    private float startTime;
    
    private float beginAnimEndTime;
    private float normalAnimEndTime;
    private float endAnimEndTime;

    private float beginAnimProgress;
    private float normalAnimProgress;
    private float endAnimProgress;

    /// <summary>
    /// Frame in which Init ran; OnDestroy skips CleanUp when the effect is destroyed in that same
    /// frame.
    /// </summary>
    private int frameNum;

    protected State m_state = State.starting;

    protected float m_speed;

    private bool isEscaped;

    private bool m_startedTracking;

    /// <summary>
    /// Point from which time to impact is measured; the effect's own transform unless a subclass
    /// passes another through SetTrackBody.
    /// </summary>
    private Transform placeHolderTransform;
    private GameObject indirectLightEffectedObject;

    private AudioSource skillFXAudioSource;
    private AudioSource startAudioSource;
    private AudioSource endAudioSource;

    private bool m_cleanUpOnDestory = false;
    protected bool CleanUpOnDestory
    {
        get { return m_cleanUpOnDestory; }
    }
    /// <summary>
    /// Shared across all instances: maps each original material to its red-tinted copy, so
    /// ReplaceMaterial copies each source material only once.
    /// </summary>
    private static Dictionary<Material, Material> resourcesMaterials = new Dictionary<Material, Material>();

    public bool Breakable
    {
        get { return m_breakable; }
    }

    public bool DestroyOnAttack { get { return m_destroyOnAttack; } }

    public void Init(Unit owner, string skillID, SkillConfig skillConfig, int skillLevel, int skillIndex, List<Entity> targets)
    {
        this.InitEntity(skillConfig.Name);
        this.skillId = skillID;
        this.owner = owner;
        this.skillIndex = skillIndex;
        this.skillConfig = skillConfig;
        this.buffConfigs = new List<BuffConfig>();
        this.bufferIndices = new List<BuffIndex>();
        this.target = GetTarget(targets);
        this.level = skillLevel;

        // Config flags are 0/1 integers; only exactly 1 counts as true.
        this.hp = this.skillConfig.MaxHP;
        this.m_breakable = (this.skillConfig.Breakable == 1) ? true : false;
        this.m_destroyOnAttack = (this.skillConfig.DestroyOnAttack == 1) ? true : false;
        this.m_escapable = (this.skillConfig.Escapable == 1) ? true : false;

        if (this.m_isChildOfEntity)
            this.transform.parent = this.owner.transform;

        // Level scaling is linear, e.g. Damage 100, DamageDelta 10, level 3 gives 130. Duration is
        // scaled only when positive, so a zero Duration stays zero.
        this.skillConfig.Damage += this.skillConfig.DamageDelta * level;
        this.skillConfig.DamageRadius += this.skillConfig.DamageRadiusDelta * level;
        if (this.skillConfig.Duration > 0)
            this.skillConfig.Duration += this.skillConfig.DurationDelta * level;

        // Buff IDs are the skill ID followed by 1 to 10, e.g. "X1", "X2"; the loop stops at the
        // first ID with no element, so buffs must be numbered without gaps and at most ten are
        // read.
        for (int i = 1; i <= 10; ++i)
        {
            string buffID = string.Format("{0}{1}", this.skillConfig.ID, i);
            if (NFCoreEx.NFCElementManager.Instance.GetElement(buffID) == null)
                break;
            this.buffConfigs.Add(ConfigManager.GetBuffConfig(buffID));
        }

        this.startTime = Time.time;
        // Config times are in milliseconds, e.g. BeginTime 500 gives a 0.5 s begin phase.
        this.beginAnimEndTime = this.skillConfig.BeginTime / 1000f;
        this.normalAnimEndTime = this.skillConfig.Duration / 1000f;
        this.endAnimEndTime = this.skillConfig.EndTime / 1000f;

        string skillType = this.skillId.Substring(ConfigHelper.BaseSkillNamePrefix.Length);

        this.m_state = State.starting;
        this.frameNum = Time.frameCount;

        // One fully 3D source per phase, so the end sound can play without cutting off the start
        // sound. The looping middle sound is stopped explicitly when ending begins.
        startAudioSource = this.gameObject.AddComponent<AudioSource>();
        startAudioSource.minDistance = 15;
        startAudioSource.maxDistance = 500;
        startAudioSource.spatialBlend = 1f;

        skillFXAudioSource = this.gameObject.AddComponent<AudioSource>();
        skillFXAudioSource.minDistance = 15;
        skillFXAudioSource.maxDistance = 500;
        skillFXAudioSource.spatialBlend = 1f;

        endAudioSource = this.gameObject.AddComponent<AudioSource>();
        endAudioSource.minDistance = 15;
        endAudioSource.maxDistance = 500;
        endAudioSource.spatialBlend = 1f;

        PlayFXSound(this.m_state, false);

        // Tracking, and with it alarms and escape checks, only ever starts here, so non-escapable
        // effects never raise track events.
        if(m_escapable)
        {
            m_startedTracking = true;
            placeHolderTransform = this.transform;
        }

        m_speed = skillConfig.MoveSpeed;

        // Of the renderers using this shader, the first one's material instance is registered with
        // the shadow and indirect-light managers through its GameObject; later matches are pointed
        // at that same instance, so all of them share one material.
        MeshRenderer[] renderers = this.GetComponentsInChildren<MeshRenderer>();
        Material rendererSharedMaterial = null;
        foreach(MeshRenderer renderer in renderers)
        {
            if(renderer.sharedMaterial.shader == Shader.Find("Mobile/CleanFX/Fallback/VertexColor (Force 0)"))
            {
                if(!rendererSharedMaterial)
                {
                    rendererSharedMaterial = renderer.material;
                    indirectLightEffectedObject = renderer.gameObject;
                    ShadowManager.AddReceiver(indirectLightEffectedObject);
                    IndirectLightManager.AddReceiver(indirectLightEffectedObject);
                }
                else
                {
                    renderer.material = rendererSharedMaterial;
                }
            }
        }
    }

    protected float ElapsedTime
    {
        get { return Time.time - startTime; }
    }

    protected float BeginTime
    {
        get { return beginAnimEndTime; }
    }

    protected float Duration
    {
        get { return normalAnimEndTime; }
    }

    protected float EndTime
    {
        get { return endAnimEndTime; }
    }

    /// <summary>
    /// Maps a phase to its configured sound. An empty path plays nothing, and done never plays.
    /// </summary>
    private void PlayFXSound(State state, bool loop = false)
    {
        string soundFile = string.Empty;
        switch (state)
        {
            case State.starting:
                soundFile = skillConfig.StartAudio;
                break;
            case State.playing:
                soundFile = skillConfig.MiddleAudio;
                break;
            case State.done:
                return;
            case State.ending:
                skillFXAudioSource.Stop();
                soundFile = skillConfig.EndAudio;
                break;
        }

        if (!string.IsNullOrEmpty(soundFile))
        {
            StartCoroutine(PlayFXSound(state, soundFile, loop));
        }
    }

    /// <summary>
    /// Loads asynchronously, so the clip may start after the phase has already moved on. It gives
    /// up if the asset is not an AudioClip or the chosen source is disabled.
    /// </summary>
    private IEnumerator PlayFXSound(State fxState, string soundPath, bool loop)
    {
        AssetRequest soundRequest = AssetManager.LoadAsync(soundPath);
        yield return soundRequest;

        AudioClip assetClip = soundRequest.asset as AudioClip;
        if (!assetClip)
            yield break;

        AudioSource localAudioSource = startAudioSource;
        switch (fxState)
        {
            case State.starting:
                localAudioSource = startAudioSource;
                break;
            case State.playing:
                localAudioSource = skillFXAudioSource;
                break;
            case State.ending:
                localAudioSource = endAudioSource;
                break;
        }

        if (!localAudioSource.enabled)
            yield break;

        localAudioSource.clip = assetClip;
        localAudioSource.loop = loop;
        // A little Doppler only for the looping middle sound; one-shot sounds get none.
        localAudioSource.dopplerLevel = loop ? 0.1f : 0f;
        localAudioSource.Play();
    }

    protected override void Update()
    {
        base.Update();

        // Every phase reports absolute progress (0 to 1) and relative progress: this frame's step
        // divided by what was left. For example, with a 0.5 s phase and 0.05 s steps, the first
        // frame gets 0.1/1 = 0.1 and the next 0.1/0.9 ≈ 0.11.
        switch (m_state)
        {
        case State.starting:
            {
                float lastProgress = this.beginAnimProgress;
                if (lastProgress == 0 && this.beginAnimEndTime > 0)
                    OnBeginAnimUpdateStart();

                // A zero BeginTime gives a step of 1, so the begin phase finishes on its first
                // frame.
                float t = this.beginAnimEndTime > 0 ? Time.smoothDeltaTime / this.beginAnimEndTime : 1f;
                this.beginAnimProgress += t;
                BeginAnimUpdate(this.beginAnimProgress, t / (1 - lastProgress));

                // The state is re-checked because the BeginAnimUpdate override may already have
                // moved the effect on, e.g. by cancelling.
                if (this.beginAnimProgress >= 1 && m_state == State.starting)
                {
                    m_state = State.playing;
                    PlayFXSound(m_state, true);
                }
            }
            break;

        case State.playing:
            {
                float lastProgress = this.normalAnimProgress;
                if (lastProgress == 0 && this.normalAnimEndTime > 0)
                    OnNormalAnimUpdateStart();

                // A zero Duration gives a step of 0, so the playing phase never ends by itself and
                // lasts until something calls Cancle, ForceDisapear or DestroyFx.
                float t = this.normalAnimEndTime > 0 ? Time.smoothDeltaTime / this.normalAnimEndTime : 0f;
                this.normalAnimProgress += t;
                NormalUpdate(this.normalAnimProgress, t / (1 - lastProgress));

                // Running out of duration takes the same path as a cancel, including its
                // net-player filter and disappear packet.
                if (this.normalAnimProgress >= 1 && m_state == State.playing)
                    Cancle();
            }
            break;

        case State.ending:
            {
                float lastProgress = this.endAnimProgress;
                if (lastProgress == 0 && this.endAnimEndTime > 0)
                    OnEndAnimUpdateStart();

                float t1 = this.endAnimEndTime > 0 ? Time.smoothDeltaTime / this.endAnimEndTime : 1f;
                this.endAnimProgress += t1;
                // Progress can start at 1 (see ForceDisapear), so relative progress is forced to 1
                // there instead of dividing by zero, and the effect is destroyed on that frame.
                EndAnimUpdate(this.endAnimProgress, lastProgress < 1 ? t1 / (1 - lastProgress) : 1f);

                if (this.endAnimProgress >= 1)
                    DestroyFx(true);
            }
            break;

        case State.done:
            // Keeps handing the effect to the owner's sfxManager, keyed by skillIndex, on every
            // Update while in done.
            owner.sfxManager.DestroyObject(skillIndex);
            break;
        }

        // Runs after the state machine, so a target lost during this frame's hooks is reported as
        // a miss right away.
        ToggleTrackAlarm();
    }

    /// <summary>
    /// Setting progress to 1 makes the next Update end the begin phase and switch to playing; if
    /// the effect then disappears, the end animation plays in full.
    /// </summary>
    protected void BegainAnimBreak()
    {
        if (m_state == State.starting)
        {
            beginAnimProgress = 1.0f;
        }
    }

    protected virtual void OnBeginAnimUpdateStart()
    {
    }

    protected virtual void BeginAnimUpdate(float progress, float relativeProgress)
    {
    }

    protected virtual void OnNormalAnimUpdateStart()
    {
    }

    protected virtual void NormalUpdate(float progress, float relativeProgress)
    {
    }

    protected virtual void OnEndAnimUpdateStart()
    {
    }

    protected virtual void EndAnimUpdate(float progress, float relativeProgress)
    {
    }

    protected virtual void CleanUp()
    {
    }
    
    /// <summary>
    /// Goes straight to ForceDisapear, bypassing Cancle's net-player filter and without sending a
    /// disappear packet.
    /// </summary>
    public void DisapearRemote()
    {
        ForceDisapear();
    }

    public void DisapearOnFinish()
    {
        ForceDisapear();
    }
    
    public void CancelByShield()
    {
        if (!this.m_targetShieldActive)
            return;
        Cancle();
    }

    /// <summary>
    /// Effects owned by a net player ignore local cancels, except FXRepair, FXElectricShock and
    /// FXScout. An effect already ending or done is left alone.
    /// </summary>
    protected void Cancle()
    {
        if (this.owner.IsNetPlayer() && !(this is FXRepair) && !(this is FXElectricShock) && !(this is FXScout))
            return;

        if (this.m_state == State.ending || this.m_state == State.done)
            return;
        ForceDisapear();

        // These skills disappear locally but send no disappear packet.
        if (skillId == SkillNameType.EMP)
            return;
        if (skillId == SkillNameType.Track)
            return;
        if (skillId == SkillNameType.AntiMagic)
            return;
        if (skillId == SkillNameType.ShadowSword)
            return;
        if (skillId == SkillNameType.Thunderstorm)
            return;

        SendDisappearPacket(-1, -1, string.Empty);
    }

    /// <summary>
    /// Starts the end phase at most once. The end animation resumes from the mirror of the begin
    /// progress: cancelled at begin progress 0.3 it starts at 0.7 and plays the last 30% of
    /// EndTime. Cancelled before the begin phase advanced, it starts at 1 and finishes at once;
    /// after a finished begin phase it plays in full.
    /// </summary>
    private void ForceDisapear()
    {
        if (this.gameObject == null)
            return;

        if (this.m_state == State.ending || this.m_state == State.done)
        {
            return;
        }

        m_state = State.ending;
        PlayFXSound(this.m_state, false);
        // An effect that stops while still tracking is reported to the target as a miss.
        ToggleTrackState(TrackState.Miss);

        this.endAnimProgress = 1 - this.beginAnimProgress;
        if (this.endAnimProgress < 0)
            this.endAnimProgress = 0;
    }

    /// <summary>
    /// Only sent in PVP by an Aircraft owner. Attacker id -1, index -1 and an empty skill id mean
    /// no attacker.
    /// </summary>
    public void SendDisappearPacket(long attackerId, int attackSkillIndex, string attackSkillId)
    {
        if (GameInfo.gameType == GameType.PVP)
        {
            Aircraft air = this.owner as Aircraft;
            if (air)
            {
                air.RequireItemDisappear(skillIndex, skillId, attackerId,
                    attackSkillIndex, attackSkillId);
            }
        }
    }

    /// <summary>
    /// Only marks the state; the owner's sfxManager is called from the next Update.
    /// </summary>
    public void DestroyFx(bool CleanUp = true)
    {
        this.m_state = State.done;
        this.m_cleanUpOnDestory = CleanUp;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (indirectLightEffectedObject)
        {
            ShadowManager.RemoveReceiver(indirectLightEffectedObject);
            IndirectLightManager.RemoveReceiver(indirectLightEffectedObject);
        }

        startAudioSource.Stop();

        // CleanUp is skipped when the effect dies in the frame Init ran.
        if (this.frameNum != Time.frameCount)
        {
            CleanUp();
        }

        // Does nothing unless tracking is still active; otherwise it ends tracking and notifies
        // the target with a Track state.
        ToggleTrackState(TrackState.Track);

        foreach (var bufferIndex in bufferIndices)
        {
            bufferIndex.entity.bufferManager.RemoveBufferByIndex(bufferIndex.index);
        }
    }

    /// <summary>
    /// Time to impact = distance divided by closing speed, which is the effect's speed minus the
    /// target's velocity along the line between them. For example, 100 units at speed 50 with the
    /// target fleeing directly away at 10 gives 100/40 = 2.5 s. Only AircraftControl targets count
    /// as moving. Callers only reach this while tracking, which guarantees placeHolderTransform was
    /// set in Init.
    /// </summary>
    private float CalculateTime()
    {
        Vector3 diff = target.transform.position - placeHolderTransform.position;

        Vector3 targetVelocity = Vector3.zero;
        AircraftControl aircraftControl = target as AircraftControl;
        if (aircraftControl)
        {
            targetVelocity = aircraftControl.Velocity;
        }

        float distance = diff.magnitude;
        float flectingTime = distance / (m_speed - Vector3.Dot(diff.normalized, targetVelocity));
        return flectingTime;
    }

    /// <summary>
    /// Escape succeeds only for the tracked plane, while tracking, and only if impact is between a
    /// quarter of NearAttackTime and NearAttackTime away. This is the same window in which
    /// ToggleTrackAlarm sounds the looping alarm.
    /// </summary>
    public bool BeEscapedBy(Unit plane)
    {
        if (target != plane)
            return false;

        if (!m_startedTracking)
            return false;

        float time = CalculateTime();
        if (time > GlobalVar.NearAttackTime)
            return false;

        if (time < GlobalVar.NearAttackTime / 4)
            return false;

        // Only PVE marks the escape here; in other game types this only reports true and leaves
        // isEscaped unchanged.
        if (GameInfo.gameType == GameType.PVE)
        {
            SetEscaped();
        }

        return true;
    }

    public void BeEscapedRemote()
    {
        SetEscaped();
    }

    private void SetEscaped()
    {
        // An escaped effect ignores all later Apply calls.
        isEscaped = true;
        ToggleTrackState(TrackState.Elude);
    }

    /// <summary>
    /// One-shot: it clears m_startedTracking before notifying, so only the first outcome (hit,
    /// miss, elude or final track) is reported. An aircraft target gets its Escape counter raised
    /// on elude. For the local player, the looping alarm stops and the alarm-over sound plays,
    /// except on a hit or once the target is invalid.
    /// </summary>
    private void ToggleTrackState(TrackState state)
    {
        if (!target)
            return;

        if (!m_startedTracking)
            return;

        m_startedTracking = false;

        Aircraft targetAircraft = target as Aircraft;
        if (targetAircraft)
        {
            if (state == TrackState.Elude)
            {
                targetAircraft.Escape++;
            }

            if (targetAircraft.IsSelfPlayer())
            {
                GameMain.StopSound(trackSoundId, 0f);
                if (state != TrackState.Hit && target.IsValid())
                {
                    GameMain.PlaySound(GlobalVar.AudioId.TrackAlarmOver, false);
                }
            }

            targetAircraft.onTracked.Invoke(targetAircraft, state, -1, this);
        }

        // A wing plane target forwards the event to its owner.
        WingPlane targetWingPlane = target as WingPlane;
        if (targetWingPlane)
        {
            targetWingPlane.Owner.onTracked.Invoke(targetWingPlane.Owner, state, -1, this);
        }
    }

    /// <summary>
    /// Per-frame tracking update. It reports a miss when the target stops being attackable, stays
    /// silent beyond TrackTipMaxLongTime, and otherwise sends the remaining time to the target.
    /// </summary>
    private void ToggleTrackAlarm()
    {
        if (!target)
            return;

        if (!m_startedTracking)
            return;

        if (!IsTargetActive())
        {
            ToggleTrackState(TrackState.Miss);
            return;
        }

        float time = CalculateTime();
        if (time > GlobalVar.TrackTipMaxLongTime)
            return;

        Aircraft aircraft = target as Aircraft;
        if (aircraft)
        {
            aircraft.onTracked.Invoke(aircraft, TrackState.Track, time, this);

            if (Time.time > retargetAttemptTime)
            {
                // Inside the escape window it starts the looping alarm once, because the infinite
                // retarget time stops any further beeps. Outside it, one-shot beeps come faster as
                // impact nears: with NearAttackTime 2 and 7 s left the next beep is (7 - 2)/5 +
                // 0.05 = 1.05 s away. Below the window the interval falls to 0.05 s.
                if (time < GlobalVar.NearAttackTime && time > GlobalVar.NearAttackTime / 4)
                {
                    retargetAttemptTime = float.PositiveInfinity;
                    if (aircraft.IsSelfPlayer())
                    {
                        aircraft.onTracked.Invoke(aircraft, TrackState.CouldBeEluded, time, this);
                        trackSoundId = GameMain.PlaySound(GlobalVar.AudioId.TrackAlarm, true);
                        aircraft.onTrackAlarm.Invoke(true);
                    }
                }
                else
                {
                    retargetAttemptTime = Time.time + Mathf.Max(time - GlobalVar.NearAttackTime, 0) / 5f + 0.05f;
                    if (aircraft.IsSelfPlayer())
                    {
                        GameMain.PlaySound(GlobalVar.AudioId.TrackAlarm, false);
                        aircraft.onTrackAlarm.Invoke(false);
                    }
                }
            }
        }

        WingPlane targetWingPlane = target as WingPlane;
        if (targetWingPlane)
        {
            // A wing plane's owner receives Intercepted with the remaining time, not Track.
            targetWingPlane.Owner.onTracked.Invoke(targetWingPlane.Owner, TrackState.Intercepted, time, this);
        }
    }

    /// <summary>
    /// Only escapable effects use the body as their tracking origin; for others the call has no
    /// effect.
    /// </summary>
    protected void SetTrackBody(Transform trackBody)
    {
        if (m_escapable)
            placeHolderTransform = trackBody;
    }

    /// <summary>
    /// Only the first entry is used; a null or empty list gives no target.
    /// </summary>
    private Entity GetTarget(List<Entity> targets)
    {
        if (targets == null || targets.Count == 0) return null;
        return targets[0];
    }

    /// <summary>
    /// A wing plane of another team counts as active even when it is not attackable.
    /// </summary>
    protected bool IsTargetActive()
    {
        if (!target)
            return false;

        if (target.IsAttackableBy(owner, false, false))
            return true;

        return target is WingPlane && ((WingPlane)target).Owner.TeamID != owner.TeamID;
    }

    protected bool IsEscaped()
    {
        return isEscaped;
    }

    /// <summary>
    /// Applies a hit to customTarget. With ok false, no damage or sound is applied, but tracking
    /// and destroy-on-attack still run.
    /// </summary>
    protected void Apply(Entity customTarget, bool ok = true, Protocols.EResultMask resultType = EResultMask.EMASK_ALL)
    {
        if (ok)
        {
            m_targetShieldActive = false;

            Aircraft aircraft = customTarget as Aircraft;
            if (aircraft)
            {
                // Records whether a zero-damage skill met an enemy aircraft's shield or AntiMagic,
                // for later use by CancelByShield.
                m_targetShieldActive = skillConfig.Damage == 0
                    && aircraft.TeamID != owner.TeamID
                    && (aircraft.Shield != 0 || aircraft.HasState(BufferState.AntiMagic));
            }
        }

        // In PVP only one side applies each hit: with m_calcBySponsor the sponsor applies it;
        // otherwise the side that controls the target does, and hits on effects go to the side
        // whose owner is local.
        if (GameInfo.gameType == GameType.PVP)
        {
            if (m_calcBySponsor)
            {
                if (owner.IsNetPlayer())
                    return;
            }
            else
            {
                Aircraft targetAircraft = customTarget as Aircraft;
                if (targetAircraft && targetAircraft.IsNetPlayer())
                    return;

                FXBase fxBase = customTarget as FXBase;
                if (fxBase && owner.IsNetPlayer())
                    return;

                WingPlane targetWingPlane = customTarget as WingPlane;
                if (targetWingPlane && targetWingPlane.Owner.IsNetPlayer())
                    return;
            }
        }

        if (!customTarget.IsValid())
            return;

        if (isEscaped)
            return;

        ToggleTrackState(TrackState.Hit);

        bool isMyAttack = false;
        if (ok)
        {
            Aircraft aircraft = customTarget as Aircraft;
            if (aircraft && aircraft.IsSelfPlayer())
            {
                // A damaging skill, or Flock, plays its hit sound at once; other hit sounds go
                // through the buffer manager keyed by skillIndex.
                if (skillConfig.Damage > 0 || skillId == SkillNameType.Flock)
                {
                    aircraft.PlaySound(skillConfig.HitAudio, false);
                }
                else
                {
                    aircraft.bufferManager.AddSkillHitSoundPath(skillIndex, skillConfig.HitAudio);
                }
            }
            else if (!target)
            {
                // An effect without a target adopts the first non-local-player entity it hits.
                target = customTarget;
            }

            isMyAttack = customTarget.HitBy(this, resultType);
        }

        if (m_destroyOnAttack)
        {
            ForceDisapear();

            // The disappear packet is sent only when HitBy returned false or no hit was applied.
            if (!isMyAttack)
            {
                SendDisappearPacket(-1, -1, string.Empty);
            }
        }
    }

    /// <summary>
    /// Only for Aircraft owners that are enemies. Each renderer with _TintColor gets a copy whose
    /// tint is pure red at the original's strongest channel, e.g. (0.2, 0.6, 0.4) becomes (0.6, 0,
    /// 0) with alpha kept.
    /// </summary>
    protected void ReplaceMaterial(GameObject go)
    {
        if (!owner.IsMyEnemy())
            return;

        if (!(owner as Aircraft))
            return;

        Renderer[] renders = go.GetComponentsInChildren<Renderer>();
        foreach (Renderer render in renders)
        {
            Material sharedMaterial = render.sharedMaterial;

            if (sharedMaterial.HasProperty("_TintColor"))
            {
                Material mat2;

                if (!resourcesMaterials.TryGetValue(sharedMaterial, out mat2))
                {
                    Color color = sharedMaterial.GetColor("_TintColor");
                    float maxValue = color.maxColorComponent;

                    color.r = maxValue;
                    color.g = 0;
                    color.b = 0;

                    mat2 = new Material(sharedMaterial);
                    mat2.SetColor("_TintColor", color);
                    resourcesMaterials[sharedMaterial] = mat2;
                }

                render.sharedMaterial = mat2;
            }
        }
    }

    /// <summary>
    /// Applies a hit reported from the network: only audio and target adoption, no damage. Unlike
    /// Apply, the immediate sound here does not require the local player or the Flock case.
    /// </summary>
    public void ApplyNet(Unit customTarget)
    {
        if (m_calcBySponsor && customTarget)
        {
            if (!target)
                target = customTarget;

            if (skillConfig.Damage > 0)
            {
                customTarget.PlaySound(skillConfig.HitAudio, false);
            }
            else if (customTarget.IsSelfPlayer())
            {
                customTarget.bufferManager.AddSkillHitSoundPath(skillIndex, skillConfig.HitAudio);
            }
        }

        if (m_destroyOnAttack)
        {
            ForceDisapear();
        }
    }

    /// <summary>
    /// Buffs recorded here are removed from their units in OnDestroy.
    /// </summary>
    public void AttachBuffer(Unit entity, int index)
    {
        bufferIndices.Add(new BuffIndex() {entity = entity, index = index});
    }

    /// <summary>
    /// Only breakable effects of another team that are still starting or playing can be hit.
    /// </summary>
    public override bool IsAttackableBy(Unit attacker, bool aoe, bool prewarm)
    {
        return IsValid() && owner.TeamID != attacker.TeamID && m_breakable;
    }

    /// <summary>
    /// Returns true whenever the effect is attackable. In PVE, damage lowers hp, an FXEMP hit
    /// zeroes it, and reaching 0 or less grants energy to an attacking Aircraft and cancels. In PVP
    /// no hp is changed here; the attacker details are sent in a disappear packet.
    /// </summary>
    public override bool HitBy(FXBase skill, Protocols.EResultMask resultType)
    {
        if (!IsAttackableBy(skill.owner, false, false))
            return false;

        if (GameInfo.gameType == GameType.PVE)
        {
            hp -= skill.skillConfig.Damage;

            if (skill as FXEMP)
                hp = 0;

            if (hp <= 0)
            {
                Aircraft aircraft = skill.owner as Aircraft;
                if (aircraft)
                {
                    aircraft.Energy += (int) GlobalVar.Const.BreakItemEnergyCharge;
                }

                Cancle();
            }
        }
        else if (GameInfo.gameType == GameType.PVP)
        {
            SendDisappearPacket(skill.owner.IdentID, skill.skillIndex, skill.skillId);
        }

        return true;
    }

    /// <summary>
    /// Applies network damage, truncated to int, and returns whether the effect survives; an FXEMP
    /// always destroys.
    /// </summary>
    public bool HitByNet(FXBase skill)
    {
        if (!skill)
            return false;

        hp -= (int) skill.skillConfig.Damage;

        if (skill as FXEMP)
        {
            hp = 0;
        }

        return hp > 0;
    }

    public override bool IsValid()
    {
        return (m_state == State.playing) || (m_state == State.starting);
    }

    /// <summary>
    /// The target switches only while the effect is valid and the current target is an Aircraft,
    /// which first gets Intercepted with time -2. The tracking sound stops in every case.
    /// </summary>
    public void ChangeTarget(Entity newtarget)
    {
        if (IsValid())
        {
            Aircraft a = target as Aircraft;
            if (a)
            {
                a.onTracked.Invoke(a, TrackState.Intercepted, -2, this);
                target = newtarget;
            }
        }

        GameMain.StopSound(trackSoundId, 0f);
    }
}
