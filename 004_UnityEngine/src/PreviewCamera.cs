/*
 * Tracks one drag gesture by pointer id. OnBeginDrag ignores new drags while one is active, and
 * OnDrag and OnEndDrag respond only to the pointer that started it, so a second touch does not end
 * the first drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PreviewCamera : MonoBehaviour
{
    int dragId;
    bool isDrag;

    Vector3 originEulerAngles;
    Vector3 newEulerAngles;
    Vector3 outEulerAngles;

    PlanePreviewControl controller;

    void Start()
    {
        isDrag = false;
    }

    void Update()
    {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (isDrag)
        {
            return;
        }

        isDrag = true;
        dragId = eventData.pointerId;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerId != dragId)
        {
            return;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerId != dragId)
        {
            return; 
        }

        isDrag = false;
    }
}
