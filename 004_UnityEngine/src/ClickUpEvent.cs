/*
 * Waits for a left-button release after a pointer-up on this element, then has the parent panel
 * refresh its slider colours and report each colour channel flagged as changed. OnPointerUp only
 * stores the event, and Update acts on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickUpEvent : MonoBehaviour, IPointerUpHandler
{
    private PlanePaintPanel pPlanePaintPanel;
    private PointerEventData pPointerEventData;

    private void Awake()
    {
        pPlanePaintPanel = GetComponentInParent<PlanePaintPanel>();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pPointerEventData = eventData;
    }

    private void Update()
    {
        // Both conditions must hold in the same frame. A pointer-up without a left-button release
        // stays stored until a later left release.
        if (pPointerEventData != null
                && Input.GetMouseButtonUp(0))
        {
            pPlanePaintPanel.ChangeSliderColor();
            if (pPlanePaintPanel.RIsChanged)
            {
                pPlanePaintPanel.OnValueChanged(pPlanePaintPanel.RColor, (int)ColorType.R);
                // Clearing the flag stops this channel from being reported again on the next
                // release.
                pPlanePaintPanel.RIsChanged = false;
            }
            if (pPlanePaintPanel.GIsChanged)
            {
                pPlanePaintPanel.OnValueChanged(pPlanePaintPanel.GColor, (int)ColorType.G);
                pPlanePaintPanel.GIsChanged = false;
            }
            if (pPlanePaintPanel.BIsChanged)
            {
                pPlanePaintPanel.OnValueChanged(pPlanePaintPanel.BColor, (int)ColorType.B);
                pPlanePaintPanel.BIsChanged = false;
            }
            // Clearing the stored event means one pointer-up triggers at most one pass.
            pPointerEventData = null;
        }
    }
}
