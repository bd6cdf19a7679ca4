/*
 * Lock overlay panel. Create starts an endless icon spin and prepares a paused fade-in that Show
 * replays after half a second, and while the panel is enabled a coroutine closes it through
 * UIManager every six seconds. Create must run before Show, which uses the tween that Create
 * builds.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UILockPanel : UIControllerBase
{
    private Transform rotationIcon;

    private Tween tween;
    public override void Create()
    {
        rotationIcon = transform.Find("LockImage");
        
        // Each 0.1 s loop adds another -30 degrees, about 300 degrees per second, without end.
        rotationIcon.DOLocalRotate(new Vector3(0, 0, -30f), 0.10f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Incremental);
        
        base.Create();
        
        tween = GetComponent<CanvasGroup>().DOFade(1,0.5f).SetAutoKill(false);
        tween.Pause();
    }

    public override void Show()
    {
        tween.SetDelay(0.5f).Restart(true);
        base.Show();
    }

    private void OnEnable()
    {
        StartCoroutine(SingleLocalTime());
    }


    public override void Hide()
    {
        base.Hide();
        StopCoroutine(SingleLocalTime());
    }

    IEnumerator SingleLocalTime()
    {
        float timer = 0;
        while (true)
        {
            timer = 0;
            while (timer<6)
            {
                timer+=Time.smoothDeltaTime;
                yield return 0;
            }
            UIManager.CloseUI(panelInfo);
        }
    }
}
