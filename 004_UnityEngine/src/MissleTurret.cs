/*
 * Each frame, aims a missile turret at the local player's aircraft and fires at it. This happens
 * only when the turret is alive, faces the aircraft, is within range and may attack it, with a
 * timer spacing the volleys.
 */
using UnityEngine;



public class MissleTurret : Turret
{



	float startShootingTime;
	Transform machineRack;
	Transform yRack;



	Vector3 upVec;

	public void Start()
	{
		yRack = transform.GetChild(0).GetChild(0);
		// Captured once, so the turning plane stays fixed while yRack rotates.
		upVec = yRack.up;
		machineRack = transform.Find("machine_rack");
	}

	#region Overrides of Unit



	protected override void Update()
	{
		base.Update();

		if (!IsValid())
			return;

		if (!Aircraft.Self)
			return;

		Vector3 dist = Aircraft.Self.transform.position - transform.position;
		float dis = dist.magnitude;

		dist /= dis;

		// A dot product below 0.5 means the aircraft is more than 60 degrees off the turret's
		// forward.
		if (Vector3.Dot(transform.forward, dist) < 0.5f)
			return;

		if (dis > 700f)
			return;

		if (!Aircraft.Self.IsAttackableBy(this, false, false))
			return;

		// Flattening onto this plane keeps the rack turning only about its initial up axis.
		Vector3 lookVec = Vector3.ProjectOnPlane(dist, upVec);

		Quaternion lookRot = Quaternion.LookRotation(lookVec);

		yRack.rotation = Quaternion.SlerpUnclamped(yRack.rotation, lookRot, Time.deltaTime * 10f);

		if (Time.time < startShootingTime)
			return;

		if (Physics.Linecast(transform.position, Aircraft.Self.transform.position, GameLayers.SolidMask))
		{

			// A blocked line of sight retries after 0.5 to 1 seconds, while a fired volley waits 5
			// to 6 seconds.
			startShootingTime = Time.time + Random.Range(0.5f, 1f);
			return;
		}

		startShootingTime = Time.time + Random.Range(5f, 6f);

		Shoot(GlobalVar.Const.missleShootingFX, Aircraft.Self);

		int i;
		ParticleSystem missile;
		ParticleSystem[] missiles = machineRack.GetComponentsInChildren<ParticleSystem>();

		for (i = 0; i < missiles.Length; ++i)
		{
			missile = missiles[i];

			missile.Play();
		}

		AnimationParameter animationParameter = machineRack.GetComponent<AnimationParameter>();
		animationParameter.TuneLightIntensityBySize(machineRack.GetComponent<Light>(), true);
	}


	#endregion
}
