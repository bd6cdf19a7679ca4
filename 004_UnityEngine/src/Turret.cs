/*
 * Base for stationary enemy turrets. Init records the spawn pose and weapon points and registers
 * lighting receivers, and Respawn places the turret at that pose with 400 health. Hits lower
 * health until Die rewards the player, plays an explosion and destroys the object. Weapon points
 * are handed out in turn for each shot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;



public abstract class Turret : Unit
{



	float health;
	Vector3 origin;
	Quaternion rotation;
	Vector3 forward;
	List<Transform> weapons = new List<Transform>();
	int weaponIndex = 0;
	UnityEngineExt.InstancePool fracturePoolRef;

	public void Init(string name, UnityEngineExt.InstancePool fracturePool)
	{


		InitUnit(name, 0, PlaneType.aiPlayer, -1, true);

		fracturePoolRef = fracturePool;

		origin = transform.position;
		rotation = transform.rotation;
		forward = rotation*Vector3.forward;

		// This includes the turret's own transform, and every transform whose name has the weapon
		// prefix becomes a weapon point.
		var transforms = transform.GetComponentsInChildren<Transform>();




		foreach (var trans in transforms)
		{
			if (trans.name.StartsWithPrefix(GlobalVar.Const.TurretWeaponPointPrefix))
				weapons.Add(trans);


		}


		gameObject.GetUniqueMaterial();

		ShadowManager.AddReceiver(gameObject);

		IndirectLightManager.AddReceiver(gameObject);


	}

	/// <summary>Called each frame of the race: a turret still disabled from CreateTurret is switched on and spawned.</summary>
	public void CheckRespawn()
	{
		if (!enabled)
		{
			enabled = true;
			Respawn();
		}
	}

	#region Overrides of Unit

	public override bool IsValid()
	{
		return health > 0f;
	}

	public override bool HitBy(FXBase skill, Protocols.EResultMask resultType)
	{
		if (skill)
			health -= skill.skillConfig.Damage;
		else
			health = 0f;

		if (health <= 0f)
		{

			Die(skill ? skill.skillId : string.Empty);
		}

		return true;
	}

	public virtual void Respawn()
	{

		gameObject.SetActive(true);
		transform.position = origin;
		transform.rotation = rotation;
		// IsValid stays true until damage brings this to zero or below.
		health = 400f;
	}


	protected void Die(string skillID = "")
	{
		health = 0f;

		// Kills by this skill give the player no energy.
		if (skillID != GlobalVar.Const.GameProLightningSkill)
			Aircraft.Self.Energy += (int)GlobalVar.Const.KillingEnergyCharge;

		Singleton<EffectManager>.Instance.ExplosionAt(transform, Vector3.zero, fracturePoolRef, true);

		SingletonTemplate<PVEGameModeManager>.Instance.OnTurretorNPCKilled();

		Destroy(gameObject);
	}


	protected void Shoot(string skillID, Aircraft target)
	{
		List<Entity> targets = new List<Entity>();
		targets.Add(target);
		sfxManager.PlayLocalSkill(skillID, targets, null);
	}

	public override Transform GetWeaponPoint(SkillConfig skillConfig, bool use = false)

	{


		if (weapons.Count == 0)
		{
			Debug.LogErrorFormat("Cannot find weaponpoint for turret {0}", Name);
			return transform;
		}

		// Wrapping before use keeps the index in range, so with 3 points successive calls return
		// points 0, 1, 2, then 0 again.
		weaponIndex %= weapons.Count;


		return weapons[weaponIndex++];
	}



	protected override void OnDestroy()
	{
		base.OnDestroy();

		// Pairs with the registrations made in Init.
		ShadowManager.RemoveReceiver(gameObject);
		IndirectLightManager.RemoveReceiver(gameObject);
	}

	#endregion
}
