/*
 * Makes seven child star images twinkle forever while the mask's alpha drifts with Perlin noise;
 * Update starts a brighten-then-fade cycle for each star whose flag is set, and clears that flag
 * until the cycle ends.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class StarGlint : MonoBehaviour
{
    private List<Image> stars = new List<Image>();

    private Image[] shuffleStars;

    private List<bool> isEnableStars = new List<bool>();

    private Image mask;

    void Start()
    {
        mask = transform.Find("imgMask").GetComponent<Image>();
        stars.Clear();

        var count = 7;
        for (int i = 0; count > i; i++)
        {
            // Children must be named imgLine0 through imgLine6; transform.Find returns null for a
            // missing child, so GetComponent would then throw.
            stars.Add(transform.Find("imgLine" + i).GetComponent<Image>());
            var data = true;
            isEnableStars.Add(data);
        }

        shuffleStars = stars.ToArray();
        shuffleStars.Shuffle();
    }

    private void lit(Image star, float seqTime, int index)
    {
        star.DOFade(0.2f, 0);
        var time = Random.Range(1f, 3f);
        var num2 = Random.Range(1f, 2f);
        star.DOFade(1f, time).OnComplete(() =>
        {
            // The flag is set again only after the final fade completes, so Update cannot start a
            // second cycle on a star that is still animating.
            star.DOFade(0, num2).OnComplete(() => { isEnableStars[index] = true; });
        });
    }

    private void Update()
    {
        var shimmer = Mathf.PerlinNoise(0, Time.time);
        mask.color = new Color(1, 1, 1, shimmer);

         for (int i = 0; i < shuffleStars.Length; i++)
         {
             var index = i;

             if (isEnableStars[index])
             {
                 isEnableStars[index] = false;
                 lit(shuffleStars[index], index * 0.2f + 0.2f, index);
             }
         }
    }
}
