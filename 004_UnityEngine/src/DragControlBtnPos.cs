/*
 * Lets the player drag this UI element: the drag start and every drag update move it under the
 * pointer, and the drag end does nothing.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class DragControlBtnPos : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public void OnBeginDrag(PointerEventData eventData)
    {
        DragStep(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        DragStep(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    private void DragStep(PointerEventData eventData)
    {
        // Projects the pointer onto the plane of this RectTransform with the press camera; if no
        // point is found, the element stays where it was.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle((this.transform as RectTransform),
                eventData.position, eventData.pressEventCamera, out var pos))
        {
            transform.position = pos;
        }
    }
}
