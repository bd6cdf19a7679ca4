/*
 * Drives a defender wingman whose weapon point hangs under a rotating pivot, so its shots leave
 * from wherever the pivot aims. Each frame, Update turns the pivot. For the local player, it
 * matches the camera when the camera looks backward and otherwise eases toward the owner's
 * heading. For a network player, it eases toward the rotation last passed to Rotate when the
 * back-camera flag is set. UseSkill fires after a random delay under half a second, and network
 * replays launch from the same point.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class WingPlaneDefender : WingPlane
{
	private float m_floatValue;

	private GameObject m_weaponPoint;

	private Transform m_pivot;

	private Quaternion m_targetRotation;

	private bool m_useBackCamera;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		Vector3 position = base.transform.Find("#ezDLkEOOJE_<SÚ§ä2åÔäeØô{¬Ç").position;
		m_pivot = base.transform.Find("#ezDLkEOOJE_à	¤Ä{°ä@À°¡Ûñ_r@[@×_o[_{²ñSÌ");
		// The object is parented to the pivot before it is moved to the found child's world
		// position, so it keeps that offset as the pivot rotates.
		m_weaponPoint = new GameObject("#ezDLkEOOJE_à	¤Ä{°ä@À°¡Ûñ_r@[@×_o[_{²ñSÌ");
		m_weaponPoint.transform.SetParent(m_pivot);
		m_weaponPoint.transform.position = position;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void UseSkill(Entity target)
	{
		if (!base.gameObject.activeSelf || !m_skillenable)
		{
			return;
		}
		StartCoroutine(DelayUseSkill(target));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Update()
	{
		base.Update();
		if (Owner.IsSelfPlayer())
		{
			if (CameraControl.Instance && CameraControl.Instance.Backward)
			{
				m_pivot.forward = CameraControl.Instance.transform.forward;
			}
			else
			{
				// The Lerp factor is smoothDeltaTime times 3. At about 60 fps that is 0.05, so
				// each frame closes roughly 5% of the gap to the owner's heading.
				m_pivot.forward = Vector3.Lerp(m_pivot.forward, Owner.transform.forward, Time.smoothDeltaTime * 3f);
			}
		}
		else if (Owner.IsNetPlayer())
		{
			if (m_useBackCamera)
			{
				m_pivot.rotation = Quaternion.Lerp(m_pivot.rotation, m_targetRotation, Time.smoothDeltaTime * 3f);
			}
			else
			{
				m_pivot.forward = Vector3.Lerp(m_pivot.forward, Owner.transform.forward, Time.smoothDeltaTime * 3f);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Rotate(Quaternion rotate, bool usebackCamera)
	{
		m_targetRotation = rotate;
		m_useBackCamera = usebackCamera;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator DelayUseSkill(Entity target)
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.49f));
		m_owner.OnSkill(m_skill.ID, target, this);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override Transform GetWeaponPoint(SkillConfig skillConfig, bool use = false)
	{
		// The skill config and use flag are ignored, so every skill launches from the
		// pivot-mounted point created in Start.
		return m_weaponPoint.transform;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void UseSkillNet(string skillID, int skillindex, Entity target, Vector3 postion, Quaternion rotation)
	{
		List<Entity> list = new List<Entity>();
		list.Add(target);
		m_owner.sfxManager.PlayRemoteSkill(skillID, skillindex, list, GetWeaponPoint(m_skill).position,
			rotation, this);
	}
}
