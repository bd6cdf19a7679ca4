/*
 * Spawns the skill's prefab as a marker at the weapon point and turns it toward the shot camera
 * every frame. If the prefab fails to load, m_marker stays unset and Update skips it.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngineExt;

public class WingPlaneRadar : WingPlane
{
	private GameObject m_marker;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		GameObject prefab = AssetManager.Load<GameObject>(m_skill.Prefab);
		if (!prefab)
		{
			return;
		}
		m_marker = Instantiate<GameObject>(prefab);
		m_marker.transform.SetParent(GetWeaponPoint(m_skill), false);
		m_marker.transform.localPosition = Vector3.zero;
		m_marker.transform.LookAt(CameraControl.GetShotCamera().transform);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Update()
	{
		base.Update();
		if (m_marker)
		{
			m_marker.transform.LookAt(CameraControl.GetShotCamera().transform);
		}
	}
}
