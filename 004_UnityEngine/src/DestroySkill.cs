/*
 * Turns a drag that starts on a skill button into a skill use. Each drag clones the button's
 * "pressedimg" child into a hidden copy stored under its pointerId. The copy follows the pointer
 * and appears once it is more than half the button height from the button. On release, if it ended
 * more than a full height away while the aircraft flies, it calls Aircraft.Self.Burn for this
 * side; otherwise the copy tweens back and is destroyed. pos1, set in Start, is the origin for
 * both distance tests, so Start must run before any drag.
 */
using DG.Tweening;
using Protocols;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DestroySkill : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    /// <summary>
    /// Picks which slot list, SkillSlotL or SkillSlotR, must be non-empty for a drag to start or
    /// continue, and is passed to Burn on a successful release.
    /// </summary>
    public ShootType ShootType;

    private BattleUIBtn battleUIBtn;

    /// <summary>
    /// Dragged copy of the pressedimg for each pointerId; an entry set to null means that pointer's
    /// copy is gone or released.
    /// </summary>
    private Dictionary<int, GameObject> trail = new Dictionary<int, GameObject>();

    /// <summary>
    /// For each pointer, the RectTransform whose plane the pointer is projected onto; it starts as
    /// this button and follows whatever RectTransform the pointer is over.
    /// </summary>
    private Dictionary<int, RectTransform> sourceCanvas = new Dictionary<int, RectTransform>();

    /// <summary>
    /// Button height sets both thresholds: half of it reveals the copy, all of it arms the skill.
    /// With height 100, a copy 60 units away shows but snaps back on release, while one 120 units
    /// away fires Burn.
    /// </summary>
    private float height;

    /// <summary>
    /// Local rest position the copy tweens back to when the drag is released short.
    /// </summary>
    private Vector3 holdPos;
    private Vector2 pos1;
    private Vector2 pos2;
    /// <summary>
    /// Seconds taken by the snap-back fade and move.
    /// </summary>
    private float returnTime = 0.3f;

    private Canvas canvasComponent;
    private Image pressedImage;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start()
{
        pressedImage = transform.Find("pressedimg").GetComponent<Image>();
        battleUIBtn = GetComponentInParent<BattleUIBtn>();
        height = GetComponent<RectTransform>().rect.height;
        canvasComponent = Utility.FindInParents<Canvas>(gameObject);
        // Canvas-local position of the button, used as the origin for the drag distances in OnDrag
        // and ReleaseTrail.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasComponent.transform as RectTransform, transform.position, canvasComponent.GetComponent<Camera>(), out pos1);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnBeginDrag(PointerEventData eventData)
    {
        // In guidance mode, drags are ignored until the guidance task index reaches 7.
        if (GameInfo.subMode == GameSubMode.GuidanceMode)
        {
            if ((int)Aircraft.Self.GetComponent<BattleGuidance>().currentTaskIdIndex < 7)
            {
                return;
            }
        }
        if (this.ShootType == ShootType.Left)
        {
            var leftSkillIcons = battleUIBtn.SkillSlotL;
            if (leftSkillIcons.Count <= 0)
            {
                return;
            }
        }
        else if (this.ShootType == ShootType.Right)
        {
            var rightSkillIcons = battleUIBtn.SkillSlotR;
            if (rightSkillIcons.Count <= 0)
            {
                return;
            }
        }

        // Drops copies left by earlier drags so a new drag starts with a single fresh copy.
        foreach (var item in trail)
        {
            Destroy(item.Value);
        }
        trail[eventData.pointerId] = Instantiate(transform.Find("pressedimg").gameObject);
        trail[eventData.pointerId].transform.SetParent(transform, false);
        trail[eventData.pointerId].transform.SetAsLastSibling();

        var im = trail[eventData.pointerId].GetComponent<Image>();
        im.overrideSprite = transform.Find("pressedimg").GetComponent<Image>().overrideSprite;
        // Stops the copy from catching raycasts, so pointerEnter in UpdateTrailRotation reports
        // what lies under the copy rather than the copy itself.
        var cg = trail[eventData.pointerId].AddComponent<CanvasGroup>();
        cg.blocksRaycasts = false;

        sourceCanvas[eventData.pointerId] = transform as RectTransform;
        // Captured before the copy moves to the pointer, so it is the pressedimg's own local
        // position.
        holdPos = trail[eventData.pointerId].transform.localPosition;
        UpdateTrailRotation(eventData);
        // Kept hidden until OnDrag finds the pointer far enough from the button.
        trail[eventData.pointerId].gameObject.SetActive(false);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 pos3;
        if (this.ShootType == ShootType.Left)
        {
            var skillIcons = battleUIBtn.SkillSlotL;
            if (skillIcons.Count <= 0)
            {
                return;
            }
        }
        else if (this.ShootType == ShootType.Right)
        {
            var skillIcons = battleUIBtn.SkillSlotR;
            if (skillIcons.Count <= 0)
            {
                return;
            }
        }
        // The lookup below needs a live trail for this pointerId, so a drag whose begin returned
        // early stops here.
        if (!trail.ContainsKey(eventData.pointerId) || trail[eventData.pointerId] == null)
        {
            return;
        }
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasComponent.transform as RectTransform, trail[eventData.pointerId].transform.position, canvasComponent.GetComponent<Camera>(), out pos3);

        // Distance from the button is measured on the copy, which the previous begin or drag call
        // moved to the pointer.
        Vector2 move = pos3 - pos1;
        if (move.magnitude > height / 2 && trail[eventData.pointerId] != null)
        {
            trail[eventData.pointerId].gameObject.SetActive(true);
            pressedImage.color = new Color(1f, 1f, 1f, 0.4f);
            // isGun is cleared after one shot, so a pending gun shot fires once when the drag
            // first leaves the button area.
            if (GlobalData.isGun)
            {
                Aircraft.Self.Shoot(GlobalData.shootType, null, false, 1);
                GlobalData.isGun = false;
            }
        }

        if (trail.ContainsKey(eventData.pointerId) && trail[eventData.pointerId] != null)
        {
            UpdateTrailRotation(eventData);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnEndDrag(PointerEventData eventData)
    {
        if (trail.ContainsKey(eventData.pointerId))
        {
            if (trail[eventData.pointerId] != null)
            {
                // The copy's final position becomes pos2 for the distance test in ReleaseTrail.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasComponent.transform as RectTransform, trail[eventData.pointerId].transform.position, canvasComponent.GetComponent<Camera>(), out pos2);
                ReleaseTrail(eventData);
            }
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReleaseTrail(PointerEventData pointerEventData)
    {
        if (pressedImage != null)
        {
            pressedImage.color = Color.white;
        }
        Vector2 move = pos2 - pos1;
        // Success needs both a release beyond a full button height and the aircraft in the Fly
        // state; anything else sends the copy back.
        if (move.magnitude > height && Aircraft.Self.State == BattleState.Fly)
        {
            if (trail[pointerEventData.pointerId] != null)
            {
                Destroy(trail[pointerEventData.pointerId]);
                trail[pointerEventData.pointerId] = null;
                ((Graphic)transform.GetComponent<Image>()).color = Color.white;
                Aircraft.Self.Burn(ShootType);
            }
        }
        else
        {
            Sequence s = DOTween.Sequence();
            ((Graphic)transform.GetComponent<Image>()).color = Color.white;
            // The fade and the move both start at time 0, so they run in parallel over returnTime.
            s.Append(trail[pointerEventData.pointerId].transform.GetComponent<Image>().DOFade(1, returnTime));
            s.Insert(0, trail[pointerEventData.pointerId].transform.DOLocalMove(holdPos, returnTime).SetEase(Ease.OutQuad));//加终点事件
            // The copy is destroyed only after the return tween ends; the entry is cleared only if
            // it still holds this copy.
            GameObject copy = trail[pointerEventData.pointerId];
            s.OnComplete(() =>
            {
                if (copy != null)
                {
                    Destroy(copy);
                }
                if (ReferenceEquals(trail[pointerEventData.pointerId], copy))
                {
                    trail[pointerEventData.pointerId] = null;
                }
            }
             );
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateTrailRotation(PointerEventData pointer)
    {
        // Retargets the projection plane to the RectTransform under the pointer when there is one;
        // otherwise the last one stays.
        if (pointer.pointerEnter != null && pointer.pointerEnter.transform as RectTransform != null)
        {
            sourceCanvas[pointer.pointerId] = pointer.pointerEnter.transform as RectTransform;
        }
        RectTransform rectTransform = trail[pointer.pointerId].GetComponent<RectTransform>();
        Vector3 globalMousePos;
        // If the projection fails, the copy keeps its previous position and rotation.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(sourceCanvas[pointer.pointerId], pointer.position, pointer.pressEventCamera, out globalMousePos))
        {
            rectTransform.position = globalMousePos;
            rectTransform.rotation = sourceCanvas[pointer.pointerId].rotation;
        }
    }
}
