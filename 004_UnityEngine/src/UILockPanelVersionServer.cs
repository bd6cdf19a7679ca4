/*
 * Fades the panel's CanvasGroup in, starting half a second after Start, while a child pin rocks
 * endlessly to -30 degrees and back.
 */
using UnityEngine;
using DG.Tweening;

public class UILockPanelVersionServer : MonoBehaviour
{
    Transform pinModel;
    Tween pinTween;
    private void Awake()
    {
        pinModel = transform.Find("pinModel");
        pinTween = GetComponent<CanvasGroup>().DOFade(1, 0.5f).SetAutoKill(false);
        pinModel.DOLocalRotate(new Vector3(0, 0, -30), 0.1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        pinTween.Pause();
    }

    void Start()
    {
        pinTween.SetDelay(0.5f).Restart();
    }

}
