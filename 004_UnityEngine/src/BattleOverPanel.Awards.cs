/*
 * Builds the end-of-match reward presentation for the battle-over panel. Two entry points,
 * OnBattleEnd for a battle-end notification and OnSingleGameEnd for a single-game acknowledgement,
 * first pass their message to OnBattleResult. They then call a per-item hook for each prize and
 * medal and for gold (and, for battles, score), and finally start the ShowAwards coroutine.
 * ShowLevelUp separately fills and animates the level-up popup. FormatTime turns seconds into a
 * seconds:milliseconds label, and ClearAwards destroys the spawned award cards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using System;
using Protocols;

public partial class BattleOverPanel : UIControllerBase
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowLevelUp()
    {
        GameMain.PlaySound(ConfigManager.GetSoundConfig().LevelUp, false);

        // All child lookups go through levelUpPopup by name; renaming a child in the prefab makes
        // Find return null and the GetComponent call throws.
        CanvasGroup rewardGroup = levelUpPopup.Find("rwd_lv").GetComponent<CanvasGroup>();
        CanvasGroup canvasContent = levelUpPopup.Find("canvas_content").GetComponent<CanvasGroup>();
        Text playerText = levelUpPopup.Find("player").GetComponent<Text>();
        playerText.text = string.Format(StringManager.GetString("ID_battle_over_platyer_lv"), Singleton<PlayerManager>.Instance.PlayerInfo.level.ToString());

        // The award is taken from the config of LastLevel, while the player text above shows the
        // current PlayerInfo level.
        LevelConfig levelConfig = ConfigManager.GetLevelConfig(ConfigManager.LEVEL_PREFIX + Singleton<PlayerManager>.Instance.LastLevel);
        // The award id's suffix switches on either log_win or ii. If the id ends with neither,
        // both objects keep whatever active state they already had.
        if (levelConfig.Award.EndsWith(ConfigManager.MODULE_NODE_SEPERATOR))
        {
            levelUpPopup.Find("log_win").gameObject.SetActive(true);
            levelUpPopup.Find("ii").gameObject.SetActive(false);
        }
        else if (levelConfig.Award.EndsWith("_ii"))
        {
            levelUpPopup.Find("log_win").gameObject.SetActive(false);
            levelUpPopup.Find("ii").gameObject.SetActive(true);
        }

        RandItemConfig randItemConfig = ConfigManager.GetRandItemConfig(levelConfig.Award);
        Text rewardName = levelUpPopup.Find("rwd_name").GetComponent<Text>();
        rewardName.text = randItemConfig.Name;

        RectTransform rect = levelUpPopup.Find("content").GetComponent<RectTransform>();

        levelUpPopup.gameObject.SetActive(true);

        // Both groups start transparent. The reward group fades in at once, while the content
        // group waits until the bar tween completes.
        rewardGroup.alpha = 0;
        canvasContent.alpha = 0;
        rewardGroup.DOFade(1, 0.3f);

        // The full width is captured before the tween runs, and each update sets width * value /
        // targetValue. At value 0 the bar collapses, at about 358 it is half width, and at 717 it
        // returns to full width after 0.1 seconds; only the ratio matters.
        float width = rect.rect.width;
        int value = 0;

        int targetValue = 717;

        DOTween.To(() => value, (a) => value = a, targetValue, 0.1f).SetEase(Ease.Linear).OnUpdate(() =>
        {
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width * value / targetValue);
        }).OnComplete(() =>
        {
            canvasContent.DOFade(1, 0.3f);
        });

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBattleEnd(NtfBattleEnd bte)
    {
        // A null notification returns before OnBattleResult runs, so no hook is called and no
        // coroutine is started.
        if (bte == null)
        {
            return;
        }

        // OnBattleResult runs first because the checks below read myAward after it returns.
        OnBattleResult(bte, null);

        if (myAward.prizes.Count != 0)
        {
            var prizes = myAward.prizes;

            for (int i = 0; i < prizes.Count; i++)
            {
                PopPrize(prizes[i]);
            }
        }

        // Gold and score trigger their hooks only when positive. Both hooks receive the
        // notification plus a null single-game argument.
        if (myAward.gold > 0)
        {
            PopGold(null, bte);
        }

        if (myAward.score > 0)
        {
            showBattleInfo(null, bte);
        }

        if (myAward.medals.Count != 0)
        {
            var medals = myAward.medals;

            for (int i = 0; i < medals.Count; i++)
            {
                PopMedal(medals[i]);
            }
        }

        StartCoroutine(ShowAwards());

    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSingleGameEnd(AckSingleGameEnd asge)
    {
        // asge and asge.award are dereferenced without a check, so both must be non-null. Here
        // gold triggers on any nonzero value and is handled before prizes, and score is never
        // examined.
        OnBattleResult(null, asge);

        if (asge.award.gold != 0)
        {
            PopGold(asge, null);
        }

        if (asge.award.prizes.Count > 0)
        {
            var prizes = asge.award.prizes;

            for (int i = 0; i < prizes.Count; i++)
            {
                PopPrize(prizes[i]);
            }

        }


        if (asge.award.medals.Count > 0)
        {
            var medals = asge.award.medals;
            
            for (int i = 0; i < medals.Count; i++)
            {
                PopMedal(medals[i]);
            }
        }

        StartCoroutine(ShowAwards());

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PopAward(string itemId)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PopGold(AckSingleGameEnd asge, NtfBattleEnd bte)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PopMedal(string itemId)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void showBattleInfo(AckSingleGameEnd asge, NtfBattleEnd bte)
    {
        
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PopPrize(string itemId)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string FormatTime(float value)
    {
        // Hours and days are dropped and minutes are folded into the seconds count. For example,
        // 5.5 gives "05:500", 75 gives "75:000", and 3725 (1h 2m 5s) gives "125:000".
        TimeSpan t = TimeSpan.FromSeconds(value);

        int d = t.Minutes * 60 + t.Seconds;
        string prefix = "";
        if (d < 10)
        {
            prefix = "0" + d;
        }
        else
        {
            prefix = d.ToString();
        }

        string suffix = "";
        // Milliseconds are zero-padded to three digits, so 7 becomes "007" and 42 becomes "042".
        if (t.Milliseconds < 10)
        {
            suffix = "00" + t.Milliseconds;
        }
        else if (t.Milliseconds >= 10 && t.Milliseconds < 100)
        {
            suffix = "0" + t.Milliseconds;
        }
        else
        {
            suffix = t.Milliseconds.ToString();
        }

        return prefix + ":" + suffix;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearAwards()
    {
        // The destroyed entries stay in awardCards; the list is not cleared here.
        for (int i = 0; i < awardCards.Count; i++)
        {
            Destroy(awardCards[i].gameObject);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator ShowAwards()
    {
        yield break;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator ShowAwardDelayed(float delayTime, GameObject award, int index)
    {
        yield break;
    }
    
}
