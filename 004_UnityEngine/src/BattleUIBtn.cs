/*
 * Drives the player's on-screen battle controls. PlayerPrefData.ControlMode selects one of four
 * button layouts. SetByPlayerPref shows that layout, and UpdateRcokerPos binds its buttons into
 * m_SelfButtonExBattle, which every later step reads, so the bindings must be rebuilt whenever the
 * layout changes. Skill slots arrive through Aircraft.Self.onSkillChanged, are cached as a left
 * slot and a right slot, and are drawn onto the bound buttons with handlers that call
 * Aircraft.Self.Shoot. Each frame, Update redraws the cooldown and energy masks, enables or
 * disables the skill buttons and moves the rocker knob to the current steering bias.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using Protocols;
using UnityEngineExt;

/// <summary>
/// Awake expects children named LeftContainer, RightContainer, SpeedUp2Container and
/// SpeedUp1Container, each holding the button names looked up below. OnEventDown expects a
/// PlanControlByUI on the same object.
/// </summary>
public class BattleUIBtn : MonoBehaviour
{
    /// <summary>
    /// Farthest distance the rocker knob may sit from its rest position, in the frame's local
    /// units. Awake sets it from the left layout, and CtlRotationBias uses it for both rocker
    /// layouts.
    /// </summary>
    float m_RockRadDis;

    /// <summary>
    /// Buttons of LeftContainer, which is shown when ControlMode is 2.
    /// </summary>
    Transform leftControl;
    Transform leftControl_Left;
    Transform leftControl_Right;
    Transform leftControl_Avoid;
    Transform leftControl_SpeedUp;
    Transform leftControl_Strafe;
    Transform leftControl_Rocker;
    /// <summary>
    /// Knob rest position, captured in Awake before anything moves the knob. CtlRotationBias
    /// offsets from it.
    /// </summary>
    Vector2 leftRockerInitLocalPos;
    Transform leftControl_Backward;

    /// <summary>
    /// Buttons of RightContainer, which is shown when ControlMode is 3.
    /// </summary>
    Transform rightControl;
    Transform rightControl_Left;
    Transform rightControl_Right;
    Transform rightControl_Avoid;
    Transform rightControl_SpeedUp;
    Transform rightControl_Strafe;
    Transform rightControl_Rocker;
    Vector2 rightRockerInitLocalPos;
    Transform rightControl_Backward;

    /// <summary>
    /// Buttons of SpeedUp2Container, which is shown when ControlMode is 1. It is the only layout
    /// with two skill buttons per side.
    /// </summary>
    Transform speedUp2;
    Transform speedUp2_Left0;
    Transform speedUp2_Right0;
    Transform speedUp2_Left1;
    Transform speedUp2_Right1;
    Transform speedUp2_AvoidL;
    Transform speedUp2_AvoidR;
    Transform speedUp2_SpeedUpL;
    Transform speedUp2_SpeedUpR;
    Transform speedUp2_StrafeL;
    Transform speedUp2_StrafeR;
    Transform speedUp2_BackwardL;
    Transform speedUp2_BackwardR;

    /// <summary>
    /// Buttons of SpeedUp1Container, which is shown when ControlMode is 0.
    /// </summary>
    Transform speedUp1;
    Transform speedUp1_Left;
    Transform speedUp1_Right;
    Transform speedUp1_StrafeL;
    Transform speedUp1_StrafeR;
    Transform speedUp1_SpeedUpL;
    Transform speedUp1_SpeedUpR;
    Transform speedUp1_BackwardL;
    Transform speedUp1_BackwardR;
    Transform speedUp1_AvoidL;
    Transform speedUp1_AvoidR;

    /// <summary>
    /// Last skill slot seen for each fire side. OnSkillChanged compares new counts against these
    /// and then replaces them, and the per-frame mask code reads them.
    /// </summary>
    SkillSlot m_LeftSkillSlot;
    SkillSlot m_RightSkillSlot;
    /// <summary>
    /// Buttons of the layout now on screen. UpdateRcokerPos clears every field and fills only those
    /// the active layout has, so a null field means that control is absent and Update skips it.
    /// </summary>
    ButtonExBattle m_SelfButtonExBattle;

    /// <summary>
    /// Screen diagonal, in inches, above which UpdateRcokerPos pushes the buttons toward the screen
    /// edges.
    /// </summary>
    const float largeScreenInches = 7f;

    /// <summary>
    /// Radius and screen-space centre of the active rocker's frame. UpdateRcokerPos recomputes them
    /// only for the two rocker layouts; the other layouts leave the previous values in place.
    /// </summary>
    public float RockRad;

    public Vector2 RockPostion;
    private float NitroConsum; //氮气消耗量

    /// <summary>
    /// Exposes the left slot last stored by OnSkillChanged.
    /// </summary>
    public SkillSlot SkillSlotL
    {
        get { return m_LeftSkillSlot; }
    }

    public SkillSlot SkillSlotR
    {
        get { return m_RightSkillSlot; }
    }

    /// <summary>
    /// Looping brightness tweens, one per skill button of the active layout, built paused by
    /// InitSkillTweens. SAnimShash belongs to leftSkillBtn, SAnimFBHL to rightSkillBtn, SAnimFBHR
    /// to leftSkillBtn2 and SAnimFBHSP to rightSkillBtn2.
    /// </summary>
    Tween SAnimShash;
    Tween SAnimFBHL;
    Tween SAnimFBHR;
    Tween SAnimFBHSP;
    /// <summary>
    /// End brightness that InitSkillTweens passes to DOTweenAnimation for all four tweens.
    /// </summary>
    float CDBR;
    /// <summary>
    /// Handle of the coroutine started by pressing Space, kept so releasing the key can stop it.
    /// </summary>
    Coroutine strafeNpcCoroutine;

    /// <summary>
    /// rockerInitPos is the rest position that CtlRotationBias offsets the knob from. It is zero
    /// when no rocker is bound.
    /// </summary>
    private struct ButtonExBattle
    {
        public Transform leftSkillBtn;
        public Transform leftSkillBtn2;
        public Transform rightSkillBtn;
        public Transform rightSkillBtn2;
        public Transform avoidBtnL;
        public Transform avoidBtnR;
        public Transform speedUpBtnL;
        public Transform speedUpBtnR;
        public Transform strafeBtnL;
        public Transform strafeBtnR;
        public Transform rocker;
        public Vector2 rockerInitPos;
    }

    /// <summary>
    /// How SetSyncButton1/2 treat a skill button. Blink restarts its brightness tween, while Keep
    /// and Normal leave the icon at full brightness.
    /// </summary>
    private enum SkillAnimState
    {
        Blink,
        Keep,
        Normal
    }

    /// <summary>
    /// Caches every button transform once. Later layout changes only toggle and rebind these, so
    /// the hierarchy names must match exactly.
    /// </summary>
    void Awake()
    {
        leftControl = transform.Find("LeftContainer");
        leftControl_Left = leftControl.Find("btn_LeftOp");
        leftControl_Right = leftControl.Find("btn_Right");
        leftControl_Avoid = leftControl.Find("btn_Avoid");
        leftControl_SpeedUp = leftControl.Find("btn_SpeedUp");
        leftControl_Strafe = leftControl.Find("btnstrafe");
        leftControl_Rocker = leftControl.Find("Rocker");
        leftRockerInitLocalPos = leftControl_Rocker.localPosition;
        // Half the width difference between frame and knob keeps the knob inside the frame at full
        // deflection. A 300-wide frame and a 100-wide knob give 100.
        m_RockRadDis = 0.5f * (leftControl_Rocker.parent.GetComponent<RectTransform>().sizeDelta.x - leftControl_Rocker.GetComponent<RectTransform>().sizeDelta.x);
        leftControl_Backward = leftControl.Find("btnBackward");

        rightControl = transform.Find("RightContainer");
        rightControl_Left = rightControl.Find("btn_LeftOp");
        rightControl_Right = rightControl.Find("btn_Right");
        rightControl_Avoid = rightControl.Find("btn_Avoid");
        rightControl_SpeedUp = rightControl.Find("btn_SpeedUp");
        rightControl_Strafe = rightControl.Find("btnstrafe");
        rightControl_Rocker = rightControl.Find("Rocker");
        rightRockerInitLocalPos = rightControl_Rocker.localPosition;
        rightControl_Backward = rightControl.Find("btnBackward");

        speedUp2 = transform.Find("SpeedUp2Container");
        speedUp2_Left0 = speedUp2.Find("L_btn_Fire1");
        speedUp2_Right0 = speedUp2.Find("btn_Fire1");
        speedUp2_Left1 = speedUp2.Find("L_btn_Fire2");
        speedUp2_Right1 = speedUp2.Find("btn_Fire2");
        speedUp2_AvoidL = speedUp2.Find("btn_AvoidL");
        speedUp2_AvoidR = speedUp2.Find("btn_AvoidR");
        speedUp2_SpeedUpL = speedUp2.Find("btn_SpeedUpL");
        speedUp2_SpeedUpR = speedUp2.Find("btn_SpeedUpR");
        speedUp2_StrafeL = speedUp2.Find("btnstrafeL");
        speedUp2_StrafeR = speedUp2.Find("btnstrafeR");
        speedUp2_BackwardL = speedUp2.Find("btnBackwardL");
        speedUp2_BackwardR = speedUp2.Find("btnBackwardR");

        speedUp1 = transform.Find("SpeedUp1Container");
        speedUp1_Left = speedUp1.Find("btn_LeftOp");
        speedUp1_Right = speedUp1.Find("btn_Right");
        speedUp1_StrafeL = speedUp1.Find("btnstrafeL");
        speedUp1_StrafeR = speedUp1.Find("btnstrafeR");
        speedUp1_SpeedUpL = speedUp1.Find("btn_SpeedUpL");
        speedUp1_SpeedUpR = speedUp1.Find("btn_SpeedUpR");
        speedUp1_BackwardL = speedUp1.Find("btnBackwardL");
        speedUp1_BackwardR = speedUp1.Find("btnBackwardR");
        speedUp1_AvoidL = speedUp1.Find("btn_AvoidL");
        speedUp1_AvoidR = speedUp1.Find("btn_AvoidR");
    }
    /// <summary>
    /// Handlers are attached to the buttons of all four layouts, hidden or not, so a later layout
    /// switch needs no rewiring.
    /// </summary>
    void Start()
    {
        // Every avoid button shares OnSkillClick, which does nothing unless AvoidMode is 0.
        leftControl_Avoid.GetComponent<Button>().onClick.AddListener(OnSkillClick);
        rightControl_Avoid.GetComponent<Button>().onClick.AddListener(OnSkillClick);
        speedUp2_AvoidL.GetComponent<Button>().onClick.AddListener(OnSkillClick);
        speedUp2_AvoidR.GetComponent<Button>().onClick.AddListener(OnSkillClick);
        speedUp1_AvoidL.GetComponent<Button>().onClick.AddListener(OnSkillClick);
        speedUp1_AvoidR.GetComponent<Button>().onClick.AddListener(OnSkillClick);

        // Backward buttons react on pointer down rather than on click, and each press toggles the
        // rear camera.
        EventTriggerListener.GetObjectComponent(leftControl_Backward.gameObject).onDown = OnEventPress;
        EventTriggerListener.GetObjectComponent(rightControl_Backward.gameObject).onDown = OnEventPress;
        EventTriggerListener.GetObjectComponent(speedUp2_BackwardL.gameObject).onDown = OnEventPress;
        EventTriggerListener.GetObjectComponent(speedUp2_BackwardR.gameObject).onDown = OnEventPress;
        EventTriggerListener.GetObjectComponent(speedUp1_BackwardL.gameObject).onDown = OnEventPress;
        EventTriggerListener.GetObjectComponent(speedUp1_BackwardR.gameObject).onDown = OnEventPress;

        // Speed-up buttons pass the event data so OnEventDown can place its animation at the
        // pressed button.
        EventTriggerListener.GetObjectComponent(leftControl_SpeedUp.gameObject).onDownEventData = OnEventDown;
        EventTriggerListener.GetObjectComponent(rightControl_SpeedUp.gameObject).onDownEventData = OnEventDown;
        EventTriggerListener.GetObjectComponent(speedUp2_SpeedUpL.gameObject).onDownEventData = OnEventDown;
        EventTriggerListener.GetObjectComponent(speedUp2_SpeedUpR.gameObject).onDownEventData = OnEventDown;
        EventTriggerListener.GetObjectComponent(speedUp1_SpeedUpL.gameObject).onDownEventData = OnEventDown;
        EventTriggerListener.GetObjectComponent(speedUp1_SpeedUpR.gameObject).onDownEventData = OnEventDown;

        // The order matters. SetByPlayerPref fills m_SelfButtonExBattle, which both Refresh calls
        // read. SaveStandardPos must then see the final positions, including any large-screen
        // shift, to record them as defaults.
        SetByPlayerPref();
        RefreshSpeedUpButtons();
        RefreshAvoidButtons();
        SaveStandardPos();

        // Later settings changes rebuild or refresh only what the changed key affects.
        PlayerPrefData.onChanged.AddListener(OnPlayerPrefDataChanged);

        // Energy needed for one use of the StrafePath skill. UpdateNitroStatus divides by it.
        NitroConsum = ConfigManager.GetSkillConfig(ResourcePath.StrafePath).Consume;
    }

    /// <summary>
    /// The subscription follows the enabled state, so a disabled panel receives no skill updates.
    /// Aircraft.Self is dereferenced here without a check.
    /// </summary>
    void OnEnable()
    {
        Aircraft.Self.onSkillChanged.AddListener(OnSkillChanged);
    }

    void OnDisable()
    {
        Aircraft.Self.onSkillChanged.RemoveListener(OnSkillChanged);
    }

    /// <summary>
    /// The prefs listener lives from Start until destruction, unlike the skill listener, which
    /// follows enable and disable.
    /// </summary>
    void OnDestroy()
    {
        PlayerPrefData.onChanged.RemoveListener(OnPlayerPrefDataChanged);
    }

    /// <summary>
    /// Redraws only the bound buttons of the active layout; null bindings are skipped.
    /// </summary>
    void Update()
    {
        // Pressing Z redraws the rocker and ends the frame early, skipping the mask updates below
        // for that frame.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            CtlRotationBias();
            return;
        }

        // Holding Space runs Aircraft.Self.StrafeNpcOfGun as a coroutine until the key is
        // released.
        if (Input.GetKeyDown(KeyCode.Space))
            StartStrafeNpc();

        if (Input.GetKeyUp(KeyCode.Space))
            StopStrafeNpc();

        // Avoid buttons are masked by escape energy, and strafe buttons by the StrafePath
        // consumption.
        if (m_SelfButtonExBattle.avoidBtnL != null)
            UpdateStrafeStatus(m_SelfButtonExBattle.avoidBtnL);
        if (m_SelfButtonExBattle.avoidBtnR != null)
            UpdateStrafeStatus(m_SelfButtonExBattle.avoidBtnR);
        if (m_SelfButtonExBattle.strafeBtnL != null)
            UpdateNitroStatus(m_SelfButtonExBattle.strafeBtnL);
        if (m_SelfButtonExBattle.strafeBtnR != null)
            UpdateNitroStatus(m_SelfButtonExBattle.strafeBtnR);

        // The status call draws the cooldown mask first. UpdateSkillButtonEnable may then replace
        // it with a full mask when the rear camera is on, or leave it as drawn during a cooldown.
        // Both left buttons read the left slot, and both right buttons read the right slot.
        if (m_SelfButtonExBattle.leftSkillBtn != null)
        {
            SetStarus(m_SelfButtonExBattle.leftSkillBtn);
            UpdateSkillButtonEnable(m_SelfButtonExBattle.leftSkillBtn, true);
        }
        if (m_SelfButtonExBattle.rightSkillBtn != null)
        {
            SetRightStatus(m_SelfButtonExBattle.rightSkillBtn);
            UpdateSkillButtonEnable(m_SelfButtonExBattle.rightSkillBtn, false);
        }
        if (m_SelfButtonExBattle.leftSkillBtn2 != null)
        {
            SetStarus(m_SelfButtonExBattle.leftSkillBtn2);
            UpdateSkillButtonEnable(m_SelfButtonExBattle.leftSkillBtn2, true);
        }
        if (m_SelfButtonExBattle.rightSkillBtn2 != null)
        {
            SetRightStatus(m_SelfButtonExBattle.rightSkillBtn2);
            UpdateSkillButtonEnable(m_SelfButtonExBattle.rightSkillBtn2, false);
        }

        if (m_SelfButtonExBattle.speedUpBtnL != null)
            UpdateSpeedUpStatus(m_SelfButtonExBattle.speedUpBtnL);
        if (m_SelfButtonExBattle.speedUpBtnR != null)
            UpdateSpeedUpStatus(m_SelfButtonExBattle.speedUpBtnR);

        // Only the two rocker layouts bind a rocker, so the speed-up layouts never move a knob
        // here.
        if (m_SelfButtonExBattle.rocker != null)
            CtlRotationBias();
    }

    /// <summary>
    /// Decides whether a skill button can be pressed. While the rear camera is on, the button is
    /// blocked with a full mask unless Aircraft.Self.SelfSkillID is "stigma_2" and the slot's Id is
    /// none of the three listed. With SelfSkillID "stigma_2" and an unlisted slot, the button takes
    /// the normal path; any other SelfSkillID blocks every skill button while the camera faces
    /// backward.
    /// </summary>
    private void UpdateSkillButtonEnable(Transform Obj, bool isLeft)
    {
        GameObject timer = Obj.Find("Button_Icon_Mask").gameObject;
        SkillSlot skillSlot = isLeft ? m_LeftSkillSlot : m_RightSkillSlot;

        if (CameraControl.Instance.Backward
            && (Aircraft.Self.SelfSkillID != "stigma_2"
                || skillSlot.Id == "stigma_17"
                || skillSlot.Id == "stigma_16"
                || skillSlot.Id == "stigma_15"))
        {
            timer.gameObject.SetActive(true);
            timer.GetComponent<Image>().fillAmount = 1f;
            // Both the Button and any EventTriggerListener are disabled, because a StrafePath
            // button fires through the listener rather than through onClick.
            Obj.GetComponent<Button>().enabled = false;
            EventTriggerListener listener = Obj.GetComponent<EventTriggerListener>();
            if (listener)
                listener.enabled = false;
            return;
        }

        // In strafe mode and BattleRoyale, a slot that is still cooling down is left as it is, so
        // the mask drawn by SetStarus or SetRightStatus earlier in the same Update stays visible
        // and the button stays in whatever state it already had.
        if ((GameInfo.StrafeMode || GameInfo.subMode == GameSubMode.BattleRoyale) && skillSlot.CDrate() != 1f)
            return;

        // Outside those modes, or once CDrate reaches 1, the mask is hidden and both input paths
        // are turned back on.
        timer.gameObject.SetActive(false);
        Obj.GetComponent<Button>().enabled = true;
        EventTriggerListener eventListener = Obj.GetComponent<EventTriggerListener>();
        if (eventListener)
            eventListener.enabled = true;
    }

    /// <summary>
    /// Moves the bound rocker's knob to mirror the current steering input. Aircraft.Self being null
    /// skips the move.
    /// </summary>
    void CtlRotationBias()
    {
        if (Aircraft.Self == null)
        {
            return;
        }

        Vector2 normalized;

        // While the rear camera is on, the knob follows the camera's bias instead of the
        // aircraft's input.
        if (CameraControl.Instance.Backward)
        {
            normalized = CameraControl.Instance.BackwardBias;
        }
        else
        {
            normalized = Aircraft.Self.GetComponent<AircraftControl>().InputBias;
        }
        // Only vectors longer than 1 are shortened, so smaller inputs keep their size. With
        // m_RockRadDis 100, (0.3, 0.4) stays as is and lands 50 units out, while (2, 0) becomes
        // (1, 0) and lands the full 100 out.
        if (normalized.sqrMagnitude > 1f)
        {
            normalized.Normalize();
        }
        m_SelfButtonExBattle.rocker.localPosition = m_SelfButtonExBattle.rockerInitPos + normalized * m_RockRadDis;
    }

    /// <summary>
    /// Each call starts a new coroutine and overwrites the stored handle.
    /// </summary>
    void StartStrafeNpc()
    {
        strafeNpcCoroutine = StartCoroutine(Aircraft.Self.StrafeNpcOfGun(null));
    }

    /// <summary>
    /// Stops the most recently started coroutine. The handle is not cleared afterwards.
    /// </summary>
    void StopStrafeNpc()
    {
        if (strafeNpcCoroutine != null)
        {
            StopCoroutine(strafeNpcCoroutine);
        }
    }

    /// <summary>
    /// Rolls are ignored unless AvoidMode is 0, the same setting that shows the avoid buttons.
    /// </summary>
    private void OnSkillClick()
    {
        if (PlayerPrefData.AvoidMode != 0)
        {
            return;
        }
        // Random.Range with int arguments excludes the upper bound, so it yields 0 or 1 and the
        // roll side is a coin flip.
        Aircraft.Self.RollTouch(UnityEngine.Random.Range(0, 2) == 1);
    }

    /// <summary>
    /// Runs on a press of any speed-up button. It triggers the overload and plays the speed-up
    /// effect at the pressed object's position through this object's PlanControlByUI.
    /// </summary>
    private void OnEventDown(PointerEventData eventData)
    {
        Aircraft.Self.SelfOverLoad();

        GetComponent<PlanControlByUI>().SetSpeedUpAnim(eventData.selectedObject.transform.position);

    }

    /// <summary>
    /// Receives slot changes from Aircraft.Self. SetByPlayerPref also replays the cached slots here
    /// with SkillAction.Lose, which redraws them onto a newly bound layout.
    /// </summary>
    void OnSkillChanged(string skillId, SkillSlot skillSlot, SkillAction action)
    {
        // In BattleRoyale, a Use only refreshes the cached slot that the cooldown mask reads; no
        // icon is redrawn or animated. An empty slot is ignored, so the cached one keeps its
        // count.
        if (GameInfo.subMode == GameSubMode.BattleRoyale && action == SkillAction.Use)
        {
            if (skillSlot.Count <= 0)
                return;

            // The side is chosen by matching Id against the aircraft's current left slot, not by
            // shootType.
            if (Aircraft.Self.LeftSkillSlot.Id == skillSlot.Id)
                m_LeftSkillSlot = skillSlot;
            else
                m_RightSkillSlot = skillSlot;
            return;
        }

        // The state comes from comparing the new count with the cached one. A higher count is a
        // gain, giving Keep plus an icon punch; an equal or lower count with the aim locked gives
        // Blink; anything else stays Normal. For example, cached 3 and new 5 punches the icon,
        // while cached 5 and new 4 with a lock blinks.
        SkillAnimState animState = SkillAnimState.Normal;

        // A slot whose shootType is neither Left nor Right changes nothing.
        if (skillSlot.shootType == ShootType.Left)
        {
            if (skillSlot.Count > 0)
            {
                if (m_LeftSkillSlot.Count >= skillSlot.Count)
                {
                    if (skillSlot.AimLocked)
                        animState = SkillAnimState.Blink;
                }
                else
                {
                    animState = SkillAnimState.Keep;
                    if (m_SelfButtonExBattle.leftSkillBtn != null)
                        PunchIcon(m_SelfButtonExBattle.leftSkillBtn);
                    if (m_SelfButtonExBattle.leftSkillBtn2 != null)
                        PunchIcon(m_SelfButtonExBattle.leftSkillBtn2);
                }
            }

            // The slot is cached before drawing, so RrtSkillSink and the per-frame masks read the
            // new one.
            m_LeftSkillSlot = skillSlot;
            if (m_SelfButtonExBattle.leftSkillBtn != null)
            {
                RrtSkillSink(m_SelfButtonExBattle.leftSkillBtn, m_LeftSkillSlot);
                // leftSkillBtn pairs with SAnimShash and leftSkillBtn2 with SAnimFBHR, matching
                // InitSkillTweens.
                SetSyncButton1(SAnimShash, m_SelfButtonExBattle.leftSkillBtn, animState);
            }
            if (m_SelfButtonExBattle.leftSkillBtn2 != null)
            {
                RrtSkillSink(m_SelfButtonExBattle.leftSkillBtn2, m_LeftSkillSlot);
                SetSyncButton1(SAnimFBHR, m_SelfButtonExBattle.leftSkillBtn2, animState);
            }
        }
        else if (skillSlot.shootType == ShootType.Right)
        {
            // Mirrors the left branch, using the right cache, the right buttons and the right-side
            // tweens.
            if (skillSlot.Count > 0)
            {
                if (m_RightSkillSlot.Count >= skillSlot.Count)
                {
                    if (skillSlot.AimLocked)
                        animState = SkillAnimState.Blink;
                }
                else
                {
                    animState = SkillAnimState.Keep;
                    if (m_SelfButtonExBattle.rightSkillBtn != null)
                        PunchIcon(m_SelfButtonExBattle.rightSkillBtn);
                    if (m_SelfButtonExBattle.rightSkillBtn2 != null)
                        PunchIcon(m_SelfButtonExBattle.rightSkillBtn2);
                }
            }

            m_RightSkillSlot = skillSlot;
            if (m_SelfButtonExBattle.rightSkillBtn != null)
            {
                RrtSkillSink(m_SelfButtonExBattle.rightSkillBtn, m_RightSkillSlot);
                SetSyncButton2(SAnimFBHL, m_SelfButtonExBattle.rightSkillBtn, animState);
            }
            if (m_SelfButtonExBattle.rightSkillBtn2 != null)
            {
                RrtSkillSink(m_SelfButtonExBattle.rightSkillBtn2, m_RightSkillSlot);
                SetSyncButton2(SAnimFBHSP, m_SelfButtonExBattle.rightSkillBtn2, animState);
            }
        }
    }

    /// <summary>
    /// Draws one slot onto a button and rewires its input. A non-empty slot shows its icon and
    /// count; an empty slot hides them and strips every handler, so pressing the button does
    /// nothing.
    /// </summary>
    void RrtSkillSink(Transform target, SkillSlot config)
    {
        if (config.Count > 0)
        {
            target.Find("Button_Icon").gameObject.SetActive(true);
            target.Find("Button_Icon").GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(config.Icon);
            target.Find("Button_Count").GetComponent<Text>().text = config.Count.ToString();

            // Ordinary skills fire one shot per click through onClick.
            if (config.Id != ResourcePath.StrafePath)
            {
                // A button that last held the gun loses its press handler too.
                EventTriggerListener.RemoveComponent(target.gameObject);
                target.GetComponent<Button>().onClick.RemoveAllListeners();
                target.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Aircraft.Self.Shoot(config.shootType, null, true, 1);
                });
                return;
            }

            // The StrafePath skill fires while held: pointer down starts shooting and pointer up
            // stops it. GlobalData.shootType and isGun are set when the handlers are attached, and
            // isGun is cleared on each release.
            GlobalData.shootType = config.shootType;
            GlobalData.isGun = true;
            // onClick is emptied so a click adds no single shot on top of the held fire.
            target.GetComponent<Button>().onClick.RemoveAllListeners();
            EventTriggerListener.GetObjectComponent(target.gameObject).onDown = () =>
            {
                Aircraft.Self.Shoot(config.shootType, null, true, 1);
            };
            EventTriggerListener.GetObjectComponent(target.gameObject).onUp = () =>
            {
                Aircraft.Self.Shoot(config.shootType, null, false, 1);
                GlobalData.isGun = false;
            };
            return;
        }

        EventTriggerListener.RemoveComponent(target.gameObject);
        target.GetComponent<Button>().onClick.RemoveAllListeners();
        target.Find("Button_Icon").gameObject.SetActive(false);
        target.Find("Button_Count").GetComponent<Text>().text = string.Empty;
    }

    /// <summary>
    /// Pops the icon when a charge is gained. It snaps to half size, grows to 1.5 in 0.2 s, then
    /// settles back to 1 in another 0.2 s. The sequence is not stored, so overlapping calls run
    /// together.
    /// </summary>
    void PunchIcon(Transform target)
    {
        Sequence sequence = DOTween.Sequence();//创建Sequence动画
        Transform icon = target.Find("Button_Icon");
        icon.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        sequence.Append(icon.DOScale(1.5f, 0.2f)).Append(icon.DOScale(1, 0.2f));//动画序列
    }

    /// <summary>
    /// Pauses both left-side brightness tweens, whichever button is being drawn, then restores full
    /// brightness. Only Blink starts the given tween again.
    /// </summary>
    private void SetSyncButton1(Tween tween, Transform Trans, SkillAnimState state)
    {
        ColorTune colorTune = Trans.Find("Button_Icon").GetComponent<ColorTune>();
        // Pausing leaves brightness at whatever value the loop had reached, which is why it is
        // reset to 1 right after.
        if (SAnimShash != null)
            SAnimShash.Pause();
        if (SAnimFBHR != null)
            SAnimFBHR.Pause();
        colorTune.Brightness = 1;

        switch (state)
        {
            case SkillAnimState.Blink:
                // The tween argument is the field value the caller read, so InitSkillTweens must
                // already have built it.
                tween.Restart();
                break;
            case SkillAnimState.Keep:
                break;
            case SkillAnimState.Normal:
                colorTune.Brightness = 1;
                break;
        }
    }

    /// <summary>
    /// Same as SetSyncButton1, but for the right-side tweens SAnimFBHL and SAnimFBHSP.
    /// </summary>
    private void SetSyncButton2(Tween tween, Transform Trans, SkillAnimState state)
    {
        ColorTune colorTune = Trans.Find("Button_Icon").GetComponent<ColorTune>();
        if (SAnimFBHL != null)
            SAnimFBHL.Pause();
        if (SAnimFBHSP != null)
            SAnimFBHSP.Pause();
        colorTune.Brightness = 1;

        switch (state)
        {
            case SkillAnimState.Blink:
                tween.Restart();
                break;
            case SkillAnimState.Keep:
                break;
            case SkillAnimState.Normal:
                colorTune.Brightness = 1;
                break;
        }
    }

    /// <summary>
    /// 技能条状态持续更新
    /// </summary>
    /// <param name="Obj"></param>
    private void UpdateStrafeStatus(Transform Obj)
    {
        // The fill shows how much escape energy is missing. With EscapeEnergyConsum 50 and Energy
        // 20, the fill is 1 - 0.4 = 0.6; at 50 or more the mask hides.
        GameObject timer = Obj.Find("Button_Icon_Mask").gameObject;

        if (Aircraft.Self.Energy < GlobalVar.Const.EscapeEnergyConsum)
        {
            timer.SetActive(true);
            float offCDrate = (1f - Aircraft.Self.Energy / GlobalVar.Const.EscapeEnergyConsum);
            timer.GetComponent<Image>().fillAmount = offCDrate;
        }
        if (GlobalVar.Const.EscapeEnergyConsum <= Aircraft.Self.Energy)
        {

            timer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置技能条状态
    /// </summary>
    /// <param name="Obj"></param>
    private void SetStarus(Transform Obj)
    {
        // Draws the left slot's cooldown mask, used for both left buttons. Outside strafe mode and
        // BattleRoyale, and for an empty slot, the mask is hidden.
        GameObject timer = Obj.Find("Button_Icon_Mask").gameObject;

        if (!GameInfo.StrafeMode && GameInfo.subMode != GameSubMode.BattleRoyale)
        {
            timer.SetActive(false);
            return;
        }
        if (m_LeftSkillSlot.Count <= 0)
        {
            timer.gameObject.SetActive(false);
            return;
        }
        // The fill is the remaining share of the cooldown, so CDrate 0.25 gives 0.75. Icon
        // brightness is set to 1 on every frame the cooldown runs.
        if (m_LeftSkillSlot.CDrate() < 1f)
        {
            timer.SetActive(true);
            float offCDrate = (1 - m_LeftSkillSlot.CDrate());
            timer.GetComponent<Image>().fillAmount = offCDrate;
            Obj.Find("Button_Icon").GetComponent<ColorTune>().Brightness = 1;
            return;
        }
        timer.SetActive(false);
    }

    /// <summary>
    /// Right-side counterpart of SetStarus, reading m_RightSkillSlot for both right buttons.
    /// </summary>
    private void SetRightStatus(Transform Obj)
    {
        GameObject timer = Obj.Find("Button_Icon_Mask").gameObject;

        if (!GameInfo.StrafeMode && GameInfo.subMode != GameSubMode.BattleRoyale)
        {
            timer.SetActive(false);
            return;
        }
        if (m_RightSkillSlot.Count <= 0)
        {
            timer.gameObject.SetActive(false);
            return;
        }
        if (m_RightSkillSlot.CDrate() < 1f)
        {
            timer.SetActive(true);
            float offCDrate = (1 - m_RightSkillSlot.CDrate());
            timer.GetComponent<Image>().fillAmount = offCDrate;
            Obj.Find("Button_Icon").GetComponent<ColorTune>().Brightness = 1;
            return;
        }
        timer.SetActive(false);
    }

    private void UpdateSpeedUpStatus(Transform Obj)
    {
    }

    /// <summary>
    /// Masks a strafe button while energy is below NitroConsum. With NitroConsum 40 and Energy 10,
    /// offRate is 0.75; at 40 or more, offRate is 0 or less and the mask hides.
    /// </summary>
    private void UpdateNitroStatus(Transform Obj)
    {
        GameObject timer = Obj.Find("Button_Icon_Mask").gameObject;
        float offRate = 1f - Aircraft.Self.Energy / NitroConsum;

        if (offRate > 0f)
        {
            timer.gameObject.SetActive(true);
            timer.GetComponent<Image>().fillAmount = offRate;
            return;
        }
        timer.gameObject.SetActive(false);
    }

    /// <summary>
    /// ControlMode, and any key whose integer value lies from 23 to 40 inclusive, rebuild the whole
    /// layout. The speed-up and avoid mode keys only change visibility.
    /// </summary>
    void OnPlayerPrefDataChanged(PlayerPrefKey key)
    {
        if (key == PlayerPrefKey.ControlMode || ((int)key >= 23 && (int)key <= 40))
            SetByPlayerPref();

        if (key == PlayerPrefKey.SpeedUpMode)
            RefreshSpeedUpButtons();

        if (key == PlayerPrefKey.AvoidMode)
            RefreshAvoidButtons();
    }

    /// <summary>
    /// Speed-up buttons show only while SpeedUpMode is 0 and strafe mode is off.
    /// </summary>
    void RefreshSpeedUpButtons()
    {
        if (m_SelfButtonExBattle.speedUpBtnL != null)
            m_SelfButtonExBattle.speedUpBtnL.gameObject.SetActive(PlayerPrefData.SpeedUpMode == 0 && !GameInfo.StrafeMode);
        if (m_SelfButtonExBattle.speedUpBtnR != null)
            m_SelfButtonExBattle.speedUpBtnR.gameObject.SetActive(PlayerPrefData.SpeedUpMode == 0 && !GameInfo.StrafeMode);
    }

    /// <summary>
    /// Avoid buttons show only while AvoidMode is 0; OnSkillClick checks the same value.
    /// </summary>
    void RefreshAvoidButtons()
    {
        if (m_SelfButtonExBattle.avoidBtnL != null)
            m_SelfButtonExBattle.avoidBtnL.gameObject.SetActive(PlayerPrefData.AvoidMode == 0);
        if (m_SelfButtonExBattle.avoidBtnR != null)
            m_SelfButtonExBattle.avoidBtnR.gameObject.SetActive(PlayerPrefData.AvoidMode == 0);
    }

    /// <summary>
    /// 设置控制面板六个按钮（不包括摇杆）对应的是战机中的哪个技能
    /// </summary>
    void SetByPlayerPref()
    {
        // All four containers are hidden first, so at most one is active. A ControlMode outside 0
        // to 3 leaves none shown, and UpdateRcokerPos then binds nothing.
        leftControl.gameObject.SetActive(false);
        rightControl.gameObject.SetActive(false);
        speedUp2.gameObject.SetActive(false);
        speedUp1.gameObject.SetActive(false);

        switch (PlayerPrefData.ControlMode)
        {
            case 0:
                speedUp1.gameObject.SetActive(true);
                break;
            case 1:
                speedUp2.gameObject.SetActive(true);
                break;
            case 2:
                leftControl.gameObject.SetActive(true);
                break;
            case 3:
                rightControl.gameObject.SetActive(true);
                break;
        }

        // This must follow the activation, because UpdateRcokerPos picks the layout by activeSelf.
        UpdateRcokerPos();

        // Replaying the cached slots draws their icons and handlers onto the newly bound buttons.
        OnSkillChanged(m_LeftSkillSlot.Id, m_LeftSkillSlot, SkillAction.Lose);
        OnSkillChanged(m_RightSkillSlot.Id, m_RightSkillSlot, SkillAction.Lose);

        // The tweens are built last, for the buttons just bound.
        InitSkillTweens();
    }

    /// <summary>
    /// Records default button positions for the layout active at Start. For each empty standard
    /// key, the button's current world position is stored, and the matching current key gets the
    /// same value. Keys already set are left alone, so positions saved earlier survive.
    /// </summary>
    void SaveStandardPos()
    {
        if (leftControl.gameObject.activeSelf)
        {
            if (string.IsNullOrEmpty(PlayerPrefData.StandardLeftControlLeftPos))
            {
                PlayerPrefData.StandardLeftControlLeftPos = Utility.Vector3ToString(leftControl_Left.position);
                PlayerPrefData.LeftControlLeftPos = PlayerPrefData.StandardLeftControlLeftPos;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardLeftControlRightPos))
            {
                PlayerPrefData.StandardLeftControlRightPos = Utility.Vector3ToString(leftControl_Right.position);
                PlayerPrefData.LeftControlRightPos = PlayerPrefData.StandardLeftControlRightPos;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardLeftControlRockerPos))
            {
                PlayerPrefData.StandardLeftControlRockerPos = Utility.Vector3ToString(leftControl_Rocker.position);
                PlayerPrefData.LeftControlRockerPos = PlayerPrefData.StandardLeftControlRockerPos;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardLeftControlSpeedUpPos))
            {
                PlayerPrefData.StandardLeftControlSpeedUpPos = Utility.Vector3ToString(leftControl_SpeedUp.position);
                PlayerPrefData.LeftControlSpeedUpPos = PlayerPrefData.StandardLeftControlSpeedUpPos;
            }
        }
        else if (rightControl.gameObject.activeSelf)
        {
            if (string.IsNullOrEmpty(PlayerPrefData.StandardRightControlLeftPos))
            {
                PlayerPrefData.StandardRightControlLeftPos = Utility.Vector3ToString(rightControl_Left.position);
                PlayerPrefData.RightControlLeftPos = PlayerPrefData.StandardRightControlLeftPos;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardRightControlRightPos))
            {
                PlayerPrefData.StandardRightControlRightPos = Utility.Vector3ToString(rightControl_Right.position);
                PlayerPrefData.RightControlRightPos = PlayerPrefData.StandardRightControlRightPos;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardRightControlRockerPos))
            {
                PlayerPrefData.StandardRightControlRockerPos = Utility.Vector3ToString(rightControl_Rocker.position);
                PlayerPrefData.RightControlRockerPos = PlayerPrefData.StandardRightControlRockerPos;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardRightControlSpeedUpPos))
            {
                PlayerPrefData.StandardRightControlSpeedUpPos = Utility.Vector3ToString(rightControl_SpeedUp.position);
                PlayerPrefData.RightControlSpeedUpPos = PlayerPrefData.StandardRightControlSpeedUpPos;
            }
        }
        else if (speedUp2.gameObject.activeSelf)
        {
            if (string.IsNullOrEmpty(PlayerPrefData.StandardSpeedUp2_ControlLeftPos0))
            {
                PlayerPrefData.StandardSpeedUp2_ControlLeftPos0 = Utility.Vector3ToString(speedUp2_Left0.position);
                PlayerPrefData.SpeedUp2_ControlLeftPos0 = PlayerPrefData.StandardSpeedUp2_ControlLeftPos0;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardSpeedUp2_ControlRightPos0))
            {
                PlayerPrefData.StandardSpeedUp2_ControlRightPos0 = Utility.Vector3ToString(speedUp2_Right0.position);
                PlayerPrefData.SpeedUp2_ControlRightPos0 = PlayerPrefData.StandardSpeedUp2_ControlRightPos0;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardSpeedUp2_ControlLeftPos1))
            {
                PlayerPrefData.StandardSpeedUp2_ControlLeftPos1 = Utility.Vector3ToString(speedUp2_Left1.position);
                PlayerPrefData.SpeedUp2_ControlLeftPos1 = PlayerPrefData.StandardSpeedUp2_ControlLeftPos1;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardSpeedUp2_ControlRightPos1))
            {
                PlayerPrefData.StandardSpeedUp2_ControlRightPos1 = Utility.Vector3ToString(speedUp2_Right1.position);
                PlayerPrefData.SpeedUp2_ControlRightPos1 = PlayerPrefData.StandardSpeedUp2_ControlRightPos1;
            }
            // The two speed-up positions are stored together, keyed only on the left standard
            // value being empty.
            if (string.IsNullOrEmpty(PlayerPrefData.StandardSpeedUp2_ControlSpeedUpLeftPos))
            {
                PlayerPrefData.StandardSpeedUp2_ControlSpeedUpLeftPos = Utility.Vector3ToString(speedUp2_SpeedUpL.position);
                PlayerPrefData.StandardSpeedUp2_ControlSpeedUpRightPos = Utility.Vector3ToString(speedUp2_SpeedUpR.position);
                PlayerPrefData.SpeedUp2_ControlSpeedUpLeftPos = PlayerPrefData.StandardSpeedUp2_ControlSpeedUpLeftPos;
                PlayerPrefData.SpeedUp2_ControlSpeedUpRightPos = PlayerPrefData.StandardSpeedUp2_ControlSpeedUpRightPos;
            }
        }
        else if (speedUp1.gameObject.activeSelf)
        {
            if (string.IsNullOrEmpty(PlayerPrefData.StandardSpeedUp1_ControlLeftPos))
            {
                PlayerPrefData.StandardSpeedUp1_ControlLeftPos = Utility.Vector3ToString(speedUp1_Left.position);
                PlayerPrefData.SpeedUp1_ControlLeftPos = PlayerPrefData.StandardSpeedUp1_ControlLeftPos;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardSpeedUp1_ControlRightPos))
            {
                PlayerPrefData.StandardSpeedUp1_ControlRightPos = Utility.Vector3ToString(speedUp1_Right.position);
                PlayerPrefData.SpeedUp1_ControlRightPos = PlayerPrefData.StandardSpeedUp1_ControlRightPos;
            }
            if (string.IsNullOrEmpty(PlayerPrefData.StandardSpeedUp1_ControlSpeedUpLeftPos))
            {
                PlayerPrefData.StandardSpeedUp1_ControlSpeedUpLeftPos = Utility.Vector3ToString(speedUp1_SpeedUpL.position);
                PlayerPrefData.StandardSpeedUp1_ControlSpeedUpRightPos = Utility.Vector3ToString(speedUp1_SpeedUpR.position);
                PlayerPrefData.SpeedUp1_ControlSpeedUpLeftPos = PlayerPrefData.StandardSpeedUp1_ControlSpeedUpLeftPos;
                PlayerPrefData.SpeedUp1_ControlSpeedUpRightPos = PlayerPrefData.StandardSpeedUp1_ControlSpeedUpRightPos;
            }
        }
    }

    /// <summary>
    /// Rebinds m_SelfButtonExBattle to the active layout and places its buttons. Every binding is
    /// cleared first, so buttons of a hidden layout stop receiving per-frame updates.
    /// </summary>
    private void UpdateRcokerPos()
    {
        m_SelfButtonExBattle.avoidBtnL = null;
        m_SelfButtonExBattle.avoidBtnR = null;
        m_SelfButtonExBattle.strafeBtnL = null;
        m_SelfButtonExBattle.strafeBtnR = null;
        m_SelfButtonExBattle.leftSkillBtn = null;
        m_SelfButtonExBattle.rightSkillBtn = null;
        m_SelfButtonExBattle.leftSkillBtn2 = null;
        m_SelfButtonExBattle.rightSkillBtn2 = null;
        m_SelfButtonExBattle.speedUpBtnL = null;
        m_SelfButtonExBattle.speedUpBtnR = null;
        m_SelfButtonExBattle.rocker = null;
        m_SelfButtonExBattle.rockerInitPos = Vector2.zero;

        // Screen.dpi is the fallback. On Android, the display's separate x and y densities are
        // read through the activity's window manager.
        float dpiX = Screen.dpi;
        float dpiY = Screen.dpi;

        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.android.Device_Name.MainActivity");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("instance");
            AndroidJavaObject sm = new AndroidJavaObject("android.util.DisplayMetrics");

            jo.Call<AndroidJavaObject>("getWindowManager").Call<AndroidJavaObject>("getDefaultDisplay").Call("getMetrics", sm);

            dpiX = sm.Get<float>("xdpi");
            dpiY = sm.Get<float>("ydpi");
        }

        // Physical diagonal in inches. For example, 2560 by 1600 pixels at 320 dpi on both axes
        // gives 8 by 5 inches, about 9.43 diagonally, which is above 7, so the buttons move
        // outward.
        float width = Screen.width / dpiX;
        float high = Screen.height / dpiY;
        float screenInches = Mathf.Sqrt(width * width + high * high);

        if (screenInches > largeScreenInches)
        {
            Debug.Log("Large screen, battle buttons moved to the edges");

            // Local x is set to half the screen width minus half an inch of pixels. With width
            // 2560 and Screen.dpi 320, that is 1280 - 160 = 1120 on the right and -1120 on the
            // left. Speed-up buttons sit 220 units inward from their skill button. This shift runs
            // before the saved positions are applied, and those override it when present.
            float radious = 0.5f * Screen.dpi;
            float r = 0.5f * Screen.dpi;

            leftControl_Left.localPosition = new Vector3(Screen.width / 2 - radious, leftControl_Left.localPosition.y, leftControl_Left.localPosition.z);
            leftControl_Right.localPosition = new Vector3(Screen.width / 2 - radious, leftControl_Right.localPosition.y, leftControl_Right.localPosition.z);
            leftControl_SpeedUp.localPosition = new Vector3(leftControl_Right.localPosition.x - 220f, leftControl_SpeedUp.localPosition.y, leftControl_SpeedUp.localPosition.z);
            leftControl_Rocker.parent.localPosition = new Vector3(r - Screen.width / 2, leftControl_Rocker.parent.localPosition.y, leftControl_Rocker.parent.localPosition.z);

            rightControl_Left.localPosition = new Vector3(radious - Screen.width / 2, rightControl_Left.localPosition.y, rightControl_Left.localPosition.z);
            rightControl_Right.localPosition = new Vector3(radious - Screen.width / 2, rightControl_Right.localPosition.y, rightControl_Right.localPosition.z);
            rightControl_SpeedUp.localPosition = new Vector3(rightControl_Right.localPosition.x + 220f, rightControl_SpeedUp.localPosition.y, rightControl_SpeedUp.localPosition.z);
            rightControl_Rocker.parent.localPosition = new Vector3(Screen.width / 2 - r, rightControl_Rocker.parent.localPosition.y, rightControl_Rocker.parent.localPosition.z);

            speedUp2_Left0.localPosition = new Vector3(radious - Screen.width / 2, speedUp2_Left0.localPosition.y, speedUp2_Left0.localPosition.z);
            speedUp2_Right0.localPosition = new Vector3(radious - Screen.width / 2, speedUp2_Right0.localPosition.y, speedUp2_Right0.localPosition.z);
            speedUp2_Left1.localPosition = new Vector3(Screen.width / 2 - radious, speedUp2_Left1.localPosition.y, speedUp2_Left1.localPosition.z);
            speedUp2_Right1.localPosition = new Vector3(Screen.width / 2 - radious, speedUp2_Right1.localPosition.y, speedUp2_Right1.localPosition.z);
            speedUp2_SpeedUpL.localPosition = new Vector3(speedUp2_Left0.localPosition.x + 220f, speedUp2_SpeedUpL.localPosition.y, speedUp2_SpeedUpL.localPosition.z);
            speedUp2_SpeedUpR.localPosition = new Vector3(speedUp2_Right1.localPosition.x - 220f, speedUp2_SpeedUpR.localPosition.y, speedUp2_SpeedUpR.localPosition.z);

            speedUp1_Left.localPosition = new Vector3(radious - Screen.width / 2, speedUp1_Left.localPosition.y, speedUp1_Left.localPosition.z);
            speedUp1_Right.localPosition = new Vector3(Screen.width / 2 - radious, speedUp1_Right.localPosition.y, speedUp1_Right.localPosition.z);
            speedUp1_SpeedUpL.localPosition = new Vector3(speedUp1_Left.localPosition.x, speedUp1_SpeedUpL.localPosition.y, speedUp1_SpeedUpL.localPosition.z);
            speedUp1_SpeedUpR.localPosition = new Vector3(speedUp1_Right.localPosition.x, speedUp1_SpeedUpR.localPosition.y, speedUp1_SpeedUpR.localPosition.z);
        }

        // Only the rocker layouts bind a rocker and set RockPostion and RockRad. The speed-up
        // layouts bind avoid buttons and a second strafe button instead.
        if (leftControl.gameObject.activeSelf)
        {
            m_SelfButtonExBattle.strafeBtnL = leftControl_Strafe;
            m_SelfButtonExBattle.leftSkillBtn = leftControl_Left;
            m_SelfButtonExBattle.rightSkillBtn = leftControl_Right;
            m_SelfButtonExBattle.speedUpBtnL = leftControl_SpeedUp;
            m_SelfButtonExBattle.rocker = leftControl_Rocker;
            m_SelfButtonExBattle.rockerInitPos = leftRockerInitLocalPos;

            // Computed from the current placement, so the values are set even when the early
            // return below skips the saved positions.
            RockPostion = UIManager.Instance.UICamera.WorldToScreenPoint(leftControl_Rocker.parent.position);
            RockRad = leftControl_Rocker.parent.GetComponent<RectTransform>().rect.width / 2f;

            // Saved positions apply only when all four keys are present; otherwise the current
            // placement stays.
            if (string.IsNullOrEmpty(PlayerPrefData.LeftControlLeftPos)
                || string.IsNullOrEmpty(PlayerPrefData.LeftControlRightPos)
                || string.IsNullOrEmpty(PlayerPrefData.LeftControlRockerPos)
                || string.IsNullOrEmpty(PlayerPrefData.LeftControlSpeedUpPos))
            {
                return;
            }

            leftControl_Left.position = Utility.StringToVector3(PlayerPrefData.LeftControlLeftPos);
            leftControl_Right.position = Utility.StringToVector3(PlayerPrefData.LeftControlRightPos);
            leftControl_Rocker.parent.position = Utility.StringToVector3(PlayerPrefData.LeftControlRockerPos);
            leftControl_SpeedUp.position = Utility.StringToVector3(PlayerPrefData.LeftControlSpeedUpPos);

            // Recomputed because the rocker frame has just moved to its saved position.
            RockPostion = UIManager.Instance.UICamera.WorldToScreenPoint(leftControl_Rocker.parent.position);
            RockRad = leftControl_Rocker.parent.GetComponent<RectTransform>().rect.width / 2f;
        }
        else if (rightControl.gameObject.activeSelf)
        {
            m_SelfButtonExBattle.strafeBtnR = rightControl_Strafe;
            m_SelfButtonExBattle.leftSkillBtn = rightControl_Left;
            m_SelfButtonExBattle.rightSkillBtn = rightControl_Right;
            m_SelfButtonExBattle.speedUpBtnR = rightControl_SpeedUp;
            m_SelfButtonExBattle.rocker = rightControl_Rocker;
            m_SelfButtonExBattle.rockerInitPos = rightRockerInitLocalPos;

            RockPostion = UIManager.Instance.UICamera.WorldToScreenPoint(rightControl_Rocker.parent.position);
            RockRad = rightControl_Rocker.parent.GetComponent<RectTransform>().rect.width / 2f;

            if (string.IsNullOrEmpty(PlayerPrefData.RightControlLeftPos)
                || string.IsNullOrEmpty(PlayerPrefData.RightControlRightPos)
                || string.IsNullOrEmpty(PlayerPrefData.RightControlRockerPos)
                || string.IsNullOrEmpty(PlayerPrefData.RightControlSpeedUpPos))
            {
                return;
            }

            rightControl_Left.position = Utility.StringToVector3(PlayerPrefData.RightControlLeftPos);
            rightControl_Right.position = Utility.StringToVector3(PlayerPrefData.RightControlRightPos);
            rightControl_Rocker.parent.position = Utility.StringToVector3(PlayerPrefData.RightControlRockerPos);
            rightControl_SpeedUp.position = Utility.StringToVector3(PlayerPrefData.RightControlSpeedUpPos);

            RockPostion = UIManager.Instance.UICamera.WorldToScreenPoint(rightControl_Rocker.parent.position);
            RockRad = rightControl_Rocker.parent.GetComponent<RectTransform>().rect.width / 2f;
        }
        else if (speedUp2.gameObject.activeSelf)
        {
            // This layout has two skill buttons per side, so leftSkillBtn2 and rightSkillBtn2 are
            // bound only here.
            m_SelfButtonExBattle.avoidBtnL = speedUp2_AvoidL;
            m_SelfButtonExBattle.avoidBtnR = speedUp2_AvoidR;
            m_SelfButtonExBattle.strafeBtnL = speedUp2_StrafeL;
            m_SelfButtonExBattle.strafeBtnR = speedUp2_StrafeR;
            m_SelfButtonExBattle.leftSkillBtn = speedUp2_Left0;
            m_SelfButtonExBattle.rightSkillBtn = speedUp2_Right0;
            m_SelfButtonExBattle.leftSkillBtn2 = speedUp2_Left1;
            m_SelfButtonExBattle.rightSkillBtn2 = speedUp2_Right1;
            m_SelfButtonExBattle.speedUpBtnL = speedUp2_SpeedUpL;
            m_SelfButtonExBattle.speedUpBtnR = speedUp2_SpeedUpR;

            if (string.IsNullOrEmpty(PlayerPrefData.SpeedUp2_ControlLeftPos0)
                || string.IsNullOrEmpty(PlayerPrefData.SpeedUp2_ControlRightPos0)
                || string.IsNullOrEmpty(PlayerPrefData.SpeedUp2_ControlLeftPos1)
                || string.IsNullOrEmpty(PlayerPrefData.SpeedUp2_ControlRightPos1)
                || string.IsNullOrEmpty(PlayerPrefData.SpeedUp2_ControlSpeedUpLeftPos)
                || string.IsNullOrEmpty(PlayerPrefData.SpeedUp2_ControlSpeedUpRightPos))
            {
                return;
            }

            speedUp2_Left0.position = Utility.StringToVector3(PlayerPrefData.SpeedUp2_ControlLeftPos0);
            speedUp2_Right0.position = Utility.StringToVector3(PlayerPrefData.SpeedUp2_ControlRightPos0);
            speedUp2_Left1.position = Utility.StringToVector3(PlayerPrefData.SpeedUp2_ControlLeftPos1);
            speedUp2_Right1.position = Utility.StringToVector3(PlayerPrefData.SpeedUp2_ControlRightPos1);
            speedUp2_SpeedUpL.position = Utility.StringToVector3(PlayerPrefData.SpeedUp2_ControlSpeedUpLeftPos);
            speedUp2_SpeedUpR.position = Utility.StringToVector3(PlayerPrefData.SpeedUp2_ControlSpeedUpRightPos);
        }
        else if (speedUp1.gameObject.activeSelf)
        {
            m_SelfButtonExBattle.avoidBtnL = speedUp1_AvoidL;
            m_SelfButtonExBattle.avoidBtnR = speedUp1_AvoidR;
            m_SelfButtonExBattle.strafeBtnL = speedUp1_StrafeL;
            m_SelfButtonExBattle.strafeBtnR = speedUp1_StrafeR;
            m_SelfButtonExBattle.leftSkillBtn = speedUp1_Left;
            m_SelfButtonExBattle.rightSkillBtn = speedUp1_Right;
            m_SelfButtonExBattle.speedUpBtnL = speedUp1_SpeedUpL;
            m_SelfButtonExBattle.speedUpBtnR = speedUp1_SpeedUpR;

            if (string.IsNullOrEmpty(PlayerPrefData.SpeedUp1_ControlLeftPos)
                || string.IsNullOrEmpty(PlayerPrefData.SpeedUp1_ControlRightPos)
                || string.IsNullOrEmpty(PlayerPrefData.SpeedUp1_ControlSpeedUpLeftPos)
                || string.IsNullOrEmpty(PlayerPrefData.SpeedUp1_ControlSpeedUpRightPos))
            {
                return;
            }

            speedUp1_Left.position = Utility.StringToVector3(PlayerPrefData.SpeedUp1_ControlLeftPos);
            speedUp1_Right.position = Utility.StringToVector3(PlayerPrefData.SpeedUp1_ControlRightPos);
            speedUp1_SpeedUpL.position = Utility.StringToVector3(PlayerPrefData.SpeedUp1_ControlSpeedUpLeftPos);
            speedUp1_SpeedUpR.position = Utility.StringToVector3(PlayerPrefData.SpeedUp1_ControlSpeedUpRightPos);
        }
    }

    /// <summary>
    /// Builds one paused, looping brightness tween per bound skill button and stores it in the
    /// field that SetSyncButton1/2 restart when that button should blink.
    /// </summary>
    void InitSkillTweens()
    {
        if (m_SelfButtonExBattle.leftSkillBtn != null)
        {
            SAnimShash = DOTweenAnimation(m_SelfButtonExBattle.leftSkillBtn, CDBR, 0.3f);
            SAnimShash.Pause();
        }
        if (m_SelfButtonExBattle.rightSkillBtn != null)
        {
            SAnimFBHL = DOTweenAnimation(m_SelfButtonExBattle.rightSkillBtn, CDBR, 0.3f);
            SAnimFBHL.Pause();
        }
        if (m_SelfButtonExBattle.leftSkillBtn2 != null)
        {
            SAnimFBHR = DOTweenAnimation(m_SelfButtonExBattle.leftSkillBtn2, CDBR, 0.3f);
            SAnimFBHR.Pause();
        }
        if (m_SelfButtonExBattle.rightSkillBtn2 != null)
        {
            SAnimFBHSP = DOTweenAnimation(m_SelfButtonExBattle.rightSkillBtn2, CDBR, 0.3f);
            SAnimFBHSP.Pause();
        }
    }

    /// <summary>
    /// Returns an endless yoyo tween of a ColorTune's Brightness, running from its value at tween
    /// start to en1 over duration seconds. The ColorTune comes from trans itself when present,
    /// otherwise from its Button_Icon child.
    /// </summary>
    Tween DOTweenAnimation(Transform trans, float en1, float duration = 0.3f)
    {
        ColorTune colorTune;
        if (((trans.GetComponent<ColorTune>()) == false))
        {
            colorTune = trans.Find("Button_Icon").GetComponent<ColorTune>();
        }
        else
        {
            colorTune = trans.GetComponent<ColorTune>();

        }

        // SetLoops(-1) repeats forever, so the tween runs until it is paused or killed;
        // InitSkillTweens pauses it at once.
        return DOTween.To(delegate { return colorTune.Brightness; }, delegate (float v) { colorTune.Brightness = v; }, en1, duration).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// Toggles the rear camera from any backward button and mirrors the new state on all six
    /// backward buttons, including those of hidden layouts.
    /// </summary>
    private void OnEventPress()
    {
        CameraControl.Instance.Backward = !CameraControl.Instance.Backward;

        if (CameraControl.Instance.Backward)
        {
            // Each image pulses between its current color and this one, each leg taking 0.5 s.
            // SetId uses the Transform so that a later DOKill on that Transform finds the tween,
            // even though the tween's target is the Image.
            Color color = new Color(1f, 0.84313726f, 0.20392157f, 1f);
            leftControl_Backward.GetComponent<Image>().DOColor(color, 0.5f).SetLoops(-1, LoopType.Yoyo).SetId(leftControl_Backward);
            rightControl_Backward.GetComponent<Image>().DOColor(color, 0.5f).SetLoops(-1, LoopType.Yoyo).SetId(rightControl_Backward);
            speedUp2_BackwardL.GetComponent<Image>().DOColor(color, 0.5f).SetLoops(-1, LoopType.Yoyo).SetId(speedUp2_BackwardL);
            speedUp2_BackwardR.GetComponent<Image>().DOColor(color, 0.5f).SetLoops(-1, LoopType.Yoyo).SetId(speedUp2_BackwardR);
            speedUp1_BackwardL.GetComponent<Image>().DOColor(color, 0.5f).SetLoops(-1, LoopType.Yoyo).SetId(speedUp1_BackwardL);
            speedUp1_BackwardR.GetComponent<Image>().DOColor(color, 0.5f).SetLoops(-1, LoopType.Yoyo).SetId(speedUp1_BackwardR);
            return;
        }

        // Switching off resets each image to white at half alpha and kills its pulse.
        Color normalColor = new Color(1f, 1f, 1f, 0.5f);
        leftControl_Backward.GetComponent<Image>().color = normalColor;
        leftControl_Backward.DOKill();
        rightControl_Backward.GetComponent<Image>().color = normalColor;
        rightControl_Backward.DOKill();
        speedUp2_BackwardL.GetComponent<Image>().color = normalColor;
        speedUp2_BackwardL.DOKill();
        speedUp2_BackwardR.GetComponent<Image>().color = normalColor;
        speedUp2_BackwardR.DOKill();
        speedUp1_BackwardL.GetComponent<Image>().color = normalColor;
        speedUp1_BackwardL.DOKill();
        speedUp1_BackwardR.GetComponent<Image>().color = normalColor;
        speedUp1_BackwardR.DOKill();
    }
}
