/*
 * Drives the shop panel's popups, box selection and box preview, mostly by switching GameObjects
 * on and off and playing the same UI sound. The reward popup handlers clear the emoji grid. The
 * close handlers hide the preview model and its lock info. Box selection runs through BoxSelection
 * objects that share one BoxListScope. Select starts BoxPreviewRoutine, which paints the preview
 * model, waits 0.05 seconds and then freezes the panel's animations and effects. AwardRequest
 * handles the award reply by starting the item info routine on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

public partial class ShopPanel : UIControllerBase
{
    private void OnRewardOkClick()
    {
        emojiPackPopup.gameObject.SetActive(false);
        // Destroy is deferred until the end of the frame, so childCount and each child's index
        // stay the same while this forward loop runs; every child is removed even though the loop
        // counts upward.
        for (var a = 0; a < emojiGrid.childCount; a++)
        {
            Destroy(emojiGrid.GetChild(a).gameObject);
        }

        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private void OnRewardCloseClick()
    {
        emojiPackPopup.gameObject.SetActive(false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        // Same clearing as OnRewardOkClick; here the sound plays before the grid is emptied, which
        // changes nothing because Destroy is deferred.
        for (var a = 0; a < emojiGrid.childCount; a++)
        {
            UnityEngine.Object.Destroy(emojiGrid.GetChild(a).gameObject);
        }
    }

    private void HideItemDetails()
    {
        itemDetails.gameObject.SetActive(false);
        // Slots are only deactivated, not destroyed, so they stay under itemDetailSlots and can be
        // reused.
        for (var a = 0; a < itemDetailSlots.childCount; a++)
        {
            itemDetailSlots.GetChild(a).gameObject.SetActive(false);
        }
    }

    private void OnOpenBoxClick()
    {
        // The button stays disabled until BoxSelection.Select re-enables it, so a second click has
        // no effect before another box is chosen.
        openBoxButton.enabled = false;
        pRvnxeyih9o.gameObject.SetActive(true);
        MqqnxQyMgX0.gameObject.SetActive(true);
        CacheVehicleSheetData();
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private void CloseBoxPreview()
    {
        boxPreview.gameObject.SetActive(false);
        targetAircraftA.gameObject.SetActive(false);
        ShowBoxLockInfo(false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private void CloseListPanel()
    {
        // Unity's bool conversion is false both for null and for a destroyed object, so this guard
        // skips the hide and ShowBoxLockInfo(false) in either case.
        if (targetAircraftA)
        {
            targetAircraftA.SetActive(false);
            ShowBoxLockInfo(false);
        }

        listPanel.gameObject.SetActive(false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private void ClosePreviewPanel()
    {
        if (targetAircraftA)
        {
            targetAircraftA.SetActive(false);
            ShowBoxLockInfo(false);
        }

        previewPanel.gameObject.SetActive(false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private static void OpenGoldPanel()
    {
        // moneyType is written first, so it already holds Gold by the time ShowUI opens the coin
        // panel.
        UIManager.Instance.moneyType = MoneyType.Gold;
        UIManager.ShowUI(UIInfo.CoinPanel, true);
    }

    private static void OpenDiamondPanel()
    {
        UIManager.Instance.moneyType = MoneyType.Diamond;
        UIManager.ShowUI(UIInfo.CoinPanel, true);
    }

    /// <summary>
    /// SetSize only stores the value; the Text changes only when ApplySize copies size into
    /// fontSize, so a caller must call ApplySize after each SetSize.
    /// </summary>
    private sealed class FontSizeTween
    {
        public int size;

        public Text text;

        public int GetSize()
        {
            return size;
        }

        public void SetSize(int x)
        {
            size = x;
        }

        public void ApplySize()
        {
            text.fontSize = size;
        }
    }

    /// <summary>
    /// Holds the box id list and the owning panel in one place, so every BoxSelection built over
    /// the same list reads the same data.
    /// </summary>
    private sealed class BoxListScope
    {
        public Google.Protobuf.Collections.RepeatedField<string> boxList;

        public ShopPanel panel;
    }

    private sealed class BoxSelection
    {
        /// <summary>
        /// Position in scope.boxList; an index outside the list makes the RepeatedField indexer
        /// throw in Select before anything is shown.
        /// </summary>
        public int index;

        public RandItemConfig randItemConfig;

        public BoxListScope scope;

        public void Select()
        {
            // The chosen id is stored on the panel first, because the preview routine below is
            // started with selectedBoxId.
            scope.panel.selectedBoxId = scope.boxList[index];
            scope.panel.openBoxButton.enabled = true;
            scope.panel.boxPreview.gameObject.SetActive(true);
            scope.panel.closeBoxPreviewButton.gameObject.SetActive(true);
            scope.panel.ShowBoxLockInfo(true);
            // Only the Select path starts this preview routine, and closing calls
            // ShowBoxLockInfo(false).
            scope.panel.StartCoroutine(scope.panel.PreviewBox(scope.panel.selectedBoxId));
            scope.panel.boxNameText.text = randItemConfig.Name;
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        }
    }

    /// <summary>
    /// A hand-written iterator driven by StartCoroutine. State 0 builds the preview and yields a
    /// wait, state 1 freezes animation, and -1 means finished.
    /// </summary>
    private sealed class BoxPreviewRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        public MeshRenderer baseRenderer;

        public Transform boxTransform;

        public MeshRenderer boxRenderer;

        public Animator boxAnimator;

        public Animation boxAnimation;

        public MeshRenderer partRendererA;

        public MeshRenderer partRendererB;

        public MeshRenderer partRendererC;

        public MeshRenderer partRendererD;

        public MeshRenderer childRendererA;

        public MeshRenderer childRendererB;

        public MeshRenderer childRendererC;

        public MeshRenderer childRendererD;

        public string id;

        public ShopPanel panel;

        public object current;

        public bool disposed;

        public int state;

        public bool MoveNext()
        {
            var step = state;
            // state is set to -1 before any work, so if a Find or GetComponent call throws, the
            // routine counts as finished and is not resumed.
            state = -1;
            switch (step)
            {
                case 0:
                    // Every lookup hangs off targetAircraftA; if any named child is missing, Find
                    // returns null and the following GetComponent call throws.
                    baseRenderer = panel.targetAircraftA.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(121948)).GetComponent<MeshRenderer>();
                    boxTransform = panel.targetAircraftA.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(121994));
                    boxRenderer = boxTransform.GetComponent<MeshRenderer>();
                    boxAnimator = boxRenderer.transform.GetComponent<Animator>();
                    boxAnimation = boxRenderer.transform.GetComponent<Animation>();
                    partRendererA = panel.targetAircraftA.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122042)).GetComponent<MeshRenderer>();
                    partRendererB = panel.targetAircraftA.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122092)).GetComponent<MeshRenderer>();
                    partRendererC = panel.targetAircraftA.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122146)).GetComponent<MeshRenderer>();
                    partRendererD = panel.targetAircraftA.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122200)).GetComponent<MeshRenderer>();
                    childRendererA = partRendererA.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122250)).GetComponent<MeshRenderer>();
                    childRendererB = partRendererB.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122266)).GetComponent<MeshRenderer>();
                    childRendererC = partRendererC.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122282)).GetComponent<MeshRenderer>();
                    childRendererD = partRendererD.transform
                        .Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122298)).GetComponent<MeshRenderer>();

                    // One particular box id gets the blue and yellow scheme and leaves the box
                    // animation untouched; every other id is painted aqua green and has its
                    // Animator and Animation turned on.
                    if (VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(94456) == id)
                    {
                        baseRenderer.material = panel.skullBlueMaterial;
                        // Renderer.materials returns this renderer's own material instances, so
                        // copying properties into each one recolors only this box and leaves the
                        // shared asset unchanged.
                        for (var b = 0; b < boxRenderer.materials.Length; b++)
                        {
                            boxRenderer.materials[b].CopyPropertiesFromMaterial(panel.skullBlueMaterial);
                        }

                        partRendererA.material = panel.skullYellowMaterial;
                        partRendererB.material = panel.skullYellowMaterial;
                        partRendererC.material = panel.skullYellowMaterial;
                        partRendererD.material = panel.skullYellowMaterial;
                        childRendererA.material = panel.aquaBlueMaterial;
                        childRendererB.material = panel.aquaBlueMaterial;
                        childRendererC.material = panel.aquaBlueMaterial;
                        childRendererD.material = panel.aquaBlueMaterial;
                    }
                    else
                    {
                        baseRenderer.material = panel.aquaGreenMaterial;
                        for (var d = 0; d < boxRenderer.materials.Length; d++)
                        {
                            boxRenderer.materials[d].CopyPropertiesFromMaterial(panel.aquaGreenMaterial);
                        }

                        partRendererA.material = panel.aquaGreenMaterial;
                        partRendererB.material = panel.aquaGreenMaterial;
                        partRendererC.material = panel.aquaGreenMaterial;
                        partRendererD.material = panel.aquaGreenMaterial;
                        childRendererA.material = panel.aquaGreenMaterial;
                        childRendererB.material = panel.aquaGreenMaterial;
                        childRendererC.material = panel.aquaGreenMaterial;
                        childRendererD.material = panel.aquaGreenMaterial;
                        boxAnimator.enabled = true;
                        boxAnimation.enabled = true;
                    }

                    // The model is shown only after all materials are set, so it never appears
                    // with the previous box's colors.
                    panel.targetAircraftA.SetActive(true);
                    current = new WaitForSeconds(0.05f);
                    // If Dispose ran while this step was executing, state stays -1, and the next
                    // MoveNext returns false instead of running the freeze step.
                    if (!disposed)
                    {
                        state = 1;
                    }

                    // Unity resumes the routine after the 0.05 second WaitForSeconds, so the
                    // animations get a few frames to play before the next step freezes them.
                    return true;
                case 1:
                    for (var e = 0; e < panel.anims.Length; e++)
                    {
                        // A speed of 0 holds each Animator at its current pose rather than
                        // resetting it.
                        panel.anims[e].speed = 0f;
                    }

                    for (var g = 0; g < panel.vfxs.Length; g++)
                    {
                        panel.vfxs[g].Stop();
                    }

                    // For the special id the box's own animation is switched off as well, so only
                    // its frozen pose stays on screen.
                    if (VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(94456) == id)
                    {
                        boxAnimator.enabled = false;
                        boxAnimation.enabled = false;
                    }

                    state = -1;
                    return false;
                default:
                    return false;
            }
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return current;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Marks the iterator as finished, so any later MoveNext call returns false.
        /// </summary>
        public void Dispose()
        {
            disposed = true;
            state = -1;
        }

        /// <summary>
        /// The routine cannot be restarted; a new preview needs a new instance, which Select
        /// creates through PreviewBox.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }

    private sealed class AwardRequest
    {
        public Dictionary<string, VehicleData> dictionaryVehicle;

        public ShopPanel panel;

        /// <summary>
        /// Any error code other than Success and InvalidArgument is ignored without a log.
        /// </summary>
        public void OnAckGetAward(AckGetAward ack)
        {
            if (ack.error_code == ItemError.Success)
            {
                // The close button is hidden before the info routine starts, so the preview cannot
                // be closed while the award is being shown.
                panel.closeBoxPreviewButton.gameObject.SetActive(false);
                // The vehicle dictionary stored with this request is passed through to
                // ShowRandItemInfoPanel together with the award list and the diamond and gold
                // values from the reply.
                panel.StartCoroutine(panel.ShowRandItemInfoPanel(ack.award_list, ack.diamond, ack.gold, dictionaryVehicle));
                GameAnalytics.GetAward(ack.award_list);
                panel.SetChildPanel();
            }
            else if (ack.error_code == ItemError.InvalidArgument)
            {
                UnityEngine.Debug.LogError(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(122314));
            }
        }
    }
}
