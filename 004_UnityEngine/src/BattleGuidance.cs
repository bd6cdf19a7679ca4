/*
 * Runs a step-by-step tutorial race for the player's aircraft by moving through the ordered TaskID
 * steps. It listens to the player's state, skill, tracking and action events and to rival deaths.
 * TaskChange finishes a step only when the given id is the current one and no step change is
 * pending; it sets suspend, fires onTaskDone, and after a configured delay NextTaskRoutine picks
 * the next step and fires onTaskStart. While not suspended and in guidance sub-mode, Update places
 * tip markers ahead on the race path through MarkCubeSet, checks each step's condition and paces
 * the rivals. TaskRetracement jumps back to an earlier step at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngineExt;
using Protocols;
using DG.Tweening;
/// <summary>
/// Member order matters: NextTaskRoutine advances by adding one to the finished step, and several
/// checks compare steps as ranges (for example GuideAutoFly through GuideBurnSkill).
/// </summary>
public enum TaskID
{
    None = -1,
    GuideStart = 0,
    GuideControl,
    GuideAutoFly,
    GuideGetSkill,
    GuideBurnSkill,
    GuideSpeedUP,
    GuideStayInCircle,
    GuideLeavingCircle,
    GuideElude,
    GuideGetMissileSkill,
    GuideMissileAimAt,
    GuideMissileAtk,
    GuideEnd = 99,
    Done = 100,
}
public class BattleGuidance : MonoBehaviour
{
    /// <summary>
    /// Set to GuideStart in Awake; TaskChange ignores any id that does not match this value.
    /// </summary>
    public TaskID currentTaskIdIndex = TaskID.None;
    /// <summary>
    /// Decremented on each guidance-trigger crossing; once it reaches zero or below, GuideControl
    /// completes and the circle is destroyed.
    /// </summary>
    private int circleCount;

    private GameObject tipCircle;
    /// <summary>
    /// markPosition, markRotation and markPathIndex are the ref outputs of PositionFromDistance and
    /// hold the last placed marker pose.
    /// </summary>
    private Vector3 markPosition;
    private Quaternion markRotation;
    private int markPathIndex;
    /// <summary>
    /// Requests a fresh marker placement on the next MarkCubeSet call; set by trigger pickups, by a
    /// marker falling behind the player, and when the final marker is still hidden.
    /// </summary>
    private bool needReposition;

    /// <summary>
    /// Every aircraft in the room not tagged Player, in BattleRoom order; AdjustRivalOverload
    /// treats that order as each rival's rank.
    /// </summary>
    private List<Aircraft> rivals = new List<Aircraft>();
    private bool controlRivals;
    private GameObject tipFirstCube;
    /// <summary>
    /// inertiaReady, inertiaTimer and inertiaDuration form the cooldown between scripted Inertia
    /// releases during the elude step.
    /// </summary>
    private bool inertiaReady;

    private float inertiaTimer;
    private float inertiaDuration;

    private GameObject tipSecondCube;
    /// <summary>
    /// Path distance of the final marker; stays 0 until the marker is placed in GuideEnd, and the
    /// finish check requires it to be above 0.
    /// </summary>
    private float finishDistance;
    private Aircraft inertiaTarget;

    /// <summary>
    /// Attack and elude counters are compared with their target times in NextTaskRoutine to decide
    /// whether a step repeats.
    /// </summary>
    private int missileAttackTime;
    private int eludeTime;
    private int missileAttackCount;
    private int eludeCount;
    /// <summary>
    /// True from a step's completion until NextTaskRoutine resumes; it stops Update logic and
    /// blocks further TaskChange calls.
    /// </summary>
    public bool suspend;
    public TaskDone onTaskDone = new TaskDone();
    public TaskStart onTaskStart = new TaskStart();
    public DOTwistAnim doTwistAnim = new DOTwistAnim();
    public int MissleAttackCount { get { return missileAttackCount; } }
    public int EludeCount { get { return eludeCount; } }

    public int MissleAttackTime { get { return missileAttackTime; } }

    public int EludeTime { get { return eludeTime; } }
    private InstancePool powerUpPool;
    public class TaskDone : UnityEvent<TaskID>
    {
    }
    public class TaskStart : UnityEvent<TaskID>
    {
    }
    public class DOTwistAnim : UnityEvent
    {
    }
    /// <summary>
    /// Needs BattleRoom.Instance to already hold its aircraft list, because rivals is built here
    /// before OnEnable subscribes to their deaths.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < BattleRoom.Instance.m_aircrafts.Count; ++i)
        {
            if (BattleRoom.Instance.m_aircrafts[i].tag != "Player")
                rivals.Add(BattleRoom.Instance.m_aircrafts[i]);
        }
        currentTaskIdIndex = TaskID.GuideStart;
    }
    /// <summary>
    /// Markers start hidden. The config duration is in milliseconds, so 3000 gives 3 seconds.
    /// Overload stays disabled until GuideSpeedUP begins, and the pool holds 6 power-up effects.
    /// </summary>
    void Start()
    {
        tipCircle = Instantiate(AssetManager.Load("Prefabs/battleRooms/TipCircle") as GameObject);
        tipCircle.SetActive(false);
        tipFirstCube = Instantiate(AssetManager.Load("Prefabs/battleRooms/TipFirstCube") as GameObject);
        tipFirstCube.SetActive(false);
        tipSecondCube = Instantiate(AssetManager.Load("Prefabs/battleRooms/TipSecondCube") as GameObject);
        tipSecondCube.SetActive(false);
        inertiaDuration = ConfigManager.GetSkillConfig("Inertia").Duration / 1000f;
        Aircraft.Self.CanOverLoad = false;
        powerUpPool = new InstancePool(AssetManager.Load<GameObject>("Prefabs/battleRooms/Effect/onMaxSkinChange/PowerUpDia1"), 6);
    }
    void OnEnable()
    {
        // Each handler filters events by the current step, so all of them can stay subscribed for
        // the whole tutorial.
        Aircraft.Self.onStateChanged.AddListener(OnMarkCubeBattleState);
        Aircraft.Self.onSkillChanged.AddListener(OnMarkAimAndAtk);
        Aircraft.Self.onTracked.AddListener(OnMarkElude);
        Aircraft.Self.onActionEvent.AddListener(TaskChange);
        for (int i = 0; i < rivals.Count; ++i)
        {
            rivals[i].onKilled.AddListener(OnMarkDeath);
        }
    }
    void Update()
    {
        if (suspend)
        {
            return;
        }
        // The circle spins even outside guidance mode; after GuideControl it is destroyed and set
        // to null, which skips this block.
        if (tipCircle != null)
        {
            Transform outer = tipCircle.transform.Find("GT");
            Transform inner = tipCircle.transform.Find("GE");
            outer.Rotate(0, 0, Time.smoothDeltaTime * 60);
            inner.Rotate(0, 0, -Time.smoothDeltaTime * 30);
        }
        if (GameInfo.subMode != GameSubMode.GuidanceMode)
        {
            return;
        }
        if (controlRivals)
        {
            AdjustRivalOverload();
        }

        if (currentTaskIdIndex == TaskID.GuideControl)
        {
            // Places the circle marker about 166.7 units ahead instead of the default 250.
            MarkCubeSet(tipCircle, 166.66667f);
        }
        else if (currentTaskIdIndex == TaskID.GuideGetMissileSkill)
        {
            MarkCubeSet(tipFirstCube);
        }
        else if (currentTaskIdIndex == TaskID.GuideMissileAimAt)
        {
            if (!Aircraft.Self.HaveSkill("Inertia"))
            {
                TaskRetracement(TaskID.GuideGetMissileSkill);
            }
        }
        else if (currentTaskIdIndex == TaskID.GuideMissileAtk)
        {
            MarkCubeSet(tipFirstCube);
        }
        else if (currentTaskIdIndex == TaskID.GuideElude)
        {
            // Keeps energy at least at the escape cost so the player can always perform the elude
            // being taught.
            if (Aircraft.Self.Energy < GlobalVar.Const.EscapeEnergyConsum)
            {
                Aircraft.Self.Energy = GlobalVar.Const.EscapeEnergyConsum;
            }
            ReleaseInertiaOnNearest();
            tipFirstCube.SetActive(false);
        }
        else if (currentTaskIdIndex == TaskID.GuideGetSkill)
        {
            // If the player already holds Inertia, the pickup step completes without a marker.
            if (Aircraft.Self.HaveSkill("Inertia"))
            {
                TaskChange(TaskID.GuideGetSkill);
            }
            else
            {
                MarkCubeSet(tipFirstCube);
            }
        }
        else if (currentTaskIdIndex == TaskID.GuideBurnSkill)
        {
            // Rival pacing stops here; only the PreStart-to-Fly transition turns it back on.
            controlRivals = false;
            if (!Aircraft.Self.HaveSkill("Inertia"))
            {
                TaskRetracement(TaskID.GuideGetSkill);
            }
        }
        else if (currentTaskIdIndex == TaskID.GuideSpeedUP)
        {
            tipFirstCube.SetActive(false);
            // The marker is hidden each frame and shown again only while energy is at or below the
            // escape cost.
            if (Aircraft.Self.Energy <= GlobalVar.Const.EscapeEnergyConsum)
            {
                MarkCubeSet(tipFirstCube);
            }
        }
        else if (currentTaskIdIndex == TaskID.GuideEnd)
        {
            // A hidden final marker means it has not been placed yet, so placement is forced once;
            // finishDistance is recorded at that moment.
            if (!tipSecondCube.activeSelf)
            {
                needReposition = true;
            }
            MarkCubeSet(tipSecondCube, 400f);
            // The race is finished once the player's path distance passes the final marker, for
            // example beyond 1400 if it was placed at 1000 + 400.
            if (finishDistance > 0 && finishDistance < Aircraft.Self.Distance)
            {
                Aircraft.Self.Finish(true);
                if (GameInfo.subMode == GameSubMode.GuidanceMode)
                {
                    Aircraft.Self.OverloadFactor = 1.2f;
                }
                // Completing GuideEnd sets suspend and schedules the move to Done after the
                // configured delay.
                TaskChange(TaskID.GuideEnd);
                for (int i = 0; i < rivals.Count; i++)
                {
                    rivals[i].OverloadFactor = 1;
                }
                TaskChange(TaskID.Done);
                GameMain.PlaySound(GlobalVar.AudioId.Win, false);
            }
        }
    }
    /// <summary>
    /// Guidance-trigger colliders count as circle crossings; power-up colliders count only when
    /// they are the tutorial cube.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == GameLayers.GuidanceTrigger)
        {
            circleCount--;
            Aircraft.Self.PlaySound(GlobalVar.AudioId.CrossGuideCircle, false);
            needReposition = true;
            if (circleCount <= 0)
            {
                TaskChange(TaskID.GuideControl);
                Destroy(tipCircle);
                tipCircle = null;
            }
        }
        else if (other.gameObject.layer == GameLayers.PowerUpLayer)
        {
            // Any power-up other than the tutorial cube is ignored here.
            if (other.gameObject != tipFirstCube)
            {
                return;
            }
            GameMain.PlaySound(GlobalVar.AudioId.PowerUp, false);
            needReposition = true;
            tipFirstCube.SetActive(false);
            Aircraft.Self.PowerUp("Inertia");
            EffectManager.Instance.PowerUpExplosionAt(other.gameObject.transform, transform.forward * 50f, powerUpPool, MySceneManager.DiamondRotation);
            // The highlight fades linearly over 1 second: at t = 0.5 the color is scaled to half
            // intensity.
            Color highlight = new Color(0f, 1f, 0.7529412f, 1f);
            GetComponent<Aircraft>().AddHighLight(t => highlight * (1f - t), 1f);
            // Picking up the cube completes only the two pickup steps; in other steps it just
            // grants the skill.
            if (currentTaskIdIndex == TaskID.GuideGetMissileSkill || currentTaskIdIndex == TaskID.GuideGetSkill)
            {
                TaskChange(currentTaskIdIndex);
            }
        }
    }
    /// <summary>
    /// Runs after TaskChange's delay. A missile attack or elude step repeats until its count
    /// reaches its target time; otherwise the next enum value follows, for example GuideSpeedUP + 1
    /// = GuideStayInCircle.
    /// </summary>
    IEnumerator NextTaskRoutine(TaskID taskID, float timer)
    {
        yield return new WaitForSeconds(timer);
        suspend = false;
        if (taskID == TaskID.GuideMissileAtk && missileAttackCount < missileAttackTime)
        {
            TaskRetracement(TaskID.GuideGetMissileSkill);
        }
        else if (taskID == TaskID.GuideElude && eludeCount < eludeTime)
        {
            TaskRetracement(TaskID.GuideElude);
        }
        else
        {
            currentTaskIdIndex = taskID + 1;
        }
        // Inertia is removed when entering any step other than aiming, attacking or burning, so
        // pickup steps begin without the skill.
        if (currentTaskIdIndex != TaskID.GuideMissileAimAt
            && currentTaskIdIndex != TaskID.GuideMissileAtk
            && currentTaskIdIndex != TaskID.GuideBurnSkill
            && Aircraft.Self.HaveSkill("Inertia"))
        {
            Aircraft.Self.RemoveSkill();
        }
        onTaskStart.Invoke(currentTaskIdIndex);
        // Overload is only unlocked once the speed-up step starts.
        if (currentTaskIdIndex == TaskID.GuideSpeedUP)
        {
            Aircraft.Self.CanOverLoad = true;
        }
    }
    /// <summary>
    /// Stale or repeated completions are dropped by the id and suspend checks, so each step
    /// completes at most once per entry. The delay comes from the step's guide config in
    /// milliseconds.
    /// </summary>
    public void TaskChange(TaskID taskID)
    {
        float delay = 0;
        if (currentTaskIdIndex != taskID)
        {
            return;
        }
        if (suspend)
        {
            return;
        }
        suspend = true;
        Debug.LogWarning(currentTaskIdIndex + " Done!!!!");
        if (taskID == TaskID.GuideMissileAtk)
        {
            missileAttackCount++;
        }
        else if (taskID == TaskID.GuideElude)
        {
            eludeCount++;
        }
        onTaskDone.Invoke(currentTaskIdIndex);
        tipFirstCube.SetActive(false);

        delay = ConfigManager.GetGuideTaskConfig(taskID.ToString()).Delay / 1000f;
        base.StartCoroutine(NextTaskRoutine(taskID, delay));
    }
    /// <summary>
    /// Jumps straight to taskID with no delay and no skill removal; suspend is left as it is.
    /// </summary>
    public void TaskRetracement(TaskID taskID)
    {
        currentTaskIdIndex = taskID;
        onTaskStart.Invoke(currentTaskIdIndex);
    }

    /// <summary>
    /// Subscribed to every rival's onKilled in OnEnable.
    /// </summary>
    private void OnMarkDeath(Aircraft target, Unit attacker, string tipMissile, DeathType type = DeathType.Normal_Death)
    {
        // Comparison relies on enum order: only the missile aim and attack steps count. A rival dying
        // with no attacker while targeted sends play back to the missile pickup step.
        if (currentTaskIdIndex > TaskID.GuideGetMissileSkill && currentTaskIdIndex <= TaskID.GuideMissileAtk && attacker == null
            && Aircraft.Self.Target != null
            && Aircraft.Self.Target.GetComponent<Aircraft>() == target)
        {
            TaskRetracement(TaskID.GuideGetMissileSkill);
            return;
        }
        // Only a kill made by the player's Inertia missile completes the attack step.
        if (currentTaskIdIndex == TaskID.GuideMissileAtk)
        {
            if (attacker == Aircraft.Self && tipMissile == "Inertia")
            {
                tipFirstCube.SetActive(false);
                TaskChange(TaskID.GuideMissileAtk);
            }
        }
    }

    /// <summary>
    /// Places the cube targetDistance ahead along the player's race path: at distance 1000 with the
    /// default 250, it goes to 1250. Without a reposition request it keeps its current pose.
    /// </summary>
    private void MarkCubeSet(GameObject cube, float targetDistance = 250)
    {
        if (cube == null)
        {
            return;
        }
        if (needReposition)
        {
            Aircraft.Self.m_racePath.PositionFromDistance(
            Aircraft.Self.Distance + targetDistance, ref markPosition, ref markRotation, ref markPathIndex);
            cube.SetActive(true);
            cube.transform.position = markPosition;
            cube.transform.rotation = markRotation;
            needReposition = false;
            if (currentTaskIdIndex == TaskID.GuideEnd)
            {
                finishDistance = targetDistance + Aircraft.Self.Distance;
            }
        }
        // A negative dot means the cube lies behind the aircraft's facing, so it is moved ahead
        // again, except in GuideEnd where the finish marker must stay fixed.
        Vector3 eagleEye = transform.forward;
        Vector3 toCube = (cube.transform.position - transform.position);
        float dot = Vector3.Dot(eagleEye, toCube.normalized);
        if (dot < 0 && currentTaskIdIndex != TaskID.GuideEnd)
        {
            needReposition = true;
        }
        // tipFirstCube follows skill ownership whatever cube was passed in: it is shown while the
        // player lacks Inertia and hidden once they hold it.
        if (Aircraft.Self.HaveSkill("Inertia"))
        {
            tipFirstCube.SetActive(false);
        }
        else
        {
            tipFirstCube.SetActive(true);
        }
    }

    /// <summary>
    /// The first aheadCount rivals are kept ahead at staggered gaps and the rest behind. For ahead
    /// rank 1, a lead above 250 slows it to 0.6, a lead above 150 keeps 1, and a smaller lead
    /// speeds it to 1.3. For behind index 0, a gap below -150 gives 1.2, a gap below 0 gives 1, and
    /// otherwise 0.6.
    /// </summary>
    private void AdjustRivalOverload()
    {
        int aheadCount = 4;
        // Relies on enum order: this covers GuideAutoFly, GuideGetSkill and GuideBurnSkill.
        if (currentTaskIdIndex >= TaskID.GuideAutoFly && currentTaskIdIndex <= TaskID.GuideBurnSkill)
        {
            aheadCount = 6;
        }
        else if (currentTaskIdIndex == TaskID.GuideElude)
        {
            aheadCount = 2;
        }
        for (int i = 0; i < rivals.Count; i++)
        {
            float changeDistance = rivals[i].Distance - Aircraft.Self.Distance;
            if (i < aheadCount)
            {
                if (changeDistance > 150 + i * 100)
                {
                    rivals[i].OverloadFactor = 0.6f;
                }
                else if (changeDistance > i * 150)
                {
                    rivals[i].OverloadFactor = 1;
                }
                else
                {
                    rivals[i].OverloadFactor = 1.3f;
                }
            }
            else
            {
                int index = i - aheadCount;
                if (changeDistance < -150 - index * 100)
                {
                    rivals[i].OverloadFactor = 1.2f;
                }
                else if (changeDistance < -index * 150)
                {
                    rivals[i].OverloadFactor = 1;
                }
                else
                {
                    rivals[i].OverloadFactor = 0.6f;
                }
            }
        }
    }
    /// <summary>
    /// Waits inertiaDuration between releases, then fires Inertia from the nearest rival more than
    /// 100 behind the player. With gaps 80, 150 and 300 it picks the rival at 150; if none
    /// qualifies, the next frame tries again.
    /// </summary>
    private void ReleaseInertiaOnNearest()
    {
        float minDistance = float.PositiveInfinity;
        if (!inertiaReady)
        {
            inertiaTimer += Time.deltaTime;
            if (inertiaTimer > inertiaDuration)
            {
                inertiaReady = true;
                inertiaTimer = 0;
            }
            return;
        }
        inertiaTarget = null;
        for (int i = 0; i < rivals.Count; i++)
        {
            float gap = Aircraft.Self.Distance - rivals[i].Distance;
            if (gap > 100f && gap < minDistance)
            {
                minDistance = gap;
                inertiaTarget = rivals[i];
            }
        }
        if (inertiaTarget != null)
        {
            inertiaReady = false;
            inertiaTarget.OnSkill("Inertia", Aircraft.Self, null);
        }
    }
    /// <summary>
    /// Only the move from PreStart to Fly counts as the race start; it completes GuideStart and
    /// begins rival pacing.
    /// </summary>
    private void OnMarkCubeBattleState(Aircraft owner, BattleState bfore, BattleState after)
    {
        if (bfore == BattleState.PreStart)
        {
            if (after == BattleState.Fly)
            {
                TaskChange(TaskID.GuideStart);
                controlRivals = true;
            }
        }
    }
    /// <summary>
    /// Reacts only to Inertia tracks: when one becomes eludable during the elude step, the game
    /// pauses and the twist animation is requested.
    /// </summary>
    private void OnMarkElude(Aircraft owner, TrackState state, float f
    , FXBase fXBase)
    {
        if (fXBase.skillId != "Inertia")
        {
            return;
        }
        if (state == TrackState.CouldBeEluded)
        {
            if (currentTaskIdIndex == TaskID.GuideElude)
            {
                GameMain.OnPauseGame();
                doTwistAnim.Invoke();
            }
        }
    }
    /// <summary>
    /// An aim lock in the aim step completes it. If the lock happens during the pickup step's
    /// pending transition, completion is deferred until the aim step starts.
    /// </summary>
    private void OnMarkAimAndAtk(string skillid, SkillSlot slot, SkillAction skillAction1)
    {
        if (!slot.AimLocked)
        {
            return;
        }
        if (currentTaskIdIndex == TaskID.GuideMissileAimAt)
        {
            TaskChange(TaskID.GuideMissileAimAt);
            StartCoroutine(WaitForInertiaFly());
        }
        else if (currentTaskIdIndex == TaskID.GuideGetMissileSkill)
        {
            if (suspend)
            {
                onTaskStart.AddListener(OnAimTaskStart);
            }
        }
    }
    /// <summary>
    /// Runs once: after completing the aim step it unsubscribes itself from onTaskStart.
    /// </summary>
    private void OnAimTaskStart(TaskID taskid)
    {
        if (taskid == TaskID.GuideMissileAimAt)
        {
            TaskChange(TaskID.GuideMissileAimAt);
            StartCoroutine(WaitForInertiaFly());
            onTaskStart.RemoveListener(OnAimTaskStart);
        }
    }
    /// <summary>
    /// After 0.2 s, if the player still holds Inertia and is flying, the AimLocked indicator's
    /// tweens are killed, it is shown at full opacity, and the game pauses.
    /// </summary>
    private IEnumerator WaitForInertiaFly()
    {
        yield return new WaitForSeconds(0.2f);
        if (Aircraft.Self.HaveSkill("Inertia") && Aircraft.Self.State == BattleState.Fly)
        {
            UIControllerBase controller = UIManager.GetController(UIInfo.BattlePanel);
            if (controller != null)
            {
                CanvasGroup cg = controller.transform.Find("RightSide/AccAndDec/AimLocked")
                    .GetComponent<CanvasGroup>();
                cg.DOKill();
                cg.alpha = 1;
                GameMain.OnPauseGame();
            }
        }
    }
}
