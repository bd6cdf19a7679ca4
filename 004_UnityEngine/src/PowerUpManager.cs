/*
 * Tracks pickup items by guid and by object name, hides them when eaten, and shows them again in
 * Update once the server clock reaches their respawn time. In PVE, Eat resolves a pickup locally:
 * armour calls eater.OnSkill, and other items draw a skill by weighted chance for the eater's
 * distance rank, from tables that AddProbabilities builds. In other modes Eat only sends a
 * request, and EatNet applies the reply. While an FXHarvest effect holds an item, that item's
 * position comes from the effect; TryHarvest finds a candidate, Harvest binds it and
 * TryRemoveFromHarvest releases it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngineExt;

public class PowerUpManager
{
	public List<PowerUpInfo> m_powerUpInfos;

	private List<Dictionary<int, string>> m_selfSkills;

	private List<Dictionary<int, string>> m_enemySkills;

	private Dictionary<int, PowerUpInfo> m_infoGuidDic;

	private Dictionary<string, PowerUpInfo> m_infoNameDic;

	private InstancePool m_eatenFxPool;

	private InstancePool m_destroyingFxPool;

	/// <summary>
	/// Running guid counter; pre-increment makes the first guid 1, so 0 is never handed out by this
	/// counter.
	/// </summary>
	private int m_uniqueGuid;

	/// <summary>
	/// Items currently held by a harvest effect; while an entry exists, the effect's transform
	/// stands in for the item's own.
	/// </summary>
	private Dictionary<PowerUpInfo, FXHarvest> m_info2Harvest;

	/// <summary>
	/// Skills granted in PVE, grouped by the eater's distance rank; GetSkillProbability reads them.
	/// </summary>
	private Dictionary<int, List<string>> m_rereIDs;

	/// <summary>
	/// Static, so the lookup built on first use is shared by every manager.
	/// </summary>
	private static Dictionary<string, int> m_skillCounter;

	public PowerUpManager(List<Transform> powerUps)
	{
		m_powerUpInfos = new List<PowerUpInfo>();
		m_selfSkills = new List<Dictionary<int, string>>();
		m_enemySkills = new List<Dictionary<int, string>>();
		m_infoGuidDic = new Dictionary<int, PowerUpInfo>();
		m_infoNameDic = new Dictionary<string, PowerUpInfo>();
		m_info2Harvest = new Dictionary<PowerUpInfo, FXHarvest>();
		m_rereIDs = new Dictionary<int, List<string>>();
		m_eatenFxPool = new InstancePool(AssetManager.Load<GameObject>("Prefabs/FX/FX_Single/Item/FX_item_gain"), 6);
		m_destroyingFxPool = new InstancePool(AssetManager.Load<GameObject>("Prefabs/FX/FX_Single/Item/FX_item_diamond_gain"), 2);
		if (GameInfo.gameType == GameType.PVE)
		{
			InitSkillProbabilitie();
		}
		m_uniqueGuid = 0;

		string[] strs = ConfigManager.GetPowerUpGenIds();
		var set = new HashSet<string>(strs);

		// Power-ups whose name has no generation config get "I_item_rain_missile", which Eat
		// treats as "draw a random skill". Names must be unique, because the later
		// m_infoNameDic.Add throws on a duplicate.
		for (int i = 0; i < powerUps.Count; i++)
		{
			Transform powerUp = powerUps[i];

			string itemID = "I_item_rain_missile";

			if (set.Contains(powerUp.name))
			{
				var config = ConfigManager.GetPowerUpGenConfig(powerUp.name);
				itemID = config.GenItem;
			}

			SetPowerUp(powerUp, itemID);
			PowerUpInfo info = new PowerUpInfo();
			info.ID = itemID;
			info.gameObject = powerUp.gameObject;
			info.name = powerUp.name;
			info.count = 1;
			info.guid = ++m_uniqueGuid;
			m_powerUpInfos.Add(info);
		}
		for (int i = 0; i < m_powerUpInfos.Count; i++)
		{
			PowerUpInfo info = m_powerUpInfos[i];
			m_infoGuidDic.Add(info.guid, info);
			m_infoNameDic.Add(info.name, info);
		}
	}

	/// <summary>
	/// Armour packs go only into the two lookups, not into m_powerUpInfos. An id of 0 takes the
	/// next counter value; a passed id that is already present makes Add throw.
	/// </summary>
	public void AddArmorPack(GameObject armorPack, int id = 0)
	{
		PowerUpInfo info = new PowerUpInfo();
		info.ID = "I_item_powerup_armour";
		info.gameObject = armorPack;
		info.name = armorPack.name;
		info.count = 1;
		info.guid = id == 0 ? ++m_uniqueGuid : id;
		m_infoGuidDic.Add(info.guid, info);
		m_infoNameDic.Add(info.name, info);
	}

	public void RemoveArmorPack(Transform armorPack)
	{
		PowerUpInfo info = m_infoNameDic[armorPack.name];
		if (info == null)
			return;
		m_infoNameDic.Remove(info.name);
		m_infoGuidDic.Remove(info.guid);
	}

	public void SetPowerUp(Transform powerUp, string itemID){}

	public void Eat(Aircraft eater, string name)
	{
		PowerUpInfo info = m_infoNameDic[name];

		// Armour can't be taken while the eater is invincible or not flying.
		if (info.ID == "I_item_powerup_armour")
		{
			if (eater.HasState(BufferState.Invincible))
				return;
			if (eater.State != BattleState.Fly)
				return;
		}

		if (GameInfo.gameType == GameType.PVE)
		{
			// While recording, nothing changes: the item stays visible and no skill is granted.
			if (GameInfo.Recoding)
				return;

			info.gameObject.SetActive(false);

			Transform transform;
			if (m_info2Harvest.ContainsKey(info))
				transform = m_info2Harvest[info].transform;
			else
				transform = info.gameObject.transform;

			Singleton<EffectManager>.Instance.PowerUpExplosionAt(transform, eater.transform.forward * 50, info.ID == "I_item_powerup_armour" ? m_destroyingFxPool : m_eatenFxPool, info.ID == "I_item_powerup_armour" ? MySceneManager.ItemRotation : MySceneManager.DiamondRotation);
			Color color = new Color(0, 1, 0.7529412f, 1);
			if (info.ID == "I_item_powerup_armour")
				color = new Color(1, 0.7529412f, 0, 1);
			// The highlight fades linearly: t=0 gives the full colour, t=0.5 half of each channel
			// (alpha included), and t=1 zero.
			eater.AddHighLight(delegate (float t) {
				return color * (1 - t);
			}, 1);

			eater.StartBurning(color);

			// Update reactivates the item once the server time reaches this value.
			info.spawnTime = Singleton<PlayerManager>.Instance.ServerTime + GlobalVar.Const.ItemRefreshGap;
			info.eaten = true;

			string skillName = info.ID;
			if (skillName == "I_item_rain_missile")
			{
				if (eater.IsSelfPlayer())
					skillName = GetSkillRandom(eater, m_selfSkills);
				else
					skillName = GetSkillRandom(eater, m_enemySkills);
			}

			if (string.IsNullOrEmpty(skillName))
			{
				Debug.Log("Power up skill is empty.");
				return;
			}

			// Setting spawnTime to long.MaxValue keeps Update from bringing armour back.
			if (skillName == "I_item_powerup_armour")
			{
				info.spawnTime = long.MaxValue;
				eater.OnSkill(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42702), null, null);
				return;
			}

			eater.PowerUp(skillName);

			// Records the granted skill under the eater's current distance rank, creating that
			// rank's list on first use.
			if (m_rereIDs.ContainsKey(eater.GetDistanceRank()))
			{
				m_rereIDs[eater.GetDistanceRank()].Add(skillName);
			}
			else
			{
				List<string> ids = new List<string>();
				ids.Add(skillName);
				m_rereIDs.Add(eater.GetDistanceRank(), ids);
			}

			TryRemoveFromHarvest(info);
		}
		else
		{
			// Outside PVE, a regular item is requested from the network as the placeholder
			// "I_item_rain_missile". The real skill comes back through EatNet.
			string skillName = info.ID == "I_item_powerup_armour" ? info.ID : "I_item_rain_missile";
			eater.RequirePickItem(info.guid, eater.Rank, skillName);
		}
	}

	/// <summary>
	/// The draw repeats, up to five times, while it matches the aircraft's last acquired skill.
	/// result is not reset between draws, so a draw that matches no key keeps the previous draw's
	/// value.
	/// </summary>
	private string GetSkillRandom(Aircraft a, List<Dictionary<int, string>> skillPariList)
	{
		string result = string.Empty;
		int count = 0;
		do
		{
			// Find max
			float value = 0;
			// The rank indexes the list directly, so it must lie in 0..7. Outside PVE the
			// lists are never filled, so any index throws.
			foreach (var pair in skillPariList[a.GetDistanceRank()])
			{
				if (pair.Key > value)
				{
					value = pair.Key;
				}
			}

			// Random
			float random = UnityEngine.Random.Range(0, value);
			foreach (var pair in skillPariList[a.GetDistanceRank()])
			{
				if (random < pair.Key)
				{
					result = pair.Value;
					break;
				}
			}
			++count;
		} while (a.LastAcquireSkill == result && count < 5);

		a.LastAcquireSkill = result;

		// Logged whenever the fifth draw was reached, whatever it returned.
		if (count == 5)
			Debug.LogWarning("Skill is the same, too many time.");
		
		return result;
	}

	/// <summary>
	/// Applies a pick the network confirmed. index is the item's guid, and spawnTime comes from the
	/// reply rather than the local refresh gap.
	/// </summary>
	public void EatNet(Aircraft eater, string id, long spawnTime, int index)
	{
		PowerUpInfo info = null;
		if (m_infoGuidDic.ContainsKey(index))
		{
			info = m_infoGuidDic[index];
		}
		if (info == null)
		{
			Debug.LogError("No sources to eat.");
			return;
		}

		info.gameObject.SetActive(false);
		// Armour never respawns through Update; other items respawn at the time the server sent.
		info.spawnTime = id == "I_item_powerup_armour" ? long.MaxValue : spawnTime;
		info.eaten = true;

		Transform transform;
		if (m_info2Harvest.ContainsKey(info))
		{
			transform = m_info2Harvest[info].transform;
		}
		else
		{
			transform = info.gameObject.transform;
		}

		Singleton<EffectManager>.Instance.PowerUpExplosionAt(transform, eater.transform.forward * 50, id == "I_item_powerup_armour" ? m_destroyingFxPool : m_eatenFxPool, id == "I_item_powerup_armour" ? MySceneManager.ItemRotation : MySceneManager.DiamondRotation);
		eater.AddHighLight(delegate (float t) {
			Color color = new Color(0, 1, 0.7529412f, 1);
			if (id == "I_item_powerup_armour")
				color = new Color(1, 0.7529412f, 0, 1);
			return color * (1 - t);
		}, 1);

		if (id == "I_item_powerup_armour")
			eater.OnSkill(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42702), null, null);
		else
			eater.PowerUp(id);

		TryRemoveFromHarvest(info);

		// Only non-armour picks are passed to Statistics.
		if (id != "I_item_powerup_armour")
		{
			Singleton<Statistics>.Instance.PickItem(info.gameObject.transform);
		}
	}

	public void Update()
	{
		foreach (var pair in m_infoGuidDic)
		{
			if (!pair.Value.eaten)
				continue;

			if (Singleton<PlayerManager>.Instance.ServerTime >= pair.Value.spawnTime)
			{
				pair.Value.eaten = false;
				pair.Value.spawnTime = 0;
				pair.Value.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Returns true only for an uneaten, non-armour item within range that no effect holds yet. The
	/// first in-range candidate ends the search: if an effect already holds it, guid is still set
	/// but the result is false.
	/// </summary>
	public bool TryHarvest(Aircraft aircraft, float range, out int guid)
	{
		guid = 0;
		if (aircraft.IsNetPlayer())
		{
			return false;
		}

		foreach (var pair in m_infoGuidDic)
		{
			Transform transform;

			if (m_info2Harvest.ContainsKey(pair.Value) && m_info2Harvest[pair.Value] != null)
			{
				transform = m_info2Harvest[pair.Value].transform;
			}
			else
			{
				transform = pair.Value.gameObject.transform;
			}

			if (Vector3.Distance(transform.position, aircraft.transform.position) <= range)
			{
				if (pair.Value.eaten)
					continue;

				if (pair.Value.ID == "I_item_powerup_armour")
					continue;

				guid = pair.Key;

				if (m_info2Harvest.ContainsKey(m_infoGuidDic[pair.Key]))
					return false;

				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// guid must already be in m_infoGuidDic, because the indexer is used directly.
	/// </summary>
	public FXHarvest TryHarvestFromNet(int guid)
	{
		return m_info2Harvest.ContainsKey(m_infoGuidDic[guid]) ? m_info2Harvest[m_infoGuidDic[guid]] : null;
	}

	public void Harvest(Aircraft aircraft, int guid, FXHarvest fx)
	{
		// A non-null fx is bound only when none is bound yet. With no binding after this step, the
		// call does nothing.
		if (fx != null && !m_info2Harvest.ContainsKey(m_infoGuidDic[guid]))
		{
			m_info2Harvest.Add(m_infoGuidDic[guid], fx);
		}

		if (!m_info2Harvest.ContainsKey(m_infoGuidDic[guid]))
			return;

		// Hides the item itself; the bound effect then represents it and receives the item and the
		// aircraft.
		m_infoGuidDic[guid].gameObject.SetActive(false);

		if (m_info2Harvest[m_infoGuidDic[guid]] != null)
		{
			m_info2Harvest[m_infoGuidDic[guid]].SetPowerUp(m_infoGuidDic[guid], aircraft);
		}
	}

	/// <summary>
	/// Drops the harvest binding. A still-uneaten item becomes visible again, and the effect is
	/// destroyed unless isdestrying says the caller is already destroying it.
	/// </summary>
	public void TryRemoveFromHarvest(PowerUpInfo info, bool isdestrying = false)
	{
		if (!m_info2Harvest.ContainsKey(info))
			return;

		if (!info.eaten)
		{
			info.gameObject.SetActive(true);
		}

		if (!isdestrying)
		{
			m_info2Harvest[info].DestroyFx(true);
		}

		m_info2Harvest.Remove(info);
	}

	/// <summary>
	/// A campaign's comma-separated skill lists override the global random ids for each side.
	/// Without a campaign config, both tables stay empty.
	/// </summary>
	private void InitSkillProbabilitie()
	{
		m_selfSkills.Clear();
		m_enemySkills.Clear();

        CampaignConfig cmpCfg = null;
        if (SingletonTemplate<MySceneManager>.Instance.m_campaignConfig != null)
        {
            cmpCfg = SingletonTemplate<MySceneManager>.Instance.m_campaignConfig;
        }
        else
        {
            Debug.LogError("Skill probabilies settings of \"SELF\" and \"ENEMY\" may be wrong.");
            return;
        }

		// SELF
		string[] selfSkills = null;
		if (!string.IsNullOrEmpty(cmpCfg.SelfSkills))
		{
			selfSkills = cmpCfg.SelfSkills.Split(',');
		}
		else
		{
			selfSkills = ConfigManager.GetPowerUpRandIds();
		}

		// ENEMY
		string[] enemySkills = null;
		if (!string.IsNullOrEmpty(cmpCfg.EnemySkills))
		{
			enemySkills = cmpCfg.EnemySkills.Split(',');
		}
		else
		{
			enemySkills = ConfigManager.GetPowerUpRandIds();
		}

		AddProbabilities(selfSkills, m_selfSkills);
		AddProbabilities(enemySkills, m_enemySkills);
	}

	/// <summary>
	/// Builds one table per distance rank (eight), using weight column R1 to R8 for rank 0 to 7.
	/// Each key is the running total of weights so far, and zero-weight skills are left out, so
	/// keys strictly increase and Add never meets a duplicate.
	/// </summary>
	private void AddProbabilities(string[] ids, List<Dictionary<int, string>> list)
	{
		if (ids == null)
			return;
		for (int j = 0; j < 8; j++)
		{
			var pair = new Dictionary<int, string>();
			int f = 0;
			for (int i = 0; i < ids.Length; i++)
			{
				int probability = 0;

				// Random ids are looked up under their "SP_item_" config name.
				var str = ids[i].Replace("SP_rand_", "SP_item_");
				PowerUpRandConfig config = ConfigManager.GetPowerUpRandConfig(str);
				if (j == 0)
				{
					f += (int)config.R1;
					probability = (int)config.R1;
				}
				else if (j == 1)
				{
					f += (int)config.R2;
					probability = (int)config.R2;
				}
				else if (j == 2)
				{
					f += (int)config.R3;
					probability = (int)config.R3;
				}
				else if (j == 3)
				{
					f += (int)config.R4;
					probability = (int)config.R4;
				}
				else if (j == 4)
				{
					f += (int)config.R5;
					probability = (int)config.R5;
				}
				else if (j == 5)
				{
					f += (int)config.R6;
					probability = (int)config.R6;
				}
				else if (j == 6)
				{
					f += (int)config.R7;
					probability = (int)config.R7;
				}
				else if (j == 7)
				{
					f += (int)config.R8;
					probability = (int)config.R8;
				}
				if (probability != 0)
				{
					pair.Add(f, config.SkillID);
				}
			}
			list.Add(pair);
		}
	}

	/// <summary>
	/// For each of eight ranks, counts the recorded skills by kind; null entries and ids not in the
	/// lookup are skipped.
	/// </summary>
	public void GetSkillProbability()
	{
		for (int rank = 0; rank < 8; rank++)
		{
			int rain_missile = 0;
			int crystal_thunder = 0;
			int ring_boom = 0;
			int squadron = 0;
			int quasi_accurately = 0;
			int indomitable = 0;
			int boundless_power = 0;
			int star_cooperate = 0;
			int squash_green = 0;
			int nuclear_superiority = 0;
			int magnet = 0;
			int super_power = 0;

			for (int i = 0; i < (m_rereIDs.ContainsKey(rank) ? m_rereIDs[rank].Count : 0); i++)
			{
				string skill = m_rereIDs[rank][i];
				if (skill == null)
					continue;

				if (m_skillCounter == null)
				{
					Dictionary<string, int> result = new Dictionary<string, int>(12);
					result.Add("SP_item_rain_missile", 0);
					result.Add("SP_item_crystal_lightning", 1);
					result.Add("SP_item_ring_boom", 2);
					result.Add("SP_item_squadron", 3);
					result.Add("SP_item_miaozhun", 4);
					result.Add("SP_item_bwhj", 5);
					result.Add("SP_item_llwl", 6);
					result.Add("SP_item_star_mechanism", 7);
					result.Add("SP_item_mine", 8);
					result.Add("SP_item_cunuclear_superiority", 9);
					result.Add("SP_item_magnet", 10);
					result.Add("SP_item_superpower", 11);
					m_skillCounter = result;
				}

				int skillIndex;
				if (!m_skillCounter.TryGetValue(skill, out skillIndex))
				{
					continue;
				}
				switch (skillIndex)
				{
					case 0:
						++rain_missile;
						break;
					case 1:
						++crystal_thunder;
						break;
					case 2:
						++ring_boom;
						break;
					case 3:
						++squadron;
						break;
					case 4:
						++quasi_accurately;
						break;
					case 5:
						++indomitable;
						break;
					case 6:
						++boundless_power;
						break;
					case 7:
						++star_cooperate;
						break;
					case 8:
						++squash_green;
						break;
					case 9:
						++nuclear_superiority;
						break;
					case 10:
						++magnet;
						break;
					case 11:
						++super_power;
						break;
				}
			}
		}
	}
}
