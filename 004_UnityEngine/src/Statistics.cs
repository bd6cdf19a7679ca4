/*
 * Collects per-block race statistics from picked power-ups and hits, adding each block's power-up
 * count at game end. It then reports a coverage percentage and two selected block names to the
 * battle room and resets for the next game.
 */
using System.Collections.Generic;
using Protocols;
using UnityEngine;



public class Statistics:Singleton<Statistics>
{





	Dictionary<Transform, StatisticsInfo> block2StatisticsInfo = new Dictionary<Transform, StatisticsInfo>();
	List<Transform> pickedItems = new List<Transform>();

	public void PickItem(Transform item)
	{
		// Each item counts once, however often it is picked.
		if (pickedItems.Contains(item))
			return;

		pickedItems.Add(item);
		var block = MySceneManager.RacePath.GetBlockFromPowerUp(item);

		if (!block2StatisticsInfo.ContainsKey(block))
			block2StatisticsInfo.Add(block, new StatisticsInfo(MySceneManager.RacePath.GetBlockName(block)));

		block2StatisticsInfo[block].SourceCount++;
	}

	public void HitBlock(Transform Block)
	{
		if (!block2StatisticsInfo.ContainsKey(Block))
			block2StatisticsInfo.Add(Block, new StatisticsInfo(MySceneManager.RacePath.GetBlockName(Block)));

		block2StatisticsInfo[Block].KillCount++;
	}

	public void OnGameEnd()
	{

		var msg = new NtfBattleStateToBS();



		// Percentage of all power-ups picked, for example 6 of 8 gives 75, truncated when assigned
		// to cover.
		float cover = (float)pickedItems.Count / MySceneManager.RacePath.PowerUps.Count * 100;


		foreach (var powerUp in MySceneManager.RacePath.PowerUps)
		{
			var block = MySceneManager.RacePath.GetBlockFromPowerUp(powerUp);

			if (!block2StatisticsInfo.ContainsKey(block))
				block2StatisticsInfo.Add(block, new StatisticsInfo(MySceneManager.RacePath.GetBlockName(block)));

			block2StatisticsInfo[block].TargetCount++;
		}



		var battleList = new List<StatisticsInfo>(block2StatisticsInfo.Values);

		// Ascending pick ratio, so the block with the smallest picked share comes first and its
		// name goes into cover_map.
		battleList.Sort((a, b) => (PickRatio(a).CompareTo(PickRatio(b))));

		var crashMap = battleList[0].MapName;



		// Descending kill count, so the most-hit block's name goes into crash_map.
		battleList.Sort((a, b) => ((b.KillCount.CompareTo(a.KillCount))));



		msg.cover = (int)cover;
		msg.cover_map = crashMap;
		msg.crash_map = battleList[0].MapName;




		Singleton<BattleRoom>.Instance.NotifyMessage(msg);

		// Cleared so the next game starts from empty counts.
		block2StatisticsInfo.Clear();
		pickedItems.Clear();
	}





	static float PickRatio(StatisticsInfo info)
	{
		// Blocks with no targets get infinity so they sort after every real ratio, while 3 picked
		// of 4 gives 0.75.
		return info.TargetCount == 0 ? float.PositiveInfinity : (float)info.SourceCount / info.TargetCount;
	}

	class StatisticsInfo
	{

		public int SourceCount;
		public int TargetCount;
		public int KillCount;
		public string MapName;

		public StatisticsInfo(string mapName)
		{
			MapName = mapName;
		}
	}


}
