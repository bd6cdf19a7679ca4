/*
 * Relays power-up-layer trigger contacts to the owner, but only while a skill with the expected ID
 * is set and enabled. Any failed check returns early.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class WingPlaneCatcher : WingPlane
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnTriggerEnter(Collider other)
	{
		if (m_skill == null)
		{
			return;
		}
		if (m_skill.ID != "#ezDLkEOOJE_ÒäËe>Kj¢t<m>¹Õ]¤só6éÏJ6?HO<BDBnÒHS@\\_@çP")
		{
			return;
		}
		if (!m_skillenable)
		{
			return;
		}
		if (other.gameObject.layer != GameLayers.PowerUpLayer)
		{
			return;
		}
		m_owner.OnTriggerEnter(other);
	}
}
