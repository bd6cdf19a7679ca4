/*
 * Shows a scrollbar while it is in use and fades it out afterward. The CanvasGroup and Scrollbar
 * come from children. Alpha is held at 1 during a drag, and the end of a drag or any scrollbar
 * value change fades it to 0 over one second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 涂装列表 滚动条渐隐隐藏
/// </summary>
public class ScrollbarFade : MonoBehaviour, IBeginDragHandler,IDragHandler,IEndDragHandler{

    private Scrollbar _Scrollbar;
    private CanvasGroup _CanvasGroup;
    void Awake()
    {
        _CanvasGroup = this.gameObject.GetComponentInChildren<CanvasGroup>();
        _Scrollbar = this.gameObject.GetComponentInChildren<Scrollbar>();
        SetListener();
    }
    private void SetListener()
    {
        _Scrollbar.onValueChanged.RemoveAllListeners();
        _Scrollbar.onValueChanged.AddListener((v) =>
        {
            // Kills the running fade without completing it, so the fade cannot overwrite the alpha
            // set next.
            _CanvasGroup.DOKill(false);
            _CanvasGroup.alpha = 1f;
            _CanvasGroup.DOFade(0, 1f);
        });
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        _CanvasGroup.DOKill(false);
        _CanvasGroup.alpha = 1f;
    }

    public void OnDrag(PointerEventData eventData)
    {
        _CanvasGroup.DOKill(false);
        _CanvasGroup.alpha = 1f;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _CanvasGroup.DOFade(0, 1f);
    }

}
