/*
 * Runs the match rules and scoring for four single-player sub-modes, chosen by GameInfo.subMode.
 * Init must run first: it reads the campaign config and sets up state for the active sub-mode,
 * then Update advances that state each frame while m_bActive is true. A shared keeper respawn
 * timer is armed by Init in boss and pioneer matches and by SetKeeperRelive. Callbacks for kills,
 * boss defeat, lives and keeper relive feed fields that Update and GetStars read. GetStars turns
 * the max lead time or destruction rate into a star count against the config thresholds.
 */
using Protocols;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PVEGameModeManager : SingletonTemplate<PVEGameModeManager>
{
	private bool m_bActive;
	private CampaignConfig m_campaignConfig;
	/// <summary>
	/// Time.time at which Update respawns the keeper. Zero means no respawn is pending, and Update
	/// resets it to zero once it fires.
	/// </summary>
	private float m_keeperReliveTime;
	/// <summary>
	/// Seconds left before Update checks knockout ranks. float.MaxValue after the local player's
	/// elimination keeps it from running out again.
	/// </summary>
	private float m_knockOutTime;
	private bool m_isLeading;
	private float m_leadTime;
	private float m_maxLeadTime;
	private List<MeshRenderer> m_turretRenderers;
	private List<MeshRenderer> m_countedRenderers;
	/// <summary>
	/// Ratio of kills to the total target count, exposed as an integer percent by DestructionRate.
	/// </summary>
	private float m_destructionRate;
	private int m_KillCount;
	private int m_TotalCount;
	private Keeper m_Keeper;
	private bool m_bossSkillAdded;
	private float m_bossMaxHp;
	/// <summary>
	/// Death limit for the boss match. Zero or less disables the check, and Update sets it to -1
	/// after ending the match so the check fires once.
	/// </summary>
	private int m_lifes;
	/// <summary>
	/// Time at which Update applies the boss win. Zero means no win is scheduled.
	/// </summary>
	private float m_bossModeWinTime;

	public float LeadTime
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return m_leadTime;
		}
	}

	public float MaxLeadTime
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return m_maxLeadTime;
		}
	}

	public int TotalCount
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return m_TotalCount;
		}
	}

	public int KillCount
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return m_KillCount;
		}
	}

	public int DestructionRate
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Truncates rather than rounds, so a rate of 0.456 reads as 45.
			return (int)(this.m_destructionRate * 100f);
		}
	}

	public float BosseMaxHp
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			// Keeps the value non-zero until Update first respawns the keeper and captures its
			// MaxHP.
			return (this.m_bossMaxHp == 0f) ? 1f : this.m_bossMaxHp;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Init()
	{
		this.m_bActive = true;
		this.m_campaignConfig = SingletonTemplate<MySceneManager>.Instance.m_campaignConfig;
		this.m_keeperReliveTime = 0f;
		switch (GameInfo.subMode)
		{
			case GameSubMode.StrafeMode:
			{
				this.m_destructionRate = 0f;
				this.m_KillCount = 0;
				// Records each turret's first child MeshRenderer. Update counts it as a target
				// once it is seen enabled.
				List<Turret> turrets = Singleton<BattleRoom>.Instance.Turrets;
				this.m_turretRenderers = new List<MeshRenderer>();
				this.m_countedRenderers = new List<MeshRenderer>();
				foreach (Turret turret in turrets)
				{
					this.m_turretRenderers.Add(turret.GetComponentInChildren<MeshRenderer>());
				}
				break;
			}
			case GameSubMode.KnockOutMode:
				// The constants are in milliseconds and are summed, then converted to seconds. For
				// example, 3000 + 60000 + 5000 gives 68 seconds.
				this.m_knockOutTime = (GlobalVar.Const.KnockoutPrewarmTime + GlobalVar.Const.KnockoutRoundTime + GlobalVar.Const.StartWaitTime) / 1000f;
				Singleton<BattleRoom>.Instance.KnockOutCoutDown(Singleton<PlayerManager>.Instance.ServerTime, true);
				break;
			case GameSubMode.BossMode:
				this.m_keeperReliveTime = Time.time + GlobalVar.Const.StartWaitTime / 1000L;
				this.m_bossSkillAdded = false;
				break;
			case GameSubMode.PioneerMode:
				this.m_isLeading = false;
				this.m_leadTime = 0f;
				this.m_maxLeadTime = 0f;
				// Pioneer matches respawn the keeper 30 seconds after Init.
				this.m_keeperReliveTime = Time.time + 30f;
				break;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (!this.m_bActive)
		{
			return;
		}
		if (this.m_keeperReliveTime != 0f && Time.time >= this.m_keeperReliveTime)
		{
			Unit unit = Singleton<BattleRoom>.Instance.GetUnitByID(Singleton<BattleRoom>.Instance.KeeperId);
			if (unit && unit is Keeper)
			{
				unit.Respawn(Vector3.zero, Vector3.zero);
				// The keeper reference and max HP are captured only on the first respawn. Later
				// respawns reuse them.
				if (!this.m_Keeper)
				{
					this.m_Keeper = unit as Keeper;
					this.m_bossMaxHp = this.m_Keeper.MaxHP;
				}
			}
			else
			{
				Debug.LogError("Keeper unit not found");
			}
			this.m_keeperReliveTime = 0f;
		}
		switch (GameInfo.subMode)
		{
			case GameSubMode.KnockOutMode:
				// Ranks are checked only after the countdown, driven by smoothDeltaTime, has run
				// out.
				if (this.m_knockOutTime > 0f)
				{
					this.m_knockOutTime -= Time.smoothDeltaTime;
					break;
				}
				// Walks the aircraft list backwards and skips any aircraft whose State value is 4
				// or more.
				for (int i = Singleton<BattleRoom>.Instance.m_aircrafts.Count - 1; i >= 0; i--)
				{
					Aircraft aircraft = Singleton<BattleRoom>.Instance.m_aircrafts[i];
					if ((int)aircraft.State >= 4)
					{
						continue;
					}
					// A rank-1 aircraft finishes with a loss and deactivates the manager, so later
					// Updates return early.
					if (aircraft.Rank == 1)
					{
						this.m_knockOutTime = 0f;
						aircraft.Finish(false);
						this.m_bActive = false;
						Debug.LogError(aircraft.name + ":Rank=0");
						if (aircraft != Aircraft.Self)
						{
							aircraft.OverloadFactor = 0.6f;
						}
					}
					else if (aircraft.Rank == 0)
					{
						// At rank 0, only the local player is finished, and it finishes with a
						// win.
						if (aircraft == Aircraft.Self)
						{
							aircraft.Finish(true);
						}
					}
					else
					{
						// Any other rank is eliminated. If it is the local player, the countdown
						// is parked. Otherwise a new round timer and countdown start, and the
						// return ends the scan, so at most one aircraft is eliminated per round.
						Debug.LogError(aircraft.name + ":Rank=0");
						aircraft.Finish(false);
						if (aircraft == Aircraft.Self)
						{
							this.m_knockOutTime = float.MaxValue;
						}
						else
						{
							aircraft.OverloadFactor = 0.6f;
							this.m_knockOutTime = GlobalVar.Const.KnockoutRoundTime / 1000f;
							Singleton<BattleRoom>.Instance.KnockOutCoutDown(Singleton<PlayerManager>.Instance.ServerTime, false);
						}
						return;
					}
				}
				break;
			case GameSubMode.PioneerMode:
			{
				// The aircraft at index 0 is treated as the leader. A lead starts only when it is
				// the local player and is more than 30 distance units ahead of index 1.
				Aircraft first = Singleton<BattleRoom>.Instance.m_aircrafts[0];
				if (!this.m_isLeading)
				{
					if (first == Aircraft.Self)
					{
						Aircraft second = Singleton<BattleRoom>.Instance.m_aircrafts[1];
						if (first.Distance - second.Distance > 30f)
						{
							this.m_isLeading = true;
						}
					}
				}
				else if (first == Aircraft.Self)
				{
					this.m_leadTime += Time.deltaTime;
				}
				else
				{
					// Losing first place drains the lead time. For example, a 5-second lead needs
					// 5 seconds behind before it resets.
					this.m_leadTime -= Time.deltaTime;
					if (this.m_leadTime <= 0f)
					{
						this.m_isLeading = false;
						this.m_leadTime = 0f;
					}
				}
				// GetStars scores the maximum lead time reached, not the current one.
				if (this.m_leadTime > this.m_maxLeadTime)
				{
					this.m_maxLeadTime = this.m_leadTime;
				}
				break;
			}
			case GameSubMode.StrafeMode:
			{
				// Nothing is tracked until the local player's State reaches 2.
				if ((int)Aircraft.Self.State < 2)
				{
					break;
				}
				// Grants REPAIR whenever energy is full and the skill is not already held.
				if (Aircraft.Self.Energy == Aircraft.Self.MaxEnergy && !Aircraft.Self.HaveSkill("REPAIR"))
				{
					Aircraft.Self.PowerUp("REPAIR");
				}
				foreach (MeshRenderer meshRenderer in this.m_turretRenderers)
				{
					// The Contains check counts each turret once. A destroyed renderer fails
					// Unity's bool check, but once counted it stays in the total.
					if (meshRenderer && meshRenderer.enabled && !this.m_countedRenderers.Contains(meshRenderer))
					{
						this.m_countedRenderers.Add(meshRenderer);
					}
				}
				// The total is the live NPC count plus the turrets counted so far.
				this.m_TotalCount = Singleton<NpcManager>.Instance.GetNPCCount() + this.m_countedRenderers.Count;
				this.m_destructionRate = (float)this.m_KillCount / (float)this.m_TotalCount;
				break;
			}
			case GameSubMode.BossMode:
				// The boss skill is added once, after the keeper has been captured.
				if (this.m_Keeper && !this.m_bossSkillAdded)
				{
					Aircraft.Self.AddBossModeSkill();
					this.m_bossSkillAdded = true;
				}
				// For example, with 3 lives the third death ends the match with a loss.
				if (this.m_lifes > 0 && Aircraft.Self.Deaths >= this.m_lifes)
				{
					Aircraft.Self.Finish(false);
					this.m_lifes = -1;
				}
				if (this.m_bossModeWinTime != 0f && Time.time >= this.m_bossModeWinTime)
				{
					Aircraft.Self.Finish(true);
					this.m_bossModeWinTime = 0f;
				}
				break;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void BossModeWin()
	{
		if (GameInfo.subMode != GameSubMode.BossMode)
		{
			return;
		}
		// The win is scheduled 3 seconds later, and only once the keeper's HP is zero or below.
		if (this.m_Keeper.HP > 0f)
		{
			return;
		}
		this.m_bossModeWinTime = Time.time + 3f;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int GetStars()
	{
		int num = 0;
		// Stars are given only when the config's SubMode string matches the current sub-mode's
		// name.
		if (this.m_campaignConfig == null || this.m_campaignConfig.SubMode != GameInfo.subMode.ToString())
		{
			return num;
		}
		switch (GameInfo.subMode)
		{
		case GameSubMode.PioneerMode:
			// Each threshold passed adds a star, stopping at the first miss. With thresholds 10,
			// 20, 30, 40 and 50 and a max lead of 25, the result is 2.
			if (this.m_maxLeadTime < this.m_campaignConfig.Value1)
			{
				return num;
			}
			num++;
			if (this.m_maxLeadTime < this.m_campaignConfig.Value2)
			{
				return num;
			}
			num++;
			if (this.m_maxLeadTime < this.m_campaignConfig.Value3)
			{
				return num;
			}
			num++;
			if (this.m_maxLeadTime < this.m_campaignConfig.Value4)
			{
				return num;
			}
			num++;
			if (this.m_maxLeadTime < this.m_campaignConfig.Value5)
			{
				return num;
			}
			num++;
			return num;
		case GameSubMode.StrafeMode:
			// Compares the integer percent, not the raw ratio.
			if (this.DestructionRate < this.m_campaignConfig.Value1)
			{
				return num;
			}
			num++;
			if (this.DestructionRate < this.m_campaignConfig.Value2)
			{
				return num;
			}
			num++;
			if (this.DestructionRate < this.m_campaignConfig.Value3)
			{
				return num;
			}
			num++;
			if (this.DestructionRate < this.m_campaignConfig.Value4)
			{
				return num;
			}
			num++;
			if (this.DestructionRate < this.m_campaignConfig.Value5)
			{
				return num;
			}
			num++;
			return num;
		}
		// Other sub-modes earn no stars.
		return 0;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnTurretorNPCKilled()
	{
		// Raises the numerator of the destruction rate.
		this.m_KillCount++;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		// Stops all Update processing.
		this.m_bActive = false;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int GetBossHp()
	{
		if (this.m_Keeper)
		{
			// HP is truncated to an integer. Before the keeper is captured, the result is 0.
			return (int)this.m_Keeper.HP;
		}
		return 0;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SetKeeperRelive()
	{
		// Schedules a respawn that Update carries out once the time passes.
		this.m_keeperReliveTime = Time.time + GlobalVar.Const.KeeperReliveTime;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SetBossModeLife(int lifes)
	{
		// A positive value turns on the death limit checked in Update.
		this.m_lifes = lifes;
	}
}
