/*
 * Fills the end-of-battle result list with one row per aircraft in the battle room, matching
 * aircraft to slideItems by list index. Outside practice, it first finds the leaders by net kills
 * and by impacts plus escapes, and highlights their stat cells in gold. Each row sets its score
 * column from the aircraft's battle state and records the local player in m_selfAircraft and
 * m_rank. In team games it also adds finished aircraft's scores to friendScore or enemyScore and
 * reads battleEndNtf to set m_isWin. Once a team result notification exists, the award area under
 * awardRoot is rebuilt to show Victory or Defeat.
 */
using System.Collections.Generic;
using UnityEngineExt;
using UnityEngine;
using UnityEngine.UI;
using Protocols;

public partial class BattleOverPanel : UIControllerBase
{
    /// <summary>
    /// m_isWin is reset on each call, but scoredAircrafts is not, so calling this again adds each
    /// finished aircraft's score only once.
    /// </summary>
    void OnSwitchWorldAircraftCall()
    {
        isPractice = GameInfo.gameType == GameType.Practice;
        m_isWin = false;

        List<Aircraft> tmpAircrafts = Singleton<BattleRoom>.Instance.m_aircrafts;

        if (GameInfo.subMode == GameSubMode.IndividualMode)
        {
            // In individual mode, the waiting tip is hidden only when every aircraft is in Finish
            // or EndFormation; an empty list also counts as all finished. Nothing here shows it
            // again.
            bool allFinish = true;
            for (int d = 0; d < tmpAircrafts.Count; ++d)
            {
                Aircraft aircraft = tmpAircrafts[d];
                if (aircraft.State != BattleState.Finish && aircraft.State != BattleState.EndFormation)
                {
                    allFinish = false;
                }
            }

            if (allFinish)
            {
                waitingTip.gameObject.SetActive(false);
            }
        }

        List<Aircraft> topKillers = new List<Aircraft>();
        List<Aircraft> topImpactEscape = new List<Aircraft>();

        // The int.MinValue starting values let the first qualifying aircraft win the comparison
        // below.
        int bestNetKills = int.MinValue;
        int maxImpactEscape = int.MinValue;
        int bestKills = int.MinValue;
        int bestDeaths = int.MinValue;

        if (!isPractice)
        {
            // 找到净击杀最多及撞击逃脱最多的玩家
            foreach (Aircraft ac in tmpAircrafts)
            {
                int netKills = ac.Kills - ac.Deaths;
                int impactEscape = ac.Escape + ac.Impact;

                // The order is higher net kills, then more kills, then fewer deaths. For example,
                // 5 kills and 2 deaths beats 4 kills and 1 death, since both nets are 3 but 5
                // kills is more.
                bool better = netKills > bestNetKills
                    || (netKills == bestNetKills
                        && (ac.Kills > bestKills || (ac.Kills == bestKills && ac.Deaths < bestDeaths)));

                // An aircraft with zero kills can never become a new leader. The else branch adds
                // only aircraft that exactly tie the leader on net kills, kills and deaths.
                if (better && ac.Kills > 0)
                {
                    topKillers.Clear();
                    topKillers.Add(ac);
                    bestNetKills = netKills;
                    bestKills = ac.Kills;
                    bestDeaths = ac.Deaths;
                }
                else if (netKills == bestNetKills && ac.Kills == bestKills && ac.Deaths == bestDeaths)
                {
                    topKillers.Add(ac);
                }

                // Ties on impacts plus escapes all join the list. A new maximum clears the list
                // and is then added by the equality check that follows.
                if (impactEscape > maxImpactEscape)
                {
                    maxImpactEscape = impactEscape;
                    topImpactEscape.Clear();
                }
                if (impactEscape == maxImpactEscape)
                    topImpactEscape.Add(ac);
            }

            // When the best impacts plus escapes is 0, nobody is highlighted for that stat.
            if (maxImpactEscape == 0)
            {
                topImpactEscape.Clear();
            }
        }

        for (int i = 0; i < tmpAircrafts.Count; ++i)
        {
            // slideItems must have at least as many entries as there are aircraft, or this
            // indexing fails.
            Transform item = slideItems[i];
            item.gameObject.SetActive(true);

            UnityEngine.UI.Image rankIcon = item.Find("Rank/Icon").GetComponent<UnityEngine.UI.Image>();
            Text rankText = item.Find("Rank/Text").GetComponent<Text>();
            UnityEngine.UI.Image avatarIcon = item.Find("Player/Avatar").GetComponent<UnityEngine.UI.Image>();
            Text nameText = item.Find("Player/Name").GetComponent<Text>();
            Text scoreText = item.Find("Score").GetComponent<Text>();
            Text rewardText = item.Find("Reward").GetComponent<Text>();
            Text aircraftText = item.Find("Aircraft/Name").GetComponent<Text>();
            Text killsText = item.Find("Hit").GetComponent<Text>();
            Text deathsText = item.Find("Death").GetComponent<Text>();
            Text impactText = item.Find("Impact").GetComponent<Text>();
            Text escapeText = item.Find("Escape").GetComponent<Text>();

            Aircraft ac = tmpAircrafts[i];
            // Rank is zero-based and is shown one-based, so Rank 0 displays as 1.
            int rank = ac.Rank + 1;

            rankText.text = rank.ToString();
            nameText.text = ac.Name;
            AircraftConfig aircraftConfig = ConfigManager.GetAircraftConfig(ac.AircraftId);
            aircraftText.text = aircraftConfig.ShowName;
            AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(ac.Avatar);
            avatarIcon.overrideSprite = AtlasManager.LoadSprite(avatarConfig.IcoPath);
            killsText.text = ac.Kills.ToString();
            deathsText.text = ac.Deaths.ToString();
            impactText.text = ac.Impact.ToString();
            escapeText.text = ac.Escape.ToString();

            // Gold marks leaders. Every other row is set back to white because rows are reused
            // between calls.
            if (topKillers.Contains(ac))
            {
                killsText.color = new Color(254 / 255f, 223 / 255f, 76 / 255f);
                deathsText.color = new Color(254 / 255f, 223 / 255f, 76 / 255f);
            }
            else
            {
                killsText.color = Color.white;
                deathsText.color = Color.white;
            }

            if (topImpactEscape.Contains(ac))
            {
                impactText.color = new Color(254 / 255f, 223 / 255f, 76 / 255f);
                escapeText.color = new Color(254 / 255f, 223 / 255f, 76 / 255f);
            }
            else
            {
                impactText.color = Color.white;
                escapeText.color = Color.white;
            }

            scoreText.color = Color.white;

            if (isPractice)
            {
                rewardText.gameObject.SetActive(false);
            }

            // Only the local player's row records m_selfAircraft and m_rank and shows the Self marker.
            if (ac.IdentID == Singleton<PlayerManager>.Instance.PlayerID)
            {
                m_selfAircraft = ac;
                m_rank = rank;
                item.Find("Self").gameObject.SetActive(true);

                // The award item is created only while none exists. Its label key is built from
                // the rank, so rank 2 reads "AwardRank2". An aircraft in NotFinish gets the plain
                // prefab with the NotFinish text instead.
                if (awardItem == null)
                {
                    if (ac.State == BattleState.NotFinish)
                    {
                        awardItem = Instantiate(awardItemNormalPrefab);
                        awardItem.transform.SetParent(awardRoot, false);
                        awardItem.transform.Find("Text").GetComponent<Text>().text = StringManager.GetString("NotFinish");
                    }
                    else
                    {
                        awardItem = Instantiate(awardItemPrefab);
                        awardItem.transform.SetParent(awardRoot, false);
                        awardItem.transform.Find("Text").GetComponent<Text>().text = StringManager.GetString("AwardRank" + rank);
                    }
                }
            }

            // In the default case the score text is left as it was from a previous call.
            switch (ac.State)
            {
                case BattleState.Fly:
                case BattleState.Die:
                    scoreText.text = StringManager.GetString("InBattle");
                    rankIcon.gameObject.SetActive(false);
                    break;
                case BattleState.NotFinish:
                    rankText.text = "<color=#808080>" + rank.ToString() + "</color>";
                    nameText.text = "<color=#808080>" + ac.Name + "</color>";
                    scoreText.text = "<color=#808080>" + StringManager.GetString("NotFinish") + "</color>";
                    rankIcon.gameObject.SetActive(false);
                    break;
                case BattleState.Finish:
                case BattleState.EndFormation:
                case BattleState.Knockout:
                    // The finish time is the default score. The DeathMatch and knockout checks
                    // below overwrite it, and the later assignment wins.
                    scoreText.text = Utility.GetTimeStr(ac.TotleTime, false, false);

                    if (GameInfo.subMode == GameSubMode.DeathMatch)
                    {
                        scoreText.text = ac.Kills + "/" + ac.Deaths;
                    }

                    // A knocked-out aircraft at rank 1 shows Victory; any other rank shows
                    // Eliminated.
                    if (GameInfo.subMode == GameSubMode.KnockOutMode && ac.State == BattleState.Knockout)
                    {
                        if (rank == 1)
                        {
                            scoreText.text = StringManager.GetString("Victory");
                        }
                        else
                        {
                            scoreText.text = StringManager.GetString("Eliminated");
                        }
                    }

                    // Ranks 1 to 3 swap the number for a medal sprite, using indices 0 to 2 of
                    // starSprites.
                    if (rank > 0 && rank <= 3)
                    {
                        rankIcon.gameObject.SetActive(true);
                        rankText.text = string.Empty;
                        rankIcon.overrideSprite = starSprites[rank - 1];
                    }
                    else
                    {
                        rankIcon.gameObject.SetActive(false);
                    }
                    break;
                case BattleState.Disconnected:
                    rankIcon.gameObject.SetActive(false);
                    scoreText.text = StringManager.GetString("Disconnected");
                    break;
                default:
                    break;
            }

            // Practice rows end here, so they skip reward, team scoring and team icons.
            if (isPractice)
            {
                continue;
            }

            // Outside team games the reward column is blanked and the row stops here.
            if (GameInfo.teamType != TeamType.Team)
            {
                rewardText.text = string.Empty;
                continue;
            }

            Protocols.BattleResult curFinishBattleResult = null;
            if (battleEndNtf != null)
            {
                // If an id appears more than once in the results, the last match is kept.
                for (int j = 0; j < battleEndNtf.result.Count; ++j)
                {
                    if (ac.IdentID == battleEndNtf.result[j].id)
                    {
                        curFinishBattleResult = battleEndNtf.result[j];
                    }
                }

                // m_isWin becomes true only when the local player's own result is in the
                // winning camp.
                if (curFinishBattleResult != null
                    && curFinishBattleResult.id == Singleton<PlayerManager>.Instance.PlayerID
                    && myAward.win_team == curFinishBattleResult.camp)
                {
                    m_isWin = true;
                }
            }

            // scoredAircrafts ensures that an aircraft reaching Finish or EndFormation adds its
            // score only the first time it is seen.
            if ((ac.State == BattleState.Finish || ac.State == BattleState.EndFormation) && !scoredAircrafts.Contains(ac))
            {
                scoredAircrafts.Add(ac);
                // The award config key uses the one-based rank, so Rank 0 looks up "BattleAward1".
                BattleAwardConfig awardConfig = ConfigManager.GetBattleAwardConfig("BattleAward" + (ac.Rank + 1));
                if (ac.IsMyEnemy())
                {
                    enemyScore += awardConfig.ScoreInMatch;
                }
                else
                {
                    friendScore += awardConfig.ScoreInMatch;
                }
            }

            // The icon marks the row as enemy or friend relative to the local player.
            if (ac.IsMyEnemy())
            {
                item.Find("Player/Icon").GetComponent<UnityEngine.UI.Image>().overrideSprite = enemyIcon;
            }
            else
            {
                item.Find("Player/Icon").GetComponent<UnityEngine.UI.Image>().overrideSprite = friendIcon;
            }
        }

        if (isPractice)
        {
            return;
        }

        // The award area is rebuilt only for team games that already have the end notification.
        // Otherwise the item created per player above stays.
        if (GameInfo.teamType != TeamType.Team || battleEndNtf == null)
        {
            return;
        }

        // This clears awardRoot, including any rank item created earlier in this call, before the
        // win or loss item is added.
        for (int k = 0; k < awardRoot.childCount; ++k)
        {
            Destroy(awardRoot.GetChild(k).gameObject);
        }

        // The item shows Victory or Defeat depending on whether the local player's camp matched
        // myAward.win_team during the row loop.
        if (m_isWin)
        {
            awardItem = Instantiate(awardItemPrefab);
            awardItem.transform.SetParent(awardRoot, false);
            awardItem.transform.Find("Text").GetComponent<Text>().text = StringManager.GetString("Victory");
        }
        else
        {
            awardItem = Instantiate(awardItemNormalPrefab);
            awardItem.transform.SetParent(awardRoot, false);
            awardItem.transform.Find("Text").GetComponent<Text>().text = StringManager.GetString("Defeat");
        }
    }
}
