/*
 * Drives the end-of-battle results panel: Show resets its collections, locks the continue button
 * and subscribes to the BattleRoom countdown, single-game-end and battle-end events, and Hide
 * unsubscribes them after recording the player's level and experience and stopping running tweens.
 * The countdown handler redraws the timer every tick and decides whether continuing is allowed,
 * while ProcessBattleEnd stores the battle-end notification that unlocks continuing when
 * canContinue is false. PlayExpAnimation sets up a LevelUpEffect and tweens the experience bar,
 * handing control to that effect or to OnExpAnimationOver when the tween finishes.
 */
using DG.Tweening;
using Google.Protobuf.Collections;
using Protocols;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class BattleOverPanel : UIControllerBase
{
    public override void Show()
    {
        base.Show();
        GameMain.PlayBackgroundMusic(GlobalVar.AudioId.Rank, true);
        bKIDveYpRw.Clear();
        OnSwitchWorldAircraftCall();
        N7EDYaAe19.Clear();
        iy8DV1bYsZ.Clear();
        ppiDqSjPc2.Clear();
        awardCards.Clear();
        htuDrnUhdY.Clear();
        LockContinueButton();
        Singleton<BattleRoom>.Instance.onCountDown.AddListener(new UnityAction<BattleState, int>(m_BattleRoom_onCountDown));
        Singleton<BattleRoom>.Instance.onSingleGameEnd.AddListener(new UnityAction<AckSingleGameEnd>(OnBattleSingleGameEnd));
        Singleton<BattleRoom>.Instance.onBattleEnd.AddListener(new UnityAction<NtfBattleEnd>(ProcessBattleEnd));
    }

    public override void Hide()
    {
        base.Hide();
        // The level and experience are recorded as the last known values only when player info
        // exists; otherwise the previous stored values stay.
        if ((Singleton<PlayerManager>.Instance.PlayerInfo != null))
        {
            Singleton<PlayerManager>.Instance.LastLevel = Singleton<PlayerManager>.Instance.PlayerInfo.level;
            Singleton<PlayerManager>.Instance.LastExperience = Singleton<PlayerManager>.Instance.PlayerInfo.experience;
        }
        int i = 0;
        while (i < runningTweens.Count)
        {
            if ((runningTweens[i] != null))
            {
                // Kill(false) stops the tween where it is without jumping to its end value or
                // running its completion callback.
                runningTweens[i].Kill(false);
            }
            i++;
        }
        i = 0;
        while (i < countUpTweens.Count)
        {
            if ((countUpTweens[i] != null))
            {
                countUpTweens[i].Kill(false);
            }
            i++;
        }
        // Removes tweens whose target is the experience bar, such as the DOValue tweens started by
        // PlayExpAnimation, which are not held in either list.
        DOTween.Kill(expBar, false);
        // RemoveListener matches by target and method, so a new delegate for the same handler
        // removes the one added in Show.
        Singleton<BattleRoom>.Instance.onCountDown.RemoveListener(new UnityAction<BattleState, int>(m_BattleRoom_onCountDown));
        Singleton<BattleRoom>.Instance.onSingleGameEnd.RemoveListener(new UnityAction<AckSingleGameEnd>(OnBattleSingleGameEnd));
        Singleton<BattleRoom>.Instance.onBattleEnd.RemoveListener(new UnityAction<NtfBattleEnd>(ProcessBattleEnd));
    }

    private void m_BattleRoom_onCountDown(BattleState state, int time)
    {
        // Every countdown item and its named child are hidden on each tick before the label is
        // redrawn.
        for (int i = 0; i < this.countDownItems.Count; i++)
        {
            this.countDownItems[i].gameObject.SetActive(false);
            this.countDownItems[i].Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52440)).gameObject.SetActive(false);
        }
        // Without canContinue, the continue area stays hidden until ProcessBattleEnd has stored a
        // battle-end notification.
        if (this.canContinue)
        {
            this.countDownLabel.gameObject.SetActive(true);
            this.countDownLabel.GetComponent<Text>().text = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52470)), time);
            this.continueButton.interactable = true;
            this.continueArea.gameObject.SetActive(true);
        }
        else
        {
            this.countDownLabel.gameObject.SetActive(true);
            this.countDownLabel.GetComponent<Text>().text = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52470)), time);
            this.continueButton.interactable = false;
            this.continueArea.gameObject.SetActive(false);
            if ((this.battleEndNtf != null))
            {
                this.continueArea.gameObject.SetActive(true);
                this.continueButton.interactable = true;
            }
        }
        // When the timer reaches zero the label waits 0.5 s, fades over 0.5 s and then closes
        // through OnLoseCloseClick, about one second in total.
        if ((time <= 0))
        {
            this.countDownLabel.GetComponent<Text>().DOFade(0f, 0.5f).SetDelay(0.5f).OnComplete(OnLoseCloseClick);
        }
        OnSwitchWorldAircraftCall();
    }

    private void OnKnockOutInfo(NtfKnockOutInfo info)
    {
        OnSwitchWorldAircraftCall();
    }

    private void OnBattleSingleGameEnd(AckSingleGameEnd singleGameEnd)
    {
        // The flag is reset on every call so a result without stars does not inherit true from an
        // earlier game; basic_stars of 0 leaves it false.
        this.singleGameHasStars = false;
        this.singleGameEndAck = singleGameEnd;
        if ((singleGameEnd.award.basic_stars > 0))
        {
            this.singleGameHasStars = true;
        }
        this.continueButton.interactable = true;
        this.continueArea.gameObject.SetActive(true);
        // In strafe or impact mode the continue click is raised at once, so the player never has
        // to press it.
        if ((GameInfo.StrafeMode || GameInfo.subMode == GameSubMode.ImpactMode))
        {
            this.continueButton.onClick.Invoke();
        }
    }

    private void ProcessBattleEnd(NtfBattleEnd msg)
    {
        // Only the first result whose id matches the local player is kept; if none matches,
        // myResult keeps its earlier value.
        RepeatedField<BattleResult> list = msg.result;
        for (int i = 0; i < list.Count; i++)
        {
            if ((list[i].id == Singleton<PlayerManager>.Instance.PlayerID))
            {
                this.myResult = list[i];
                break;
            }
        }
        RepeatedField<BattleAward> award = msg.award;
        // The award is found the same way, and its exp, gold, daily fight count and prize strings
        // are written to the warning log.
        for (int j = 0; j < award.Count; j++)
        {
            if ((award[j].id == Singleton<PlayerManager>.Instance.PlayerID))
            {
                this.myAward = award[j];
                Debug.LogWarningFormat(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52510), new object[]
                {
                    this.myAward.fightsOfTaday,
                    this.myAward.exp,
                    this.myAward.gold
                });
                foreach (string text in this.myAward.prizes)
                {
                    Debug.LogWarning(text);
                }
                break;
            }
        }
        // Storing the notification is what lets the countdown handler enable continuing when
        // canContinue is false.
        this.battleEndNtf = msg;
        OnSwitchWorldAircraftCall();
        if ((this.battleEndNtf != null))
        {
            this.continueArea.gameObject.SetActive(true);
            this.continueButton.interactable = true;
        }
        else
        {
            this.continueButton.interactable = false;
            this.continueArea.gameObject.SetActive(false);
        }
    }

    private void OnBattleResult(NtfBattleEnd battleEnd, AckSingleGameEnd singleGameEnd)
    {
    }

    private void UpdateLevelText(long level, LevelConfig levelConfig, int levelUps)
    {
        // The current level is drawn in yellow and the next level in white.
        this.curLevelText.text = Utility.ColorText(Palette.Yellow_Common, level.ToString());
        string nextLevel;
        // Past the maximum level a localized string replaces the number: with m_maxLevelId 30,
        // level 29 shows 30 and level 30 shows the string.
        if ((level + 1L > this.m_maxLevelId))
        {
            nextLevel = StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52588));
        }
        else
        {
            nextLevel = (level + 1L).ToString();
        }
        this.nextLevelText.text = Utility.ColorText(Palette.White, nextLevel);
        // With no level-ups the text is current experience over the level's UpExp; with any
        // level-up it shows UpExp over UpExp, a full bar.
        if ((levelUps <= 0))
        {
            int experience = Singleton<PlayerManager>.Instance.PlayerInfo.experience;
            this.expProgressText.text = experience.ToString() + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(5960) + levelConfig.UpExp.ToString();
        }
        else
        {
            this.expProgressText.text = levelConfig.UpExp.ToString() + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(5960) + levelConfig.UpExp.ToString();
        }
    }

    private void PlayExpAnimation(int levelUps, long exp, long before)
    {
        LevelUpEffect expState = new LevelUpEffect();
        expState.beforeLv = before;
        expState.lvNum = levelUps;
        expState.exp = exp;
        expState.panel = this;
        expState.colorTune = this.expBar.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52642)).GetComponent<ColorTune>();
        expState.img = this.expBar.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(52642)).GetComponent<Image>();
        // The level config key is LEVEL_PREFIX joined with the starting level number.
        LevelConfig levelConfig = ConfigManager.GetLevelConfig(ConfigManager.LEVEL_PREFIX + expState.beforeLv);
        // The effect uses whichever of the level box's two named children is active; the second
        // child is taken whenever the first is inactive.
        if ((this.levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51072)).gameObject.activeSelf == true))
        {
            expState.boxenabled = this.levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51072)).transform;
        }
        else
        {
            expState.boxenabled = this.levelBox.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(51062)).transform;
        }
        // The bar's scale is the starting level's UpExp; with 0 level-ups, exp 40 and UpExp 100,
        // the bar tweens to 40 of 100 over 1.5 s.
        this.expBar.maxValue = levelConfig.UpExp;
        UpdateLevelText(expState.beforeLv, levelConfig, expState.lvNum);
        // Level-ups take priority: the bar fills to its maximum and the effect's PlayLevelUp
        // continues the sequence.
        if ((expState.lvNum > 0))
        {
            this.expBar.DOValue(this.expBar.maxValue, 1.5f, false).OnComplete(expState.PlayLevelUp);
            return;
        }
        if ((expState.exp != 0L))
        {
            this.expBar.DOValue(expState.exp, 1.5f, false).OnComplete(expState.CheckFinished);
            return;
        }
        // With no level-ups and no experience, OnExpAnimationOver runs directly only when
        // _hasLeveledUp is set; otherwise nothing further is started.
        if (this._hasLeveledUp)
        {
            OnExpAnimationOver();
        }
    }
}
