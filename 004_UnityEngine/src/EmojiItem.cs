/*
 * Makes an emoji entry draggable. SetContent loads the entry's icon from its config and shows it.
 * When a drag begins, a floating Image copy is created under the nearest Canvas, sized like the
 * icon and scaled to 0.8, and it follows the pointer while the drag lasts. Copies are keyed by
 * pointer ID, so each pointer drags its own copy, and ending the drag destroys it. EmojiDrop reads
 * m_icoSprite, m_emojiConfig and m_tog from this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class EmojiItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public Sprite m_icoSprite;
    private Image _SetEmojiImage;
    public EmojiConfig m_emojiConfig;
    public Toggle m_tog;

    /// <summary>
    /// Drag copies per pointer ID; after a drag ends the entry is set to null rather than removed.
    /// </summary>
    Dictionary<int, GameObject> m_MovedGDict = new Dictionary<int, GameObject>();

    void Awake()
    {
        _SetEmojiImage = transform.Find("EmojiImage").GetComponent<Image>();
        m_tog = transform.GetComponent<Toggle>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        Canvas parentCanvas = FindInParents<Canvas>(gameObject);
        if (parentCanvas == null)
            return;

        // Assigning by key replaces any copy already stored for this pointer ID.
        m_MovedGDict[eventData.pointerId] = new GameObject("PanDrag");
        m_MovedGDict[eventData.pointerId].transform.SetParent(parentCanvas.transform, false);
        m_MovedGDict[eventData.pointerId].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        var _image = m_MovedGDict[eventData.pointerId].AddComponent<Image>();
        // The copy ignores raycasts so the slot under the pointer, not the copy, receives the
        // drop.
        _image.raycastTarget = false;
        _image.sprite = m_icoSprite;
        Rect rect = _SetEmojiImage.GetComponent<RectTransform>().rect;
        RectTransform rt;
        rt = m_MovedGDict[eventData.pointerId].GetComponent<RectTransform>();
        // The copy matches the icon's rect but is scaled by 0.8, so a 100x100 icon appears as an
        // 80x80 copy.
        rt.sizeDelta = new Vector2(rect.size.x, rect.size.y);

        // The last sibling is drawn above the Canvas's other children.
        m_MovedGDict[eventData.pointerId].transform.SetAsLastSibling();
        m_tog.interactable = true;
        SetPlayMovedPos(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetPlayMovedPos(eventData);
        var _EmojiPanel = transform.GetComponentInParent<EmojiPanel>();
        _EmojiPanel.EmojiAnimManager(transform, false);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        //可能已经被destroy了
        if (m_MovedGDict.ContainsKey(eventData.pointerId) &&
              m_MovedGDict[eventData.pointerId] != null)
        {
            Destroy(m_MovedGDict[eventData.pointerId]);
            m_MovedGDict[eventData.pointerId] = null;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }

    IEnumerator AloneDelay()
    {
        yield return null;
        transform.GetComponent<Toggle>().interactable = true;
    }

    public void SetContent(EmojiConfig emojiConfig)
    {
        m_emojiConfig = emojiConfig;
        // The sprite is looked up by the config's Icon value and shown through overrideSprite.
        m_icoSprite = UnityEngineExt.AtlasManager.LoadSprite(m_emojiConfig.Icon);
        _SetEmojiImage.overrideSprite = m_icoSprite;
    }

    void SetPlayMovedPos(PointerEventData eventData)
    {
        RectTransform playMovedRect;
        Vector3 globalMousePos;
        playMovedRect = m_MovedGDict[eventData.pointerId].GetComponent<RectTransform>();
        // Projects the screen point onto the parent's rectangle plane using the camera that
        // pressed. If the projection fails, the copy keeps its previous position.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.parent.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            playMovedRect.position = globalMousePos;
        }
    }

    /// <summary>
    /// Checks the object itself first and then each ancestor upward. It returns null if none has a
    /// T or if go is null; for example, with no Canvas on go but one on its parent, the parent's
    /// Canvas is returned.
    /// </summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        var comp = go.GetComponent<T>();

        if (comp != null)
            return comp;

        Transform t = go.transform.parent;
        while (t != null && comp == null)
        {
            comp = t.gameObject.GetComponent<T>();
            t = t.parent;
        }
        return comp;
    }
}
