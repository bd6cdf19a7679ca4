using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns short text hints that fade out and remove themselves.
/// </summary>
public class HintPopup : MonoBehaviour
{
    GameObject prefab;

    Tween tweener;
    float startAlpha = 1f;
    float time = 2f;


    void Awake()
    {
        prefab = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "Popup_Hint") as GameObject;
    }

    /// <summary>
    /// Each call creates its own instance, so several hints can be on screen at once. The action,
    /// when given, runs once the hint has faded.
    /// </summary>
    public void Hint(string text, Action action = null)
    {
        GameObject go = Instantiate(prefab);
        go.transform.Find("Text").GetComponent<Text>().text = text;
        // Alpha is set back to fully opaque so the fade always starts from visible.
        go.GetComponent<CanvasGroup>().alpha = 1f;
        go.transform.SetParent(transform, false);
        go.GetComponent<CanvasGroup>().DORestart(false);
        // The hint fades to 0 over `time` seconds (2 by default) with InExpo easing, and is
        // destroyed when the fade completes.
        go.GetComponent<CanvasGroup>().DOFade(0, time).SetEase(Ease.InExpo).OnComplete(() =>
        {
            Destroy(go);
            if (action != null) action();
        });
    }
}
