/*
 * Runs a bomber wingman that spends its skill as a final act. When the owner dies, a local
 * (non-network) owner holding the matching skill ID triggers UseSkill; otherwise the plane just
 * dies. UseSkill starts a coroutine that waits one frame, reports the skill to the owner and then
 * calls Die. In PVE, damage that takes hit points to zero, or any hit by that same skill ID, also
 * triggers it. In PVP, hits go to the owner, and network results set hit points directly.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using Protocols;
using UnityEngine;

public class WingPlaneBomber : WingPlane
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnOwnerStateChanged(Aircraft _aircraft, BattleState _oldState, BattleState _newState)
	{
		if (_newState == BattleState.Fly)
		{
			Spawn();
		}
		else if (_newState == BattleState.Die)
		{
			if (!_aircraft.IsNetPlayer() && m_skill.ID == "#ezDLkEOOJE_­ñTÀ-ÙZ¦Y-Wq<CÀJ4J5JFUD!CHES}e°.3;RÄKbKE|LfL<M")
			{
				UseSkill(null);
			}
			else
			{
				Die();
			}
		}
		else if (_newState == BattleState.Finish)
		{
			base.gameObject.SetActive(false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void UseSkill(Entity target)
	{
		if (!base.gameObject.activeSelf || !m_skillenable)
		{
			return;
		}
		if (m_skill.ID == "#ezDLkEOOJE_­ñTÀ-ÙZ¦Y-Wq<CÀJ4J5JFUD!CHES}e°.3;RÄKbKE|LfL<M")
		{
			StartCoroutine(WaitForPureFly(target));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator WaitForPureFly(Entity target)
	{
		// The one-frame wait means OnSkill and Die run on the next frame rather than inside the
		// caller's call stack.
		yield return 0;
		if (m_skill.ID == "#ezDLkEOOJE_­ñTÀ-ÙZ¦Y-Wq<CÀJ4J5JFUD!CHES}e°.3;RÄKbKE|LfL<M")
		{
			m_owner.OnSkill(m_skill.ID, target, this);
			Die();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool HitBy(FXBase skill, EResultMask resultType)
	{
		if (GameInfo.gameType == GameType.PVE)
		{
			if (skill.skillConfig.Damage > 0L)
			{
				// Hit points may go negative here before the clamp below. For example, 30 hp
				// taking 50 damage reaches -20, which is then set to 0 before UseSkill runs.
				m_hp -= skill.skillConfig.Damage;
				if (m_hp <= 0f)
				{
					m_hp = 0f;
					UseSkill(null);
				}
			}
			// This check is separate from the damage check, so a hit by this skill ID sets off the
			// bomber even when its damage is zero.
			if (skill.skillId == "#ezDLkEOOJE_­ñTÀ-ÙZ¦Y-Wq<CÀJ4J5JFUD!CHES}e°.3;RÄKbKE|LfL<M")
			{
				m_hp = 0f;
				UseSkill(null);
			}
			if (skill.skillConfig.EnergyCharge > 0L)
			{
				Aircraft aircraft = skill.owner as Aircraft;
				if (aircraft)
				{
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void HitByNet(string skillId, Unit attacker, PlayerResult result, int skillIndex, EResultMask type)
	{
		m_hp = result.wingmanHp;
		if (m_hp <= 0f)
		{
			m_hp = 0f;
			UseSkill(null);
		}
	}
}
