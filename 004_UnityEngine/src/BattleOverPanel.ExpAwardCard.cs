/*
 * After a delay, shows an award card, slides it in from 1000 units to the right over 0.4 seconds,
 * then counts its AnimalGrowth text up by that card's entry in animalUpAddscoreList. When the card
 * at the last index finishes, it starts PlayExpAnimation with the levels gained, current
 * experience and LastLevel. Both tweens are added to the class's runningTweens and countUpTweens
 * lists.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleOverPanel : UIControllerBase
{
    IEnumerator SetExpAward(float delayTime, GameObject award, int index)
    {
        yield return new WaitForSeconds(delayTime);
        award.GetComponent<CanvasGroup>().alpha = 1;
        // From() makes the card start at the offset position and end at its current position.
        Tween runningTweenAnimal = award.transform.DOLocalMoveX(award.transform.localPosition.x + 1000, 0.4f).From().OnComplete(() =>
        {
            if (animalUpAddscoreList[index] <= 0)
            {
                // A card with zero or negative growth skips the count-up; the last card still
                // starts the experience animation.
                if (index == awardCards.Count - 1)
                {
                    PlayExpAnimation(Singleton<PlayerManager>.Instance.PlayerInfo.level - Singleton<PlayerManager>.Instance.LastLevel, Singleton<PlayerManager>.Instance.PlayerInfo.experience, Singleton<PlayerManager>.Instance.LastLevel);
                }
                return;
            }
            var runningAnimalGrowthText = award.transform.Find("AnimalGrowth").GetComponent<Text>();
            var runningAnimalGrowth = award.transform.Find("AnimalGrowth");
            // The label must already hold an integer, or long.Parse throws.
            long initValue = long.Parse(runningAnimalGrowthText.text);
            long targetValue = initValue + animalUpAddscoreList[index];
            runningAnimalGrowth.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
            // Duration scales with the gain: 500 gives 1.5 seconds, 100 clamps up to 1, and 2000
            // clamps down to 3.
            float t = Mathf.Clamp(animalUpAddscoreList[index] * 0.003f, 1, 3);
            var tween = DOTween.To(() => initValue, (value) =>
            {
                initValue = value;
            }, targetValue, t).OnUpdate(() => runningAnimalGrowthText.text = initValue.ToString()).OnComplete(() => {
                runningAnimalGrowth.DOScale(new Vector3(1, 1, 1), 0.2f);
                if (index == awardCards.Count - 1)
                {
                    // Levels gained since LastLevel, for example 5 minus 3 gives 2.
                    int value = Singleton<PlayerManager>.Instance.PlayerInfo.level - Singleton<PlayerManager>.Instance.LastLevel;
                    var lastLevel = Singleton<PlayerManager>.Instance.LastLevel;
                    var lastExperience = Singleton<PlayerManager>.Instance.PlayerInfo.experience;

                    PlayExpAnimation(value, lastExperience, lastLevel);
                }

            });
            countUpTweens.Add(tween);
        });
        runningTweens.Add(runningTweenAnimal);

    }
}
