/*
 * Builds the end-of-battle result screen. InitPanel chooses one of two result layouts from today's
 * fight count and score, loads the matching prefab, and shows the win or lose panel with its score
 * text according to team mode and outcome. It then gathers five prize slots, turns the awarded
 * prizes into a list of slots for the ShowStars coroutine, and sets up the experience slider from
 * the player's pre-battle level and experience. Finally it either runs the ShowOtherReward
 * coroutine or calls ShowExpAwardsAndBar directly. HandleOverPanelHide swaps the content for the
 * main panel prefab.
 */
using Facebook.Unity;
using Protocols;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class BattleOverPanel : UIControllerBase {
    private void InitPanel() {
        resultPage.gameObject.SetActive(true);
        Transform layout = winOverLayout;
        // The layout depends on fightsOfTaday minus score compared with FightsOfTodayAward. For
        // example, with 5 fights, a score of 2 and an award threshold of 4, 5 - 2 = 3 is below 4,
        // so winOverLayout is used.
        if (myAward.fightsOfTaday - myAward.score < ConfigManager.GetConstConfig().FightsOfTodayAward) {
            // Each branch calls BindGameObject(true) after loading its prefab and only then reads
            // winOverLayout or winOverAwardLayout, so layout holds the field's value from after
            // the bind.
            LoadResultPrefab(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48348), resultPage);
            BindGameObject(true);
            layout = winOverLayout;
        }
        else {
            LoadResultPrefab("WinOverAwardUI", resultPage);
            BindGameObject(true);
            layout = winOverAwardLayout;
        }
        Transform cur = layout.Find("WinPanel");
        Transform lose = layout.Find("LosePanel");
        // In team mode only m_isWin decides which panel shows. If teamType is neither Team nor
        // Solo, no panel is toggled and no score text is set.
        if (GameInfo.teamType == TeamType.Team) {
            if (m_isWin) {
                cur.gameObject.SetActive(true);
                lose.gameObject.SetActive(false);
                cur.Find("Score").GetComponent<Text>().text = StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50330));
            }
            else {
                cur.gameObject.SetActive(false);
                lose.gameObject.SetActive(true);
                lose.Find("Score").GetComponent<Text>().text = StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50358));
            }
        }
        else if (GameInfo.teamType == TeamType.Solo) {
            // In solo mode, any state other than NotFinish counts as a finished result and shows
            // the win panel with the score for m_rank.
            if (m_selfAircraft.State != BattleState.NotFinish) {
                cur.gameObject.SetActive(true);
                lose.gameObject.SetActive(false);
                //加载当前战斗积分
                cur.Find("Score").GetComponent<Text>().text = StringManager.GetString("bag.Score" + m_rank);
            }
            else {
                cur.gameObject.SetActive(false);
                lose.gameObject.SetActive(true);
                lose.Find("Score").GetComponent<Text>().text = StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50394));
            }
        }
        // The list is cleared first so that calling this again does not append a second set of
        // slots. Indices 0 to 2 come from PrizeFrame0 to PrizeFrame2, and indices 3 and 4 from the
        // two frames added next, in that order.
        starSlots.Clear();
        for (int i = 0; i < 3; i++) {
            starSlots.Add(layout.Find("PrizeFrame" + i).Find("Prize"));
        }
        starSlots.Add(layout.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50570)).Find("Prize"));
        starSlots.Add(layout.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50652)).Find("Prize"));
        levelBox = layout.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50734));
        expBar = layout.Find("Exp").GetComponent<Slider>();
        curLevelText = expBar.transform.Find("ExpCount").GetComponent<Text>();
        nextLevelText = expBar.transform.Find("LvCount").GetComponent<Text>();
        gainedExpText = expBar.transform.Find("UpExp").GetComponent<Text>();
        expProgressText = expBar.transform.Find("UpLevel").GetComponent<Text>();
        Transform awardFrame = expBar.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50926));
        // The gained-experience text starts hidden. The award frame starts shown and is hidden
        // again below when no prize carries experience.
        gainedExpText.gameObject.SetActive(false);
        awardFrame.gameObject.SetActive(true);
        // Only prizes whose config has Exp above zero are kept, in the order of myAward.prizes.
        // Only the first one is displayed.
        expAwardConfigs = new List<BattleAwardConfig>();
        foreach (string prize in myAward.prizes) {
            BattleAwardConfig config = ConfigManager.GetBattleAwardConfig(prize);
            if (config.Exp > 0) {
                expAwardConfigs.Add(config);
            }
        }
        if (expAwardConfigs.Count != 0) {
            //加载本局战斗奖励
            awardFrame.GetChild(0).GetComponent<Text>().text = GetBattleAwardTitle(expAwardConfigs[0]);
            // For example, an Exp of 30 gives the localized "bag.Coin" text, then "30", then the
            // localized "PublicWords0" text.
            awardFrame.GetChild(0).GetChild(0).GetComponent<Text>().text = StringManager.GetString("bag.Coin") + expAwardConfigs[0].Exp.ToString() + StringManager.GetString("PublicWords0");
        }
        else {
            awardFrame.gameObject.SetActive(false);
        }
        // Slots are collected in prize order, and two score prizes would add the same slots twice.
        List<Transform> transList = new List<Transform>();
        foreach (string prize in myAward.prizes) {
            BattleAwardConfig config = ConfigManager.GetBattleAwardConfig(prize);
            // A prize with either of these two prefixes adds one slot per point of config.Score,
            // starting at slot 0. For example, a Score of 2 adds slots 0 and 1.
            if (prize.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50958)) || prize.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50982))) {
                for (int x = 0; x < config.Score; x++) {
                    // Each score prize fills the first config.Score slots of starSlots; a Score
                    // above 3 would reach the two extra slots at indices 3 and 4, and above 5
                    // would index past the list.
                    transList.Add(starSlots[x]);
                }
            }
            else if (prize.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51002))) {
                // The next two prefixes each add a single fixed slot. A prize matching none of the
                // four prefixes adds nothing.
                transList.Add(starSlots[3]);
            }
            else if (prize.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51022))) {
                transList.Add(starSlots[4]);
            }
        }
        // ShowStars runs as a coroutine, so the rest of this method completes before the stars are
        // shown.
        StartCoroutine(ShowStars(transList));
        // The slider starts from the pre-battle state: its maximum is the UpExp of the last level
        // and its value is the last experience. The third argument is the number of levels gained;
        // for example, a current level of 7 and a last level of 5 give 2.
        LevelConfig lvConfig = ConfigManager.GetLevelConfig(ConfigManager.LEVEL_PREFIX + Singleton<PlayerManager>.Instance.LastLevel);
        expBar.maxValue = lvConfig.UpExp;
        expBar.value = Singleton<PlayerManager>.Instance.LastExperience;
        UpdateLevelText(Singleton<PlayerManager>.Instance.LastLevel, lvConfig, Singleton<PlayerManager>.Instance.PlayerInfo.level - Singleton<PlayerManager>.Instance.LastLevel);
        // The last character of the level award picks which of the two children of levelBox is
        // shown. With any other ending, both keep their previous state.
        if (lvConfig.Award.EndsWith("&")) {
            levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51062)).gameObject.SetActive(false);
            levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51072)).gameObject.SetActive(true);
        }
        else if (lvConfig.Award.EndsWith("#")) {
            levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51062)).gameObject.SetActive(true);
            levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51072)).gameObject.SetActive(false);
        }
        // Only winOverLayout plays the animation coroutine; the other layout hands off
        // through ShowExpAwardsAndBar right away.
        if (layout == winOverLayout) {
            StartCoroutine(ShowOtherReward(layout));
        }
        else {
            ShowExpAwardsAndBar();
        }
    }
    /// <summary>
    /// Checks are made in order and the first match wins, so the Contains test takes priority over
    /// every prefix test. For a matching ID, the last character becomes the score key; for example,
    /// an ID ending in "3" looks up "bag.Score3". The last two prefixes are the same ones that pick
    /// slots 3 and 4 in InitPanel. An ID matching nothing gives an empty title.
    /// </summary>
    private string GetBattleAwardTitle(BattleAwardConfig config) {
        if (config.ID.Contains(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48600))) {
            return StringManager.GetString("bag.Score" + config.ID.Substring(config.ID.Length - 1));
        }
        if (config.ID.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51106))) {
            return StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51128));
        }
        if (config.ID.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51176))) {
            return StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51196));
        }
        if (config.ID.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51248))) {
            return StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51272));
        }
        if (config.ID.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51002))) {
            return StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51328));
        }
        if (config.ID.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51022))) {
            return StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51380));
        }
        return string.Empty;
    }
    /// <summary>
    /// Hides this panel's content and shows the main panel before buttonBar is made visible.
    /// </summary>
    private void HandleOverPanelHide() {
        playerListPage.gameObject.SetActive(false);
        // The main panel prefab is loaded under this panel's own transform and bound with false,
        // whereas InitPanel binds its result prefabs with true.
        LoadResultPrefab("MainPanel", transform);
        BindGameObject(false);
        buttonBar.gameObject.SetActive(true);
    }
}
