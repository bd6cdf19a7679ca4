/*
 * Plays GameMain's Inside sound on pointer press, before any release or click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickPlaySound : MonoBehaviour, IPointerDownHandler{


    public void OnPointerDown(PointerEventData eventData)
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }
}
