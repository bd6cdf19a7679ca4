/*
 * Coroutine on the shop panel that loads the open-box sound asynchronously, pads the delay toward
 * one second, then plays the sound.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using Protocols;
using UnityEngineExt;

public partial class ShopPanel : UIControllerBase
{
    /// <summary>
    /// 加载并播放开箱音效，至少等待一秒
    /// </summary>
    private IEnumerator PlayOpenBoxSound()
    {
        float startTime = Time.realtimeSinceStartup;
        AssetRequest request = AssetManager.LoadAsync(GlobalVar.AudioId.OpenBox);
        yield return request;
        // Example: a load taking 0.3 s leaves a 0.7 s pause before playback.
        float elapsed = Time.realtimeSinceStartup - startTime;
        yield return new WaitForSeconds(1f - elapsed);
        GameMain.PlaySound(GlobalVar.AudioId.OpenBox, false);
    }
}
