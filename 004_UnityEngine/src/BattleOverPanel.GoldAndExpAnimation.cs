/*
 * Plays the reward part of the battle-over panel once the stars are lit. PlayGoldAnimation counts
 * the gold label up from zero. LoadBattleData cycles the experience award entries through two text
 * slots, then passes the level and experience data to PlayExpAnimation. Both coroutines poll the
 * same starsAllLit flag before doing anything. LevelUpEffect holds the state for one level-up step
 * and calls PlayExpAnimation again with one level fewer. ContentTweenState bundles an int value
 * with layout references.
 */
using System;
using System.Collections;
using System.Linq;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class BattleOverPanel : UIControllerBase
{
    #region Coroutine

    private IEnumerator PlayGoldAnimation()
    {
        long currentGold = 0;

        long targetGold = singleGameEndAck.award.gold;

        // Gold of 200 or more runs at 0.003 seconds per coin, and gold under 200 gets one second.
        // The result is then clamped to 1–3 seconds, so 500 gold takes 1.5s, 100 gold takes 1s and
        // 2000 gold is capped at 3s.
        var duration = singleGameEndAck.award.gold <= 1000
            ? singleGameEndAck.award.gold >= 200 ? singleGameEndAck.award.gold * 0.003f : 1f
            : singleGameEndAck.award.gold * 0.003f;
        var clampedDuration = Mathf.Clamp(duration, 1f, 3f);

        // Yielding 0 waits one frame, so this polls the flag once per frame until the stars
        // finish.
        while (!starsAllLit)
            yield return 0;

        // Tweens the captured local from 0 to the award and rewrites the label on every update.
        // OnGoldAnimationFinished runs only when the tween completes.
        Tween goldTween = DOTween.To(() => currentGold, x => currentGold = x, targetGold, clampedDuration)
            .OnUpdate(() => goldCountText.text = currentGold.ToString())
            .OnComplete(() => OnGoldAnimationFinished());

        // The coin sound plays only for a positive award, while the zero-gold tween still runs and
        // completes.
        if (targetGold > 0)
            GameMain.PlaySound(GlobalVar.AudioId.Coin, false);

        // Keeps a handle on the tween in runningTweens so the panel can reach it later.
        runningTweens.Add(goldTween);
    }

    private IEnumerator LoadBattleData()
    {
        while (!starsAllLit)
            yield return 0;

        if (!_hideExpAwards)
        {
            var pos = Vector3.zero;

            var exp = expBar.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50926));

            var left = exp.GetChild(0).GetComponent<Text>();

            var right = exp.GetChild(1).GetComponent<Text>();

            pos = left.transform.localPosition;

            // The two Text slots alternate: on even steps the left slot leaves and the right
            // arrives, and on odd steps the reverse. Step i starts after i + 1 + 0.2·i seconds, so
            // at 1s, 2.2s, 3.4s and so on.
            for (var i = 0; i < expAwardConfigs.Count; i++)
            {
                var isEven = i % 2 == 0;

                if (i == 0)
                {
                    left.text = GetBattleAwardTitle(expAwardConfigs[0]);
                    left.transform.GetChild(0).GetComponent<Text>().text = $"{"经验+"}{expAwardConfigs[0].Exp}{"!"}";

                    if (expAwardConfigs.Count == 1)
                    {
                        right.text = string.Empty;
                        right.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
                    }
                    else
                    {
                        right.text = GetBattleAwardTitle(expAwardConfigs[1]);
                        right.transform.GetChild(0).GetComponent<Text>().text = $"{"经验+"}{expAwardConfigs[1].Exp}{"!"}";
                    }
                }

                Text outgoing;
                Text incoming;
                if (isEven)
                {
                    outgoing = left;
                    incoming = right;
                }
                else
                {
                    outgoing = right;
                    incoming = left;
                }

                // A copy is needed because the lambda would otherwise see the shared loop variable
                // at its final value, Count, when it runs.
                var index = i;

                outgoing.transform.DOLocalMoveY(pos.y + 50f, 0.2f)
                    .SetDelay(i + 1 + 0.2f * i)
                    .OnComplete(() =>
                    {
                        // The slot that moved up is parked 50 units below the base position and
                        // refilled with the entry two steps ahead. It is blanked once no entries
                        // remain, so it can slide in on a later step.
                        outgoing.transform.localPosition = new Vector3(pos.x, pos.y - 50f, pos.z);

                        if (index + 2 < expAwardConfigs.Count)
                        {
                            outgoing.text = GetBattleAwardTitle(expAwardConfigs[index + 2]);
                            var content = outgoing.transform.GetChild(0).GetComponent<Text>();
                            content.text = $"{"经验+"}{expAwardConfigs[index + 2].Exp}{"!"}";
                        }
                        else
                        {
                            outgoing.text = string.Empty;
                            var content = outgoing.transform.GetChild(0).GetComponent<Text>();
                            content.text = string.Empty;
                        }
                    });

                incoming.transform.DOLocalMoveY(pos.y, 0.2f)
                    .SetDelay(i + 1 + 0.2f * i);
            }
        }

        // Levels gained is the current level minus LastLevel. This handoff runs even when the
        // award list is hidden.
        var lvNum = Singleton<PlayerManager>.Instance.PlayerInfo.level - Singleton<PlayerManager>.Instance.LastLevel;

        long beforeLv = Singleton<PlayerManager>.Instance.LastLevel;

        long afterExp = Singleton<PlayerManager>.Instance.PlayerInfo.experience;

        PlayExpAnimation(lvNum, afterExp, beforeLv);
    }

    #endregion

    /// <summary>
    /// Holds one level-up step's state and refers back to its panel.
    /// </summary>
    private sealed class LevelUpEffect
    {
        internal Image img;

        internal ColorTune colorTune;

        internal long beforeLv;

        internal int lvNum;

        internal long exp;

        internal Transform boxenabled;

        internal BattleOverPanel panel;

        internal void PlayLevelUp()
        {
            img.DOColor(Color.yellow, 0.5f).OnComplete(() => img.DOColor(Color.white, 0.5f));

            DOTween.To(() => colorTune.Brightness, x => colorTune.Brightness = x, 1.5f, 0.5f)
                .SetLoops(2, LoopType.Yoyo)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    // After the 1-second pulse, the step records the level-up, advances beforeLv
                    // and decrements lvNum, then restarts the bar from empty. For example,
                    // beforeLv 5 with lvNum 2 continues as 6 with lvNum 1.
                    panel._hasLeveledUp = true;
                    beforeLv = beforeLv + 1;
                    lvNum = lvNum - 1;
                    panel.expBar.value = 0f;
                    panel.PlayExpAnimation(lvNum, exp, beforeLv);
                });

            var boxColorTune = boxenabled.GetComponent<ColorTune>();

            DOTween.To(() => boxColorTune.Brightness, x => boxColorTune.Brightness = x, 1.5f, 0.5f)
                .SetLoops(2, LoopType.Yoyo)
                .SetEase(Ease.Linear);

            boxenabled.DOScale(1.1f, 0.5f)
                .SetLoops(2, LoopType.Yoyo)
                .SetEase(Ease.Linear);
        }

        /// <summary>
        /// Ends the experience animation once any level-up has happened or the tracked level has
        /// reached the panel's target level.
        /// </summary>
        internal void CheckFinished()
        {
            if (panel._hasLeveledUp || beforeLv == panel._targetLevel)
                panel.OnExpAnimationOver();
        }
    }

    private sealed partial class ContentTweenState
    {
        internal int value;

        internal float width;

        internal RectTransform rect;

        internal CanvasGroup canvasContent;

        /// <summary>
        /// GetValue and SetValue have the getter and setter shapes that DOTween.To takes for an
        /// int.
        /// </summary>
        internal int GetValue()
        {
            return value;
        }

        internal void SetValue(int x)
        {
            value = x;
        }
    }
}
