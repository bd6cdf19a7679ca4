/*
 * When the plane is active and enabled and holds the expected skill ID, UseSkill reports the skill
 * to the owner and sets m_usingSkill. Otherwise it does nothing.
 */
using System.Runtime.CompilerServices;

public class WingPlaneDecoy : WingPlane
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void UseSkill(Entity target)
	{
		if (!base.gameObject.activeSelf || !m_skillenable)
		{
			return;
		}
		if (m_skill.ID != "#ezDLkEOOJE_årséÔh87=sN·=>á<r=V|ÏRSTUQNPRxLPLLT@.*1â<pdd.fQuTPV}°X¤LèKç^")
		{
			return;
		}
		m_owner.OnSkill(m_skill.ID, target, this);
		m_usingSkill = true;
	}
}
