/*
 * Drives the end-of-battle panel: it picks which view to show, handles the panel's buttons, lights
 * the earned stars one by one and then animates the daily-fights reward bar. The star coroutines
 * and the reward coroutine are linked through the shared starsAllLit flag. ShowStars sets it once
 * the last star has lit, and ShowOtherReward waits on it before animating. Most buttons return to
 * the main scene, and one asks the server to start the same campaign again.
 */
using DG.Tweening;
using Protocols;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleOverPanel : UIControllerBase
{
    /// <summary>
    /// 显示面板
    /// </summary>
    private void ShowPanel()
    {
        // In PVE, a result without stars skips the panel through HandleOverPanelHide; otherwise
        // the player list is hidden and the star view is set up. Every other game type goes to
        // InitPanel.
        if (GameInfo.gameType == GameType.PVE)
        {
            if (!singleGameHasStars)
            {
                HandleOverPanelHide();
            }
            else
            {
                playerListPage.gameObject.SetActive(false);
                InitShow();
            }
        }
        else
        {
            playerListPage.gameObject.SetActive(false);
            InitPanel();
        }
    }

    /// <summary>
    /// 点击确定
    /// </summary>
    static void OnOKClick()
    {
        // OnLoseOKClick and OnBackClick do the same thing: set isWin to true, then load the main
        // scene.
        GlobalData.instance.isWin = true;
        SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Main);
    }

    /// <summary>
    /// 稍后领取
    /// </summary>
    void OnLaterOnClick()
    {
        levelUpPopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// 免费领取
    /// </summary>
    void OnGetFreeClick()
    {
        levelUpPopup.gameObject.SetActive(false);
    }

    static void OnLoseOKClick()
    {
        GlobalData.instance.isWin = true;
        SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Main);
    }

    static void OnBackClick()
    {
        GlobalData.instance.isWin = true;
        SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Main);
    }

    /// <summary>
    /// 翻倍领取按钮
    /// </summary>
    static void OnDoubleClick()
    {
        // The request carries only the campaign ID of the current campaign config, so it starts
        // that same campaign again.
        ReqSingleGameStart sStart = new ReqSingleGameStart();
        sStart.campaign_id = SingletonTemplate<MySceneManager>.Instance.m_campaignConfig.ID;
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqSingleGameStart, AckSingleGameStart>(sStart, msg =>
        {
            AckSingleGameStart ack = (AckSingleGameStart)msg;

            // The battle scene is loaded only when the reply's error code is Success_Battle; any other
            // code leaves this panel open.
            if (ack.error_code == BattleError.Success_Battle)
            {
                SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Battle);
            }
        }, 5);
    }

    void OnLoseCloseClick()
    {
        countDownLabel.gameObject.SetActive(false);
    }

    IEnumerator ShowStars(List<Transform> brightStarList)
    {
        yield return new WaitForSeconds(1.0f);
        for (int i = 0; i < brightStarList.Count; i++)
        {
            // Star i starts i*0.5 seconds after the initial one-second wait, so three stars light
            // at 1.0, 1.5 and 2.0 seconds. Only the last star sets the flag, and it plays the high
            // sound only if there is more than one star, so a single star plays the low sound.
            StartCoroutine(Brighting(brightStarList[i], i * 0.5f, (i == brightStarList.Count - 1) && i != 0, (i == brightStarList.Count - 1)));
        }
        // An empty list has no Brighting coroutine to set the flag, so it is set here; otherwise
        // the reward coroutine would wait forever.
        if (brightStarList.Count == 0)
        {
            starsAllLit = true;
        }
    }

    IEnumerator Brighting(Transform star, float time, bool isfinal, bool islast)
    {
        yield return new WaitForSeconds(time);
        // The star snaps to double size before it is shown, then shrinks to normal over 0.1 s
        // while it moves to local y 0. The particles play when it arrives.
        star.DOScale(2.0f, 0);
        star.gameObject.SetActive(true);
        star.DOLocalMoveY(0, 0.1f).SetEase(Ease.Linear).OnComplete(delegate ()
        {
            star.Find("Exp2").GetComponent<ParticleSystem>().Play();
            star.Find("Spark_Pre").GetComponent<ParticleSystem>().Play();
        });
        star.DOScale(1.0f, 0.1f).SetEase(Ease.InCubic);
        if (isfinal)
        {
            GameMain.PlaySound(GlobalVar.AudioId.StarHigh, false);
        }
        else
        {
            GameMain.PlaySound(GlobalVar.AudioId.StarLow, false);
        }
        if (islast)
        {
            starsAllLit = true;
        }
    }

    IEnumerator ShowOtherReward(Transform panel)
    {
        int targetCount = (int)ConfigManager.GetConstConfig().FightsOfTodayAward;
        var process = panel.Find("BG/Processdi").GetComponent<Slider>();
        var label1 = panel.Find("BG/Label1").GetComponent<Text>();
        var percentText = process.transform.Find("percentText").GetComponent<Text>();
        var handle = panel.Find("BG/Processdi/Handle Slide Area/Handle").GetComponent<Image>();
        var label2 = panel.Find("BG/Label2").GetComponent<Text>();
        var material = handle.GetComponent<ColorTune>();
        UnityEngine.CanvasGroup percentcg = panel.Find("BG/Processdi/percent").GetComponent<UnityEngine.CanvasGroup>();

        // The bar starts at the count from before this battle. For example, with target 5,
        // fightsOfTaday 3 and score 1, it starts at 2/5 = 0.4. The float cast avoids integer
        // division, which would give 0.
        process.value = (float)(myAward.fightsOfTaday - myAward.score) / targetCount;
        label1.text = StringManager.GetString("120518");
        label2.text = ConfigManager.GetBattleAwardConfig("120574").Gold.ToString();
        percentText.text = (myAward.fightsOfTaday - myAward.score) + "/" + targetCount;

        // This waits frame by frame until the stars have finished, so the bar animates only after
        // them.
        while (!starsAllLit)
        {
            yield return 0;
        }

        int curCount = myAward.fightsOfTaday - myAward.score;

        DOTween.To(() => curCount, a => curCount = a, myAward.fightsOfTaday, 0.5f).OnUpdate(() =>
        {
            percentText.text = curCount + "/" + targetCount;
        });

        // Both tweens run for 0.5 s, moving from 2/5 to 3/5 in the example. The completion handler
        // writes the final text so the label ends exactly on fightsOfTaday.
        process.DOValue((float)myAward.fightsOfTaday / targetCount, 0.5f).OnComplete(delegate ()
        {
            percentText.text = myAward.fightsOfTaday + "/" + targetCount;
            // Below the target, the exp awards follow at once. When the target is reached, the
            // handle brightness and scale pulse twice, a coin sound plays, and the percent group
            // fades out before the exp awards are shown.
            if (myAward.fightsOfTaday < targetCount)
            {
                ShowExpAwardsAndBar();
                return;
            }

            DOTween.To(() => material.Brightness, a => material.Brightness = a, 1.5f, 0.5f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.Linear).OnComplete(delegate ()
            {
                percentcg.DOFade(0f, 1).SetDelay(0.5f);
                ShowExpAwardsAndBar();
            });
            handle.transform.DOScale(1.1f, 0.5f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.Linear);
            GameMain.PlaySound(GlobalVar.AudioId.Coin, false);
        });
    }
}
