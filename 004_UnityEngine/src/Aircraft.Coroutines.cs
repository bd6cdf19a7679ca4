/*
 * Coroutines for the aircraft's timed behaviour: a five-shot alternating-wing burst, repeated
 * casting of the equipped skill slot, a two-second repeating local effect, a delayed respawn and a
 * looping death camera. Each one waits with WaitForSeconds between steps. The skill-slot routine
 * clears m_normalShootRoutine when its loop ends.
 */
using Protocols;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 飞机(蜻蜓)
/// </summary>
public partial class Aircraft : Unit
{
    private struct DashInfo
    {
        public bool isLeft;
        public string skillId;
        public GameObject dash;
    }

    private IEnumerator CartwheelCoroutine(Unit target)
    {
        int count = 5;
        DashInfo dashInfo;
        while (count > 0)
        {
            yield return new WaitForSeconds(0.1f);
            // Ends the burst early if the aircraft leaves the Fly state during any 0.1 s wait.
            if (State != BattleState.Fly)
            {
                break;
            }
            dashInfo = new DashInfo();
            // count runs from 5 down to 1, so isLeft goes false, true, false, true, false.
            dashInfo.isLeft = count % 2 == 0;
            dashInfo.skillId = "45014";
            m_wingWeapons.Add(new WingWeapon { isLeft = dashInfo.isLeft, skillId = dashInfo.skillId, model = dashInfo.dash });
            OnSkill("45014", target);
            count--;
        }
    }

    //装备技能（专属技能）
    private IEnumerator PerformSkillSlotCoroutine(Unit customTarget)
    {
        // Caps a run at 50 casts; the loop also ends when the slot is off or Verify(false) fails.
        int count = 50;
        while (true)
        {
            if (!m_normalSkillSlot.On)
            {
                break;
            }
            if (!m_normalSkillSlot.Verify(false))
            {
                break;
            }
            if (count <= 0)
            {
                break;
            }
            count--;

            OnSkill(m_normalSkillSlot.Id, customTarget);

            m_normalSkillSlot.Use();
            yield return new WaitForSeconds(m_normalSkillSlot.CD);
        }
        m_normalShootRoutine = null;
    }

    private IEnumerator CheckDangerTarget()
    {
        float now_time = Time.time;
        while (true)
        {
            // Plays the effect about every 0.1 s for 2 s, roughly 20 times.
            if (Time.time - now_time >= 2)
            {
                break;
            }
            sfxManager.PlayLocalSkill("1001001", new List<Entity>(), OMyuPmGEk8());
            yield return new WaitForSeconds(0.1f);
        }
    }

    //进行复活
    private IEnumerator DoRelive()
    {
        // Scaling by timeScale makes the wait about ReliveTime real seconds; for example, 5 at
        // timeScale 2 waits 10 scaled seconds.
        yield return new WaitForSeconds(ReliveTime * Time.timeScale);
        Respawn();
    }

    //死亡表现
    IEnumerator DoShowDead()
    {
        yield return 0;
        CameraControl.Instance.Animate(transform, Vector3.zero, transform, uwDu1iIoGj(), 80f, 0f);
        Vector3 v = Vector3.zero;
        while (true)
        {
            v = uwDu1iIoGj();
            CameraControl.Instance.Animate(transform, Vector3.zero, transform, v, 80f, 20f);
            // Re-aims the camera every 20 s and never exits on its own.
            yield return new WaitForSeconds(20f);
        }
    }
}
