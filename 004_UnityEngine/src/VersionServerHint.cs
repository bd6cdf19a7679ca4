/*
 * Shows a one-shot hint. Hint sets the text on the textbg child and forces its CanvasGroup to full
 * alpha. It then fades that group out over 1.5 seconds with an InExpo ease and destroys the whole
 * object once the fade completes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class VersionServerHint : MonoBehaviour
{
    Transform textbgT;
    Tween hintTween;
    float toBlockTime = 5;
    float fadeOutTime = 1.5f;
    private void Awake()
    {
        textbgT = transform.Find("textbg");
    }
    public void Hint(string text)
    {
        textbgT.transform.Find("content").GetComponent<Text>().text = text;
        textbgT.GetComponent<CanvasGroup>().DORestart(false);
        textbgT.GetComponent<CanvasGroup>().alpha = 1;

        textbgT.GetComponent<CanvasGroup>().DOFade(0, fadeOutTime).SetEase(Ease.InExpo).OnComplete(DeleteSelf);

    }
    void DeleteSelf()
    {
        Destroy(gameObject);
    }
}
