/*
 * Runs a computer-controlled aircraft in a race battle. While the aircraft is in the Fly state,
 * Update advances timers and searches for enemies at half the think interval, locking onto one
 * with the left slot's weapon. On each full interval it adds to a skill-use will, and once the
 * will passes 1 it tries the left slot, the right slot, skills held too long and an overload
 * boost, in that order. RefreshEnemies fills the forward and rear lists that FindEnemy and
 * UseSkill both read. Tracking and attack events from AircraftControl go to OnThreatened, which
 * may fire a defensive skill or schedule a dodge roll.
 */
using System.Collections;
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Needs an AircraftControl on the same GameObject, because Start fetches it and every later method
/// uses it without a null check.
/// </summary>
public class AircraftAI : MonoBehaviour
{
    //所有战机列表
    private List<Aircraft> m_Allaircrafts = new List<Aircraft>();
    //前方的敌机列表
    private List<Aircraft> m_enemyAircrafts = new List<Aircraft>();
    //身后的敌机列表
    private List<Aircraft> m_rearAircrafts = new List<Aircraft>();

    /// <summary>
    /// Compared against Random.Range(0, 10), so each point adds a 10% chance to the aggressive or
    /// accurate choices; a value of 10 or more makes those checks always pass.
    /// </summary>
    private int m_ai;//AI的通用属性 加减值

    private float m_endSkillTime;//思考间隔
    private float m_timer;//技能计时器
    private float m_searchTimer;//寻敌计时器
    private float m_attackRange;
    private bool m_haveEnemy;//是否锁定了敌人
    private float m_haveEnemyTime;//锁定计时
    private string[] m_upSkillIds;
    private string[] m_attackSkillIds;
    /// <summary>
    /// A value of 0 means no dodge decision has been made yet, -1 means the AI chose not to dodge
    /// until ResetRollDelay clears it, and a positive value is the threat distance at which to
    /// roll.
    /// </summary>
    private float m_rollDelay;//翻滚躲避的触发距离
    private float m_endDistance;//终点距离
    private float m_preSyncTime;//上次同步时间
    private AircraftControl m_aircraftControl;
    /// <summary>
    /// Each interval adds Lerp(0.3, 1, m_ai/10). With m_ai 0 it reaches 0.3, 0.6, 0.9, 1.2, so it
    /// first passes 1 on the fourth interval; with m_ai 10 it reaches 1.0 (not above 1) and then
    /// 2.0 on the second.
    /// </summary>
    private float m_skillWill;//释放技能的意愿

    public int AI
    {
        get
        {
            return m_ai;
        }
    }

    private void Start()
    {
        m_aircraftControl = GetComponent<AircraftControl>();
        m_Allaircrafts = Singleton<BattleRoom>.Instance.m_aircrafts;
        // The attack range of the lock-on skill, the same id that FindEnemy requires the aircraft
        // to hold.
        m_attackRange = ConfigManager.GetSkillConfig(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730)).AttackRange;
        m_aircraftControl.onTracked.AddListener(OnTracked);
        m_aircraftControl.onAttackedEvent.AddListener(OnAttackedEvent);
        // The full path length, used to work out how far remains to the finish.
        m_endDistance = m_aircraftControl.RacePath.MaxDistance;

        m_ai = SingletonTemplate<MySceneManager>.Inst().AI;
        // Must run before the first Update, because m_endSkillTime drives both timers.
        RandomEndSkillTime();
        GetSkillIds();
    }

    private void RandomEndSkillTime()
    {
        m_endSkillTime = UnityEngine.Random.Range(1, 2);
    }

    private void Update()
    {
        // A dead aircraft keeps its roll state unchanged and makes no decisions.
        if (m_aircraftControl.State == BattleState.Die)
        {
            return;
        }

        if (m_aircraftControl.State != BattleState.Fly)
        {
            // Clears any pending dodge decision so a new threat after the aircraft returns to Fly
            // is judged afresh.
            m_rollDelay = 0f;
            return;
        }

        m_searchTimer += Time.smoothDeltaTime;
        m_timer += Time.smoothDeltaTime;

        if (m_haveEnemy)
        {
            m_haveEnemyTime += Time.smoothDeltaTime;
            // The threshold is drawn again every frame, so the lock ends at a random moment rather
            // than at one fixed delay.
            if (m_haveEnemyTime > Random.Range(0.5f, 2.0f))
            {
                m_haveEnemyTime = 0f;
                m_haveEnemy = false;
                // Calls Shoot for the left slot with no target and a false flag, ending the lock
                // phase that FindEnemy began.
                m_aircraftControl.Shoot(m_aircraftControl.LeftSkillSlot.shootType, null, false, 1);
            }
        }

        // While recording, the lock timeout above still runs, but no search, skill or sync
        // decisions are made.
        if (GameInfo.Recoding) return;

        //寻找敌人
        if (m_searchTimer > m_endSkillTime * 0.5)
        {
            m_searchTimer = 0f;
            FindEnemy();
        }

        if (m_timer > m_endSkillTime)
        {
            m_timer = 0f;
            m_skillWill += Mathf.Lerp(0.3f, 1f, m_ai / 10f);
            if (m_skillWill > 1f)
            {
                bool used = false;
                // The priority is the left slot, then the right slot, then a held skill that has
                // expired, then an overload boost; the will resets only if one of them acted.
                if (m_aircraftControl.LeftSkillSlot.On)
                {
                    used = UseSkill(m_aircraftControl.LeftSkillSlot);
                }
                if (!used && m_aircraftControl.RightSkillSlot.On)
                {
                    used = UseSkill(m_aircraftControl.RightSkillSlot);
                }
                if (!used)
                {
                    used = UseExpiredSkill();
                }
                if (!used)
                {
                    used = TryOverLoad();
                }
                if (used)
                {
                    m_skillWill = 0f;
                }
            }
            RandomEndSkillTime();
        }

        if (GameInfo.gameType == GameType.PVP)
        {
            // Only PVP sends this AI's movement to the network.
            SyncMove();
        }
    }

    /// <summary>
    /// 同步位置
    /// </summary>
    private void SyncMove()
    {
        // Throttles sends to one per GlobalVar.MoveSyncInterval. Because m_preSyncTime starts at
        // 0, the first send happens once Time.time passes the interval.
        if (Time.time - m_preSyncTime > GlobalVar.MoveSyncInterval)
        {
            m_preSyncTime = Time.time;
        }
        else
        {
            return;
        }
        m_aircraftControl.RequireMove(transform.position, transform.rotation, m_aircraftControl.Velocity, m_aircraftControl.Distance);
    }

    /// <summary>
    /// 寻找敌人  LockTarget 锁定目标 
    /// </summary>
    private void FindEnemy()
    {
        // Without the lock-on skill there is nothing to aim, so the enemy lists are not even
        // refreshed.
        if (!m_aircraftControl.HaveSkill(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730)))
        {
            return;
        }

        RefreshEnemies();

        if (m_enemyAircrafts.Count <= 0)
        {
            return;
        }

        Aircraft target = null;

        for (int i = 0; i < m_enemyAircrafts.Count; i++)
        {
            Vector3 tarPos = m_enemyAircrafts[i].transform.position - transform.position;
            Vector3 forward = transform.forward;
            float angle = Vector3.Angle(tarPos, forward);

            // The distance is measured along the race path while the angle is spatial, so a target
            // must be within range ahead on the track and inside an 8 degree cone.
            float dis = m_enemyAircrafts[i].Distance - m_aircraftControl.Distance;
            if (dis < m_attackRange && angle < 8)
            {
                if (target == null)
                {
                    target = m_enemyAircrafts[i];
                }
                else
                {
                    // Among valid candidates, the one with the lowest HP wins.
                    if (target.HP > m_enemyAircrafts[i].HP)
                    {
                        target = m_enemyAircrafts[i];
                    }
                }

                // With chance m_ai/10 the loop stops as soon as the current choice is the local
                // player, so later enemies with lower HP cannot take the target away from the
                // player.
                if (target.IsSelfPlayer() && Random.Range(0, 10) < m_ai)
                {
                    break;
                }
            }
        }

        if (target != null)
        {
            m_haveEnemy = true;
            // Unlike the other Shoot calls, this one passes m_ai as its last argument.
            m_aircraftControl.Shoot(m_aircraftControl.LeftSkillSlot.shootType, target, true, m_ai);
        }
    }

    /// <summary>
    /// 根据技能类型判断是否释放技能
    /// </summary>
    /// <param name="skillSlot"></param>
    /// <returns></returns>
    private bool UseSkill(SkillSlot skillSlot)
    {
        SkillConfig config = ConfigManager.GetSkillConfig(skillSlot.Id);

        // For the first skill id checked, it fires at once if the full skill duration at top speed
        // reaches the finish. For example, MaxSpeed 100 and Duration 3000 ms give 300 units, which
        // fires when 300 or fewer remain.
        if (skillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45340))
        {
            //能到达终点 直接释放
            float leftDistance = m_endDistance - m_aircraftControl.Distance;
            float moveDistance = m_aircraftControl.MaxSpeed * config.Duration / 1000f;
            if (moveDistance >= leftDistance)
            {
                m_aircraftControl.Shoot(skillSlot.shootType, null, true, 1);
                return true;
            }

            //前方路线偏转不大时释放
            moveDistance = m_aircraftControl.MaxSpeed * config.Duration / 1000f * 0.3f;
            Vector3 pos = Vector3.zero;
            Quaternion rot = Quaternion.identity;
            int index = 0;
            m_aircraftControl.m_racePath.PositionFromDistance(m_aircraftControl.Distance + moveDistance, ref pos, ref rot, ref index);
            Vector3 tarForward = pos - transform.position;
            Vector3 forward = transform.forward;
            float angle = Vector3.Angle(tarForward, forward);
            if (angle < 60)
            {
                m_aircraftControl.Shoot(skillSlot.shootType, null, true, 1);
                return true;
            }
        }

        // Refreshed here so every later branch, including one reached after the first branch
        // declined, sees current lists.
        RefreshEnemies();

        if (skillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44554) || skillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44582))
        {
            if (m_enemyAircrafts.Count > 0)
            {
                List<Aircraft> enemies = new List<Aircraft>();
                float attackRange = config.AttackRange;
                for (int i = 0; i < m_enemyAircrafts.Count; i++)
                {
                    float length = m_enemyAircrafts[i].Distance - m_aircraftControl.Distance;
                    if (length >= attackRange)
                    {
                        continue;
                    }
                    //玩家太近时不作为目标
                    if (m_enemyAircrafts[i].IsSelfPlayer() && length <= 0.3f * attackRange)
                    {
                        continue;
                    }
                    //添加至攻击列表
                    enemies.Add(m_enemyAircrafts[i]);
                }
                if (enemies.Count > 0)
                {
                    Aircraft target = enemies[Random.Range(0, enemies.Count)];
                    // The pick starts out random, then switches to the local player with chance
                    // m_ai/10 when the player is in range.
                    if (enemies.Contains(Aircraft.Self) && Random.Range(0, 10) < m_ai)
                    {
                        target = Aircraft.Self;
                    }
                    m_aircraftControl.Shoot(skillSlot.shootType, target, true, 1);
                    return true;
                }
            }
        }

        if (skillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44610))
        {
            if (m_enemyAircrafts.Count > 0)
            {
                Aircraft target = null;
                float attackRange = config.AttackRange;
                for (int i = 0; i < m_enemyAircrafts.Count; i++)
                {
                    float distance = m_enemyAircrafts[i].Distance - m_aircraftControl.Distance;
                    // A target must be more than 25% and less than 100% of the range ahead; for
                    // range 200 that is between 50 and 200.
                    if (distance < attackRange && distance > 0.25f * attackRange)
                    {
                        //挑最远的目标
                        if (target == null || distance > target.Distance - m_aircraftControl.Distance)
                        {
                            target = m_enemyAircrafts[i];
                        }
                        // As in FindEnemy, the loop may stop early and keep the local player as
                        // the current farthest pick.
                        if (target.IsSelfPlayer() && Random.Range(0, 10) < m_ai)
                        {
                            break;
                        }
                    }
                }
                if (target != null)
                {
                    //攻击目标
                    m_aircraftControl.Shoot(skillSlot.shootType, target, true, 1);
                    return true;
                }
            }
        }

        if (skillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45368))
        {
            if (m_enemyAircrafts.Count > 0)
            {
                //碰撞半径
                float radius = config.DamageRadius + config.DamageRadiusDelta;
                for (int i = 0; i < m_enemyAircrafts.Count; i++)
                {
                    float length = m_enemyAircrafts[i].Distance - m_aircraftControl.Distance;
                    Vector3 vector = m_enemyAircrafts[i].transform.position - transform.position;
                    Vector3 forward = transform.forward;
                    float angle = Vector3.Angle(vector, forward);
                    //偏离航线的距离
                    if (Mathf.Tan(angle * Mathf.Deg2Rad) * length < radius)
                    {
                        m_aircraftControl.Shoot(skillSlot.shootType, null, true, 1);
                        return true;
                    }
                }
            }
        }

        if (skillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45392))
        {
            //身后敌机多于两架
            if (m_rearAircrafts.Count > 2)
            {
                m_aircraftControl.Shoot(skillSlot.shootType, null, true, 1);
                return true;
            }
        }

        if (skillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44682))
        {
            // This is used only when Rank is below the aircraft count minus 3, and then only if
            // the raycast over twice the skill's MoveSpeed hits solid geometry.
            if (m_aircraftControl.Rank < m_Allaircrafts.Count - 3)
            {
                //前方有障碍物
                if (Physics.Raycast(transform.position, transform.forward, config.MoveSpeed * 2, GameLayers.SolidMask))
                {
                    m_aircraftControl.Shoot(skillSlot.shootType, null, true, 1);
                    return true;
                }
            }
        }

        if (skillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45416))
        {
            float radius = config.DamageRadius + config.DamageRadiusDelta;
            // Any other aircraft counts here, teammates included, and distance is the
            // straight-line distance rather than the path distance.
            for (int i = 0; i < m_Allaircrafts.Count; i++)
            {
                if (m_Allaircrafts[i] == m_aircraftControl)
                {
                    continue;
                }
                Vector3 vector = m_Allaircrafts[i].transform.position - transform.position;
                float length = vector.magnitude;
                if (length < radius)
                {
                    m_aircraftControl.Shoot(skillSlot.shootType, null, true, 1);
                    return true;
                }
            }
        }

        // No rule matched this slot's id, so the caller moves on to the next option.
        return false;
    }

    /// <summary>
    /// 刷新前方和身后的敌机
    /// </summary>
    private void RefreshEnemies()
    {
        m_enemyAircrafts.Clear();
        m_rearAircrafts.Clear();

        for (int i = 0; i < m_Allaircrafts.Count; i++)
        {
            Aircraft a = m_Allaircrafts[i];
            // Dead, finished, same-team and unscouted stealthed aircraft are never added to either
            // list.
            if (a == m_aircraftControl) continue;

            if (a.IsDead() || a.IsFinished()) continue;

            //判断是否是友方
            if (a.TeamID == m_aircraftControl.TeamID) continue;

            //隐身且没有被侦察到
            if (a.HasState(BufferState.Stealth) && !a.BeScouted(m_aircraftControl)) continue;

            float distance = a.Distance - m_aircraftControl.Distance;
            Vector3 vector = a.transform.position - transform.position;
            Vector3 forward = transform.forward;

            float angle = Vector3.Angle(vector, forward);

            // A path distance of exactly 0 counts as behind.
            if (distance > 0)
            {
                if (angle < 30)
                {
                    //判断障碍物
                    if (Physics.Linecast(transform.position, m_Allaircrafts[i].transform.position, GameLayers.SolidMask))
                    {
                        continue;
                    }
                    m_enemyAircrafts.Add(a);
                }
            }
            else
            {
                m_rearAircrafts.Add(a);
            }
        }
    }

    /// <summary>
    /// 技能持有超过5秒时释放或丢弃
    /// </summary>
    private bool UseExpiredSkill()
    {
        bool useLeft = false;
        bool useRight = false;

        SkillSlot leftSkillSlot = m_aircraftControl.LeftSkillSlot;
        SkillSlot rightSkillSlot = m_aircraftControl.RightSkillSlot;

        // When both slots hold skills and the left one is over 5 s old, the left is used only if
        // its id is one of the five listed; otherwise the right is used if it is also over 5 s
        // old. A lone filled slot is used whenever it is over 5 s old.
        if (rightSkillSlot.On && leftSkillSlot.On)
        {
            if (Time.time - leftSkillSlot.SetTime > 5f)
            {
                if (leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45392)
                    || leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45438)
                    || leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45466)
                    || leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45416)
                    || leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44682))
                {
                    useLeft = true;
                }
                else if (Time.time - rightSkillSlot.SetTime > 5f)
                {
                    useRight = true;
                }
            }
            else if (Time.time - rightSkillSlot.SetTime > 5f)
            {
                useRight = true;
            }
        }
        else if (leftSkillSlot.On && Time.time - leftSkillSlot.SetTime > 5f)
        {
            useLeft = true;
        }
        else if (rightSkillSlot.On && Time.time - rightSkillSlot.SetTime > 5f)
        {
            useRight = true;
        }

        if (useLeft)
        {
            // One id is fired with no target. Every other expired skill is handed to Burn instead
            // of being aimed.
            if (leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45466))
            {
                m_aircraftControl.Shoot(leftSkillSlot.shootType, null, true, 1);
            }
            else
            {
                m_aircraftControl.Burn(leftSkillSlot.shootType);
            }
            return true;
        }

        if (useRight)
        {
            if (rightSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45466))
            {
                m_aircraftControl.Shoot(rightSkillSlot.shootType, null, true, 1);
            }
            else
            {
                m_aircraftControl.Burn(rightSkillSlot.shootType);
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// 前方路线偏转不大时加速
    /// </summary>
    /// <returns></returns>
    private bool TryOverLoad()
    {
        float speed;

        Vector3 pos;
        Quaternion rot = Quaternion.identity;
        int index = 0;

        Vector3 tarForward;
        Vector3 forward;
        float angle;

        // The boost is considered only with more than 20% of max energy.
        if (m_aircraftControl.Energy > m_aircraftControl.MaxEnergy * 0.2f)
        {
            // This is the distance covered at top speed while spending 20% of energy. For example,
            // MaxSpeed 50, MaxEnergy 100 and 10 energy per second give 2 s and 100 units.
            speed = m_aircraftControl.MaxSpeed * (m_aircraftControl.MaxEnergy * 0.2f / GlobalVar.Const.BoostEnergyConsumPerSecond1);

            pos = Vector3.zero;
            m_aircraftControl.m_racePath.PositionFromDistance(m_aircraftControl.Distance + speed, ref pos, ref rot, ref index);

            tarForward = pos - transform.position;
            forward = transform.forward;
            angle = Vector3.Angle(tarForward, forward);

            if (angle < 60)
            {
                m_aircraftControl.OverLoad();

                // The integer Range returns 0, 1 or 2, so one time in three OverLoad is called a
                // second time.
                int t = Random.Range(0, 3);
                if (t == 0)
                {
                    m_aircraftControl.OverLoad();
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 受到威胁时释放技能或翻滚躲避
    /// </summary>
    /// <param name="tracked">是否被追踪</param>
    /// <param name="distance">追踪者的距离</param>
    private void OnThreatened(bool tracked, float distance = 0f)
    {
        // A shield, an active dash, death-match mode or a will below 1 all suppress any reaction.
        if (m_aircraftControl.Shield > 0f) return;

        if (m_aircraftControl.HasState(BufferState.Dash)) return;

        if (GameInfo.subMode == Protocols.GameSubMode.DeathMatch) return;

        if (m_skillWill < 1f) return;

        SkillSlot leftSkillSlot = m_aircraftControl.LeftSkillSlot;
        if (leftSkillSlot.On)
        {
            // The left slot is checked before the right; either slot holding one of these two ids
            // fires at once and spends the will.
            if (leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45438) || leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45466))
            {
                m_aircraftControl.Shoot(leftSkillSlot.shootType, null, true, 1);
                m_skillWill = 0f;
                return;
            }
        }

        SkillSlot rightSkillSlot = m_aircraftControl.RightSkillSlot;
        if (rightSkillSlot.On)
        {
            if (rightSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45438) || rightSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45466))
            {
                m_aircraftControl.Shoot(rightSkillSlot.shootType, null, true, 1);
                m_skillWill = 0f;
                return;
            }
        }

        // Attack events arrive untracked, so they can trigger only the defensive skills above and
        // never a roll.
        if (!tracked) return;

        if (m_aircraftControl.Energy < GlobalVar.Const.EscapeEnergyConsum) return;

        float nearTime = GlobalVar.NearAttackTime;

        if (m_rollDelay == 0f)
        {
            // The decision is made once per threat. It stays -1 (no dodge) unless the m_ai/10 roll
            // picks a threshold, and in that case the coroutine below clears it later.
            m_rollDelay = -1f;
            if (Random.Range(0, 10) < m_ai)
            {
                //精确躲避的几率
                float chance = m_ai * 0.1f / 2f + 0.05f;
                bool precise = Random.Range(0f, 1f) <= chance;
                m_rollDelay = 0f;
                if (distance < nearTime / 4f)
                {
                    // Setting the threshold to the current distance makes the check below pass on
                    // this same call.
                    m_rollDelay = distance;
                }
                else if (precise)
                {
                    m_rollDelay = Random.Range(nearTime / 4f, nearTime);
                    // This keeps the precise threshold between nearTime/4 and the current
                    // distance.
                    m_rollDelay = Mathf.Clamp(m_rollDelay, nearTime / 4f, distance);
                }
                else if (Time.frameCount % 2 == 0 && distance >= nearTime)
                {
                    m_rollDelay = Random.Range(nearTime, distance);
                }
                else
                {
                    m_rollDelay = Random.Range(0f, nearTime / 4f);
                }
            }
            else
            {
                StartCoroutine(ResetRollDelay(distance + 1f));
            }
        }

        // While the value is -1, this fails for any distance of 0 or more, so no roll happens.
        if (distance <= m_rollDelay)
        {
            // Frame parity picks the roll direction.
            m_aircraftControl.Roll(Time.frameCount % 2 == 0, 1f);
            m_rollDelay = 0f;
            m_skillWill = 0f;
        }
    }

    private IEnumerator ResetRollDelay(float delay)
    {
        // Waits distance + 1 seconds before allowing a new dodge decision.
        yield return new WaitForSeconds(delay);
        m_rollDelay = 0f;
    }

    private void OnTracked(Aircraft pursuer, TrackState ts, float distance, FXBase trackFx)
    {
        // Only pursuers closer than twice NearAttackTime count as a threat.
        if (distance < GlobalVar.NearAttackTime * 2f)
        {
            OnThreatened(true, distance);
        }
    }

    private void OnAttackedEvent(string foo)
    {
        // Only these three attack ids raise an untracked threat; any other id is ignored.
        bool flag = foo == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44682);
        if (flag)
        {
            OnThreatened(false, 0f);
        }
        else
        {
            bool flag2 = foo == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730);
            if (flag2)
            {
                OnThreatened(false, 0f);
            }
            else
            {
                bool flag3 = foo == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44610);
                if (flag3)
                {
                    OnThreatened(false, 0f);
                }
            }
        }
    }

    private void GetSkillIds()
    {
        List<string> list = new List<string>();
        List<string> list2 = new List<string>();
        string[] skillIds = ConfigManager.GetSkillIds();
        string[] array = skillIds;
        for (int i = 0; i < array.Length; i++)
        {
            string id = array[i];
            SkillConfig skillConfig = ConfigManager.GetSkillConfig(id);
            // Upgradable skills go into the first list, and those that also have an attack range,
            // or match the one listed id, go into the second list too.
            bool flag2 = skillConfig.Upgradable > 0L;
            if (flag2)
            {
                list.Add(id);
                bool flag = skillConfig.AttackRange > 0L;
                bool flag3 = id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44520);
                if (flag || flag3)
                {
                    list2.Add(id);
                }
            }
        }
        m_upSkillIds = list.ToArray();
        m_attackSkillIds = list2.ToArray();
    }

    /// <summary>
    /// 剩余能量足够冲到终点时加速
    /// </summary>
    private void BoostToEnd()
    {
        float leftDistance = m_endDistance - m_aircraftControl.Distance;
        // This is the distance covered at top speed while burning all current energy at the second
        // consumption rate. For example, MaxSpeed 50, Energy 40 and rate 20 give 100 units, so it
        // boosts when 100 or fewer remain.
        float boostDistance = m_aircraftControl.MaxSpeed * (m_aircraftControl.Energy / GlobalVar.Const.BoostEnergyConsumPerSecond2);
        if (boostDistance >= leftDistance)
        {
            m_aircraftControl.OverLoad();
        }
    }
}
