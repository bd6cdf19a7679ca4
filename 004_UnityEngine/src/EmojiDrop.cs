/*
 * Handles an emoji being dropped on a numbered slot. It shows the dragged item's sprite, locks
 * that item's toggle, rebuilds the player's '|'-separated list of equipped emoji IDs with the item
 * placed, and sends that list as a set request. GetDrag caches the dragged EmojiItem on both
 * pointer enter and drop, so OnDrop uses whichever item was read last. A successful reply makes
 * the enclosing EmojiPanel refresh its set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Protocols;
using System;

/// <summary>
/// Drop slot for one emoji position. The slot index is taken from the GameObject name "Pos{n}"
/// (EmojiPanel's Panel/Pos{n}), so renaming a slot breaks the mapping.
/// </summary>
public class EmojiDrop : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Last EmojiItem found by GetDrag; it is left unchanged when an event carries no drag source.
    /// </summary>
    private EmojiItem emojiItem;
    private Image _SetEmojiImage;
    private string _transformName;
    void Awake()
    {
        // Requires a child named "EmojiImage" that has an Image component.
        _SetEmojiImage = transform.Find("EmojiImage").GetComponent<Image>();
        _transformName = transform.name;
    }

    public void OnDrop(PointerEventData eventData)
    {
        GetDrag(eventData);
        if (emojiItem == null)
            return;

        _SetEmojiImage.overrideSprite = emojiItem.m_icoSprite;
        emojiItem.m_tog.interactable = false;

        int _tempInt = -1;
        int _index = 0;
        // Finds n where the name is "Pos"+n among the sibling count. It stays -1 when no
        // sibling index matches, and the write below then throws.
        while (_index < transform.parent.childCount)
        {
            if (_transformName == "Pos" + _index)
                _tempInt = _index;
            _index++;
        }

        string _playFabData = Singleton<PlayerManager>.Instance.EmojiUsing;
        // Six empty entries when nothing is stored; otherwise the length follows the separators,
        // e.g. "a|b||||" splits into six entries.
        string[] temp = new string[6];
        if (!string.IsNullOrEmpty(_playFabData))
            temp = _playFabData.Split('|');

        List<string> _playFabDataList = new List<string>(temp);
        // A new or empty ID goes into this slot. An ID already in the list is written back at its
        // existing index, so for a stored "a|b|c|d|e|f", dropping "c" on Pos0 sends the same
        // string.
        if (string.IsNullOrEmpty(emojiItem.m_emojiConfig.ID) || !_playFabDataList.Contains(emojiItem.m_emojiConfig.ID))
        {
            temp[_tempInt] = emojiItem.m_emojiConfig.ID;
        }
        else
        {
            int _foundIndex = _playFabDataList.IndexOf(emojiItem.m_emojiConfig.ID);
            temp[_foundIndex] = emojiItem.m_emojiConfig.ID;
        }

        string _playFabDataTemp = string.Empty;
        // Joins without a trailing separator, e.g. {"a", null, "b"} gives "a||b", since a null
        // entry concatenates as empty.
        for (int i = 0;i < temp.Length;i++)
        {
            _playFabDataTemp += temp[i] + ((i != temp.Length - 1) ? "|" : string.Empty);
        }

        ReqSetEmojis _ReqSetEmojis = new ReqSetEmojis();
        _ReqSetEmojis.emoji_ids = _playFabDataTemp;
        // OnSetEmojis is registered as the handler for the AckSetEmojis reply.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqSetEmojis, AckSetEmojis>(_ReqSetEmojis, OnSetEmojis, 5f);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (eventData == null)
            return;
        GetDrag(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        
    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }

    /// <summary>
    /// Waits one frame before making this slot's Toggle interactable again.
    /// </summary>
    IEnumerator AloneDelay()
    {
        yield return null;
        transform.GetComponent<Toggle>().interactable = true;
    }

    void GetDrag(PointerEventData eventData)
    {
        // pointerDrag is the object the pointer is dragging, or null when no drag is active.
        GameObject dragged = eventData.pointerDrag;
        if (dragged != null)
            emojiItem = dragged.GetComponent<EmojiItem>();
    }

    private void OnSetEmojis(AckSetEmojis _Ack)
    {
        // Only a Success reply triggers the panel refresh.
        if (_Ack.error_code == ItemError.Success)
        {
            EmojiPanel _Panel = Utility.FindInParents<EmojiPanel>(this.gameObject);
            _Panel.UpdataEmojiSet();
        }
    }
}
