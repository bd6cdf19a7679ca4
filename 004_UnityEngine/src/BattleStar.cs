/*
 * Drives the in-battle objective display for PVE stages: a progress bar, a secondary bar, a
 * caption, a row of star markers and a row of life icons. Start reads the five Star/Value pairs of
 * the current campaign config and picks a layout by mode: strafe destruction rate, pioneer lead
 * time, boss hit points, or a kill/impact goal. Outside PVE, or in the Challenge sub-mode, the
 * object is hidden and the component removed. Update then polls the game-mode manager and the
 * player's aircraft each frame, starts bar tweens only when the computed fraction differs from the
 * previous frame's, and plays PlayBattleStarAction when a star is first earned. InitStarSection
 * and InitBossTime fill targetValue, the life icon count, which Update later reduces as deaths
 * occur.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using UnityEngineExt;

public class BattleStar : MonoBehaviour
{
	#region 属性字段

	/// <summary>
	/// 当前关卡信息
	/// </summary>
	private CampaignConfig campaignConfig;

	/// <summary>
	/// Boss血条
	/// </summary>
	private Image imgBossLife;

	/// <summary>
	/// Boss限时进度条
	/// </summary>
	private Image imgTimeLimitPro;

	/// <summary>
	/// 波次数文本
	/// </summary>
	private Text txtWaveRound;

	/// <summary>
	/// 星盘列表
	/// </summary>
	private Transform[] goStars;

	/// <summary>
	/// 生命图标列表
	/// </summary>
	private Transform[] starSections;

	/// <summary>
	/// 限时列表
	/// </summary>
	private Transform goTimeLimit;

	/// <summary>
	/// 生命提示
	/// </summary>
	private Transform goTip;

	/// <summary>
	/// 击杀或撞击的目标值
	/// </summary>
	private long starsPercent;

	/// <summary>
	/// 目标奖励（只显示一个）
	/// </summary>
	private string campaignAwards;

	/// <summary>
	/// 生命图标数量（小于0时不显示）
	/// </summary>
	private long targetValue;

	/// <summary>
	/// 当前血条进度Tweener
	/// </summary>
	private Tween tweenerBoosLife;

	/// <summary>
	/// 上一次的进度
	/// </summary>
	private float pos_X_pre = 0f;

	/// <summary>
	/// 奖励关卡目标列表
	/// </summary>
	private string[] campaignAwardsList;

	/// <summary>
	/// 奖励关卡目标值列表
	/// </summary>
	private long[] targetValueList;

	/// <summary>
	/// 上次记录的击杀或撞击数
	/// </summary>
	private int starsDestoryNum = 0;

    /// <summary>
    /// 最小摧毁比例
    /// </summary>
    private float safeArea = 0f;
    #endregion

    #region 方法

    /// <summary>
    /// 开始游戏
    /// </summary>
    private void Start()
    {
        // All lookups run before the mode check, so these paths must exist under this object even
        // in modes that then disable it. A missing path makes Find return null, and the chained
        // GetComponent calls then throw.
        goTimeLimit = transform.Find("circle_bar");
        // goTip is the section node itself and starSections are its children, so hiding goTip
        // hides every life icon at once.
        goTip = transform.Find("icon_text/consume_bar/section");
        imgBossLife = transform.Find("consume_bar/slider_bar").GetComponent<Image>();
        imgTimeLimitPro = transform.Find("circle_bar/slider_bar").GetComponent<Image>();
        txtWaveRound = transform.Find("icon/text/starNum").GetComponent<Text>();
        goStars = transform.Find("stars").GetChildren();
        starSections = transform.Find("icon_text/consume_bar/section").GetChildren();

        // Only non-Challenge PVE stages show this display. Elsewhere the config reads below are
        // skipped, the object is hidden and this component is removed.
        if (GameInfo.gameType != GameType.PVE || GameInfo.subMode == Protocols.GameSubMode.Challenge)
        {
            gameObject.SetActive(false);
            Destroy(this);
            return;
        }

        campaignConfig = SingletonTemplate<MySceneManager>.Instance.m_campaignConfig;

        // Index i of both arrays describes the same star: campaignAwardsList[i] names the goal
        // kind and targetValueList[i] its threshold. The strafe and pioneer loops read
        // targetValueList[i] for each star, so they rely on goStars having no more than five
        // entries.
        campaignAwardsList = new string[] {
                campaignConfig.Star1,
                campaignConfig.Star2,
                campaignConfig.Star3,
                campaignConfig.Star4,
                campaignConfig.Star5
            };

        targetValueList = new long[] {
                campaignConfig.Value1,
                campaignConfig.Value2,
                campaignConfig.Value3,
                campaignConfig.Value4,
                campaignConfig.Value5
            };

        // Width of the stars' parent is used as the full bar length when mapping thresholds to
        // marker x positions.
        float barWidth = goStars[0].parent.GetComponent<RectTransform>().sizeDelta.x;
        pos_X_pre = 0f;
        // Both bars start empty; the boss branch below refills the main bar.
        imgBossLife.fillAmount = 0;
        imgTimeLimitPro.fillAmount = 0;

        if (GameInfo.StrafeMode)
        {
            txtWaveRound.text = string.Format(StringManager.GetString("destroy_ratio"), Utility.ColorText(Palette.Yellow_Common, "0%"));
            goTip.gameObject.SetActive(false);

            float posY = goStars[0].localPosition.y;
            //最小摧毁比例
            safeArea = campaignConfig.Value1;
            for (int starsIndex = 0; starsIndex < goStars.Length; starsIndex++)
            {
                // Maps a destruction percentage onto the bar with Value1 as the zero point. With
                // Value1 = 20, a threshold of 60 and a 400-wide bar, x = (60 - 20) / 80 * 400 =
                // 200, and star 0 itself sits at 0. Update uses the same mapping for the fill, so
                // markers and fill line up.
                goStars[starsIndex].localPosition = new Vector3((targetValueList[starsIndex] - safeArea) / (100f - safeArea) * barWidth, posY, 0);
            }

            foreach (Transform star in goStars)
            {
                // Child 0 is the earned-star image; it stays hidden until Update sees the manager
                // report at least that many stars.
                star.GetChild(0).gameObject.SetActive(false);
            }
            return;
        }

        if (GameInfo.subMode == Protocols.GameSubMode.PioneerMode)
        {
            txtWaveRound.text = string.Format(StringManager.GetString("destroy_lead_time"), Utility.ColorText(Palette.Yellow_Common, "0s"));
            goTip.gameObject.SetActive(false);

            float posY = goStars[0].localPosition.y;
            for (int starsIndex = 0; starsIndex < goStars.Length; starsIndex++)
            {
                // Positions are fractions of the last threshold, so the fifth star lands at the
                // right end. Thresholds 10, 20, 30, 40, 50 on a 400-wide bar give x = 80, 160,
                // 240, 320, 400.
                goStars[starsIndex].localPosition = new Vector3((float)targetValueList[starsIndex] / (float)targetValueList[targetValueList.Length - 1] * barWidth, posY, 0);
            }

            foreach (Transform star in goStars)
            {
                star.GetChild(0).gameObject.SetActive(false);
            }
            return;
        }

        if (GameInfo.subMode == Protocols.GameSubMode.BossMode)
        {
            // Boss stages show remaining boss HP in the caption and begin with a full bar that
            // Update drains.
            txtWaveRound.text = string.Format(StringManager.GetString("wave_round"), Utility.ColorText(Palette.Green_Common, SingletonTemplate<PVEGameModeManager>.Instance.GetBossHp().ToString()));
            imgBossLife.fillAmount = 1;
            imgTimeLimitPro.fillAmount = 0;
            goStars[0].parent.gameObject.SetActive(false);
            // InitStarSection sets targetValue to the largest lead_time value, or -1 if there is
            // none, and that count is passed to the manager as the boss-mode life count.
            InitStarSection();
            SingletonTemplate<PVEGameModeManager>.Instance.SetBossModeLife((int)targetValue);
            return;
        }

        // For all remaining stages, the first kill or impact goal among the five stars drives the
        // counter.
        starsDestoryNum = 0;
        starsPercent = 0;
        campaignAwards = string.Empty;

        //获得界面奖励类型和目标（显示一个）
        GetDestoryStarsNum(out starsPercent, out campaignAwards);

        // With no kill or impact goal, only the life icons are set up. campaignAwards stays empty,
        // so Update skips the counter.
        if (campaignAwards == string.Empty)
        {
            goTimeLimit.gameObject.SetActive(false);
            InitStarSection();
            return;
        }

        if (campaignAwards == "impact")
        {
            txtWaveRound.text = string.Format(StringManager.GetString("impact_num"), Utility.ColorText(Palette.Yellow_Common, "0/" + starsPercent));
        }
        else if (campaignAwards == "kill")
        {
            txtWaveRound.text = string.Format(StringManager.GetString("kill_num"), Utility.ColorText(Palette.Yellow_Common, "0/" + starsPercent));
        }

        // The time-limit group starts invisible and Update flashes it each time the counter
        // changes. Only star 0 is kept, with its earned image hidden. It is moved to the right end
        // of the bar, where the fill reaches when the target is met.
        goTimeLimit.GetComponent<CanvasGroup>().alpha = 0;
        goStars[0].localPosition = new Vector3(barWidth, goStars[0].localPosition.y, 0);

        for (int starsIndex = 0; starsIndex < goStars.Length; starsIndex++)
        {
            if (starsIndex == 0)
            {
                goStars[0].GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                goStars[starsIndex].gameObject.SetActive(false);
            }
        }

        InitStarSection();
    }


    void Update()
    {
        // Non-PVE game types skip all refreshing and leave pos_X_pre as it was.
        if (GameInfo.gameType != GameType.PVE)
        {
            return;
        }

        // percent defaults to the previous fraction. A frame in which no branch computes one
        // therefore starts no tween and leaves pos_X_pre unchanged.
        float percent = pos_X_pre;
        int tempInt;

        if (GameInfo.StrafeMode)
        {
            txtWaveRound.text = string.Format(StringManager.GetString("destroy_ratio"), Utility.ColorText(Palette.Yellow_Common, SingletonTemplate<PVEGameModeManager>.Instance.DestructionRate + "%"));
            // This is the same mapping as the marker positions in Start, expressed as a fill
            // fraction. With Value1 = 20 and a rate of 60, percent = 40 / 80 = 0.5.
            percent = (SingletonTemplate<PVEGameModeManager>.Instance.DestructionRate - safeArea) / (100f - safeArea);

            if (percent != pos_X_pre)
            {
                // The main bar catches up in 0.3 s and the secondary bar in 2 s, so one trails
                // behind the other. New tweens start only when the fraction changed since the last
                // frame.
                tweenerBoosLife = DOTween.To(() => imgBossLife.fillAmount, a => imgBossLife.fillAmount = a, percent, 0.3f);
                DOTween.To(() => imgTimeLimitPro.fillAmount, a => imgTimeLimitPro.fillAmount = a, percent, 2f);
            }

            //刷新星盘
            for (tempInt = 0; tempInt < goStars.Length; tempInt++)
            {
                Transform starImage = goStars[tempInt].Find("Image");
                // A star whose image is still hidden but whose index is now below the manager's
                // star count has just been earned, so it plays the pop effect. The SetActive call
                // after it keeps the image shown, so the effect plays once.
                if (!starImage.gameObject.activeSelf && tempInt < SingletonTemplate<PVEGameModeManager>.Instance.GetStars())
                {
                    PlayBattleStarAction(starImage, null);
                }
                starImage.gameObject.SetActive(tempInt < SingletonTemplate<PVEGameModeManager>.Instance.GetStars());
            }
        }
        else if (GameInfo.subMode == Protocols.GameSubMode.PioneerMode)
        {
            // The caption shows lead time truncated to whole seconds and clamped between 0 and the
            // last threshold.
            txtWaveRound.text = string.Format(StringManager.GetString("destroy_lead_time"), Utility.ColorText(Palette.Yellow_Common, Mathf.Clamp((int)SingletonTemplate<PVEGameModeManager>.Instance.LeadTime, 0f, (float)targetValueList[targetValueList.Length - 1]) + "s"));

            percent = SingletonTemplate<PVEGameModeManager>.Instance.LeadTime / targetValueList[targetValueList.Length - 1];
            float maxPercent = SingletonTemplate<PVEGameModeManager>.Instance.MaxLeadTime / targetValueList[targetValueList.Length - 1];

            if (percent != pos_X_pre)
            {
                tweenerBoosLife = DOTween.To(() => imgBossLife.fillAmount, a => imgBossLife.fillAmount = a, percent, 0.3f);
            }

            // Once the current lead reaches the best lead so far, the secondary bar is snapped to
            // the main bar's current fill. The secondary bar is set nowhere else in this mode, so
            // it stays at the highest fill reached.
            if (percent >= maxPercent)
            {
                imgTimeLimitPro.fillAmount = imgBossLife.fillAmount;
            }

            for (tempInt = 0; tempInt < goStars.Length; tempInt++)
            {
                Transform starImage = goStars[tempInt].Find("Image");
                if (!starImage.gameObject.activeSelf && tempInt < SingletonTemplate<PVEGameModeManager>.Instance.GetStars())
                {
                    // Earning the last star also fades the time-limit group out over 0.5 s after a
                    // 2 s delay, then deactivates it.
                    if (tempInt == goStars.Length - 1)
                    {
                        PlayBattleStarAction(starImage, () => goTimeLimit.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetDelay(2).OnComplete(() => goTimeLimit.gameObject.SetActive(false)));
                    }
                    else
                    {
                        PlayBattleStarAction(starImage, null);
                    }
                }
                starImage.gameObject.SetActive(tempInt < SingletonTemplate<PVEGameModeManager>.Instance.GetStars());
            }
        }
        else
        {
            if (GameInfo.subMode == Protocols.GameSubMode.BossMode)
            {
                txtWaveRound.text = string.Format(StringManager.GetString("wave_round"), Utility.ColorText(Palette.Green_Common, SingletonTemplate<PVEGameModeManager>.Instance.GetBossHp().ToString()));
                // Remaining boss HP divided by the manager's maximum HP drives the bar, which
                // drains from the full value set in Start.
                percent = SingletonTemplate<PVEGameModeManager>.Instance.GetBossHp() / SingletonTemplate<PVEGameModeManager>.Instance.BosseMaxHp;

                if (percent != pos_X_pre)
                {
                    tweenerBoosLife = DOTween.To(() => imgBossLife.fillAmount, a => imgBossLife.fillAmount = a, percent, 0.3f);
                }
            }
            else if (campaignAwards != string.Empty)
            {
                if (campaignAwards == "impact")
                {
                    txtWaveRound.text = string.Format(StringManager.GetString("impact_num"), Utility.ColorText(Palette.Yellow_Common, Aircraft.Self.Impact + "/" + starsPercent));

                    // Each change in the impact count while still below target shows the
                    // time-limit group and restarts its fade. DOKill drops any pending fade, so a
                    // new hit resets the 2 s delay. starsDestoryNum holds last frame's count for
                    // this comparison.
                    if (Aircraft.Self.Impact != starsDestoryNum && Aircraft.Self.Impact < starsPercent)
                    {
                        goTimeLimit.GetComponent<CanvasGroup>().alpha = 1;
                        goTimeLimit.GetComponent<CanvasGroup>().DOKill(false);
                        goTimeLimit.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetDelay(2);
                    }

                    // This is progress toward the target; for example, 3 impacts of 12 fill a
                    // quarter of the bar.
                    percent = (float)Aircraft.Self.Impact / (float)starsPercent;
                    if (percent != pos_X_pre)
                    {
                        tweenerBoosLife = DOTween.To(() => imgBossLife.fillAmount, a => imgBossLife.fillAmount = a, percent, 0.3f);
                    }

                    // Reaching the target pops star 0 once, then fades out and deactivates the
                    // time-limit group. The image is left active so later frames skip the effect.
                    if (Aircraft.Self.Impact >= starsPercent)
                    {
                        Transform starImage = goStars[0].Find("Image");
                        if (!starImage.gameObject.activeSelf)
                        {
                            goTimeLimit.GetComponent<CanvasGroup>().alpha = 1;
                            PlayBattleStarAction(starImage, () => goTimeLimit.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetDelay(2).OnComplete(() => goTimeLimit.gameObject.SetActive(false)));
                        }
                        starImage.gameObject.SetActive(true);
                    }

                    // Stores this frame's count for the change test above.
                    starsDestoryNum = Aircraft.Self.Impact;
                }
                else if (campaignAwards == "kill")
                {
                    // The kill goal follows the same flow as the impact branch, counting
                    // Aircraft.Self.Kills instead.
                    txtWaveRound.text = string.Format(StringManager.GetString("kill_num"), Utility.ColorText(Palette.Yellow_Common, Aircraft.Self.Kills + "/" + starsPercent));

                    if (Aircraft.Self.Kills != starsDestoryNum && Aircraft.Self.Kills < starsPercent)
                    {
                        goTimeLimit.GetComponent<CanvasGroup>().alpha = 1;
                        goTimeLimit.GetComponent<CanvasGroup>().DOKill(false);
                        goTimeLimit.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetDelay(2);
                    }

                    percent = (float)Aircraft.Self.Kills / (float)starsPercent;
                    if (percent != pos_X_pre)
                    {
                        tweenerBoosLife = DOTween.To(() => imgBossLife.fillAmount, a => imgBossLife.fillAmount = a, percent, 0.3f);
                    }

                    if (Aircraft.Self.Kills >= starsPercent)
                    {
                        Transform starImage = goStars[0].Find("Image");
                        if (!starImage.gameObject.activeSelf)
                        {
                            goTimeLimit.GetComponent<CanvasGroup>().alpha = 1;
                            PlayBattleStarAction(starImage, () => goTimeLimit.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetDelay(2).OnComplete(() => goTimeLimit.gameObject.SetActive(false)));
                        }
                        starImage.gameObject.SetActive(true);
                    }

                    starsDestoryNum = Aircraft.Self.Kills;
                }
            }

            //刷新生命图标
            if (targetValue >= 0)
            {
                // Life icons are turned off from the right end, one per death. With targetValue =
                // 3 and 1 death, the pass with tempInt = 0 hides the icon of starSections[2]. The
                // bounds test skips indices beyond the icon array.
                if (Aircraft.Self.Deaths < targetValue)
                {
                    for (tempInt = 0; tempInt < targetValue; tempInt++)
                    {
                        if (tempInt < Aircraft.Self.Deaths && targetValue - tempInt - 1 < starSections.Length)
                        {
                            starSections[targetValue - tempInt - 1].GetChild(0).gameObject.SetActive(false);
                        }
                    }
                }
                else if (goTip.gameObject.activeSelf)
                {
                    // When deaths reach the life count, the whole row fades out over 0.5 s and is
                    // then deactivated. The activeSelf check stops new fades once the row is
                    // inactive.
                    goTip.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(() => goTip.gameObject.SetActive(false));
                }
            }
        }

        // Stores this frame's fraction for the next frame's change test.
        pos_X_pre = percent;
    }

    /// <summary>
    /// 初始化生命图标
    /// </summary>
    private void InitStarSection()
    {
        targetValue = -1;
        // targetValue becomes the largest lead_time value, or -1 when none exists.
        InitBossTime(out targetValue);

        // When more icons are needed than the row has, the row is extended with clones of the
        // first icon under the same container. starSections is then replaced by the longer array.
        if (targetValue > starSections.Length)
        {
            Transform[] sections = new Transform[targetValue];
            for (int sectionIndex = 0; sectionIndex < targetValue; sectionIndex++)
            {
                if (sectionIndex < starSections.Length)
                {
                    sections[sectionIndex] = starSections[sectionIndex];
                }
                else
                {
                    GameObject goSection = Instantiate(starSections[0].gameObject);
                    // Setting parent this way keeps the clone's world position, but the layout
                    // loop below overwrites its local position anyway.
                    goSection.transform.parent = goTip;
                    goSection.transform.localScale = starSections[0].localScale;
                    goSection.transform.localRotation = starSections[0].localRotation;
                    sections[sectionIndex] = goSection.transform;
                }
            }
            starSections = sections;
        }

        // A negative count means there is no lives goal, so the whole row is hidden.
        if (targetValue < 0)
        {
            goTip.gameObject.SetActive(false);
            return;
        }

        // Icons are spaced 45 apart and centred on x = 0. Four icons (even, half = 2) go to -67.5,
        // -22.5, 22.5, 67.5; three (odd, half = 1) go to -45, 0, 45. Icons beyond the count are
        // hidden, and each visible one has its inner icon re-enabled.
        bool isEven = targetValue % 2 == 0;
        int half = (int)targetValue / 2;
        float space = 45f;
        float posY = starSections[0].localPosition.y;

        for (int sectionIndex = 0; sectionIndex < starSections.Length; sectionIndex++)
        {
            if (sectionIndex >= targetValue)
            {
                starSections[sectionIndex].gameObject.SetActive(false);
                continue;
            }

            starSections[sectionIndex].gameObject.SetActive(true);
            starSections[sectionIndex].GetChild(0).gameObject.SetActive(true);

            if (isEven)
            {
                starSections[sectionIndex].localPosition = new Vector3(space * sectionIndex - (half - 0.5f) * space, posY, 0);
            }
            else
            {
                starSections[sectionIndex].localPosition = new Vector3(space * sectionIndex - half * space, posY, 0);
            }
        }
    }

    /// <summary>
    /// 获得第一个击杀或撞击目标及其目标值
    /// </summary>
    private void GetDestoryStarsNum(out long starsPercent, out string campaignAwards)
    {
        // Scans the five stars in order and returns the first kill or impact goal with its
        // threshold. With none, the outputs stay 0 and empty, which Start and Update treat as no
        // counter goal.
        starsPercent = 0;
        campaignAwards = string.Empty;
        for (int roundIndex = 0; roundIndex < campaignAwardsList.Length; roundIndex++)
        {
            if (campaignAwardsList[roundIndex] == "kill" || campaignAwardsList[roundIndex] == "impact")
            {
                campaignAwards = campaignAwardsList[roundIndex];
                starsPercent = targetValueList[roundIndex];
                return;
            }
        }
    }

    /// <summary>
    /// 获得限时目标的最大值，没有时为-1
    /// </summary>
    private void InitBossTime(out long timelimit)
    {
        // Takes the largest threshold among all lead_time stars; lead_time values 2 and 3 give 3.
        // With no such star the result stays -1.
        timelimit = -1;
        for (int tempInt = 0; tempInt < campaignAwardsList.Length; tempInt++)
        {
            if (campaignAwardsList[tempInt] == "lead_time" && timelimit < targetValueList[tempInt])
            {
                timelimit = targetValueList[tempInt];
            }
        }
    }
    #endregion


    #region 星盘摧毁动作

    /// <summary>
    /// 播放星盘爆炸动作
    /// </summary>
    /// <param name="starTarget"></param>
    /// <param name="action">回调</param>
    private void PlayBattleStarAction(Transform starTarget, Action action = null)
    {
        // The star is shrunk to 0.7 and made opaque before cloning, so the clone starts from the
        // same small, opaque state.
        starTarget.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        starTarget.GetComponent<CanvasGroup>().alpha = 1;

        // The clone is a throwaway effect copy. It must be activated explicitly because Update
        // calls this while the source image is still inactive. It is moved first among its
        // siblings so it draws behind them.
        Transform goFx = Instantiate(starTarget);
        goFx.gameObject.SetActive(true);
        goFx.SetParent(starTarget.parent, false);
        goFx.SetAsFirstSibling();

        // The real star grows back to full size in 0.3 s. Meanwhile the clone swells to 1.5 over
        // 0.6 s and fades out over 0.5 s after a 0.2 s delay.
        DG.Tweening.ShortcutExtensions.DOScale(starTarget, new Vector3(1, 1, 1), 0.3f);
        DG.Tweening.ShortcutExtensions.DOScale(goFx, new Vector3(1.5f, 1.5f, 1.5f), 0.6f);
        goFx.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetDelay(0.2f).OnComplete(() =>
        {
            // The clone is destroyed when its fade ends, and only then does the optional callback
            // run, so a caller's follow-up fade begins after the effect finishes.
            Destroy(goFx.gameObject);
            if (action != null)
            {
                action();
            }
        });

        // The pickup sound plays at once, not after the animation.
        GameMain.PlaySound(GlobalVar.AudioId.BattleStarGet, false);
    }
    #endregion
}
