/*
 * Shows the battle tutorial hints, driven by the BattleGuidance component on the player's
 * aircraft. Start finds the four control layouts and reads hint positions from whichever one is
 * active. It then creates two pointer objects and a hand object under Container. BattleGuidance
 * task events set the hint text and start DOTween animations for the current task. Update runs
 * repeating hints only for the elude task while the game is paused, so it uses unscaled or real
 * time. A control mode change re-reads the positions and sets up the current task again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngineExt;
using Protocols;
using UnityEngine.Events;

/// <summary>
/// 战斗界面上的指引
/// </summary>
public class BattleUiGuidance : MonoBehaviour
{
    /// <summary>
    /// Layout roots found in IntegratedPosition. ChildObject takes its positions from the first of
    /// these that is active.
    /// </summary>
    Transform selfPosText;
    Transform selfTransform;
    Transform targetPositionText;
    Transform targetTransform;

    /// <summary>
    /// Local position of ButtonGroup's "shoot/ani", moved 200 units right when a right-hand layout
    /// is active. The left-layout elude tap and the slide hint are placed from it.
    /// </summary>
    Vector3 selfPosTran;
    /// <summary>
    /// Half the height of the "shoot/ani" rect; it is the step length of the slide hint.
    /// </summary>
    float   sideLength = 0f;
    /// <summary>
    /// Pointer targets: the missile attack task uses LineUp, the speed up task uses LineDown, and
    /// the burn skill task starts at LineUp.
    /// </summary>
    Vector3 LineUp;
    Vector3 LineDown;
    
    /// <summary>
    /// Coroutine started for some tasks; it is stopped at every task start.
    /// </summary>
    Coroutine MissileFlashBtntime = null;
    Text      MissileFlash_event;
    /// <summary>
    /// Main pointer, cloned from the "backtarget" asset; toggle_child_left_go is a mirrored copy of
    /// it.
    /// </summary>
    GameObject toggle_child_go;
    GameObject toggle_child_left_go;
    GameObject Hand_childobj;
    Vector3 Hand_StartPos;
    /// <summary>
    /// Unscaled seconds counted during the paused elude task; reset after 3 s or 1.5 s depending on
    /// layout.
    /// </summary>
    float   Flash_time;
    CanvasGroup canvasGroup;
    /// <summary>
    /// True when the right_toggle or Max Energy layout is active.
    /// </summary>
    bool RightHandshake;
    /// <summary>
    /// Set while Hand's rotation tween runs, so Hand starts only one tween per cycle.
    /// </summary>
    bool MissilePingFlash;
    /// <summary>
    /// Angle the hand has already been turned to, so each update applies only the difference.
    /// </summary>
    float lastAngle;
    Vector3 LeftHandMove;
    /// <summary>
    /// Real time of the next elude tap replay. float.MaxValue turns replay off for other tasks.
    /// </summary>
    float Lasttime;
    BattleGuidance bg;

    void Awake()
    {
        //新手引导
        if (Aircraft.Self.GetComponent<BattleGuidance>())
        {
            // Every other handler reads bg, so the aircraft must carry a BattleGuidance before
            // this object wakes.
            bg = Aircraft.Self.GetComponent<BattleGuidance>();
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        // Creates the pointers. Task events that arrive earlier (OnEnable runs before Start) stop
        // at onTaskStart's null check.
        IntegratedPosition();
        // Removed in OnDestroy rather than OnDisable, so control mode changes are still picked up
        // while disabled.
        PlayerPrefData.onChanged.AddListener(OnSettingChanged);
    }

    void OnEnable()
    {
        bg.onTaskStart.AddListener(onTaskStart);
        bg.onTaskDone.AddListener(onTaskDone);
        bg.doTwistAnim.AddListener(TwistAnim);
    }


    void OnDisable()
    {
        bg.onTaskStart.RemoveListener(onTaskStart);
        bg.onTaskDone.RemoveListener(onTaskDone);
        bg.doTwistAnim.RemoveListener(TwistAnim);
    }

    void OnDestroy()
    {
        PlayerPrefData.onChanged.RemoveListener(OnSettingChanged);
    }


    /// <summary>
    /// 更新战斗上UI引导
    /// </summary>
    void Update()
    {
        // During the missile attack task the pointer's visibility follows the "Max energy" skill,
        // checked again every frame.
        if (bg.currentTaskIdIndex == TaskID.GuideMissileAtk)
        {
            if (Aircraft.Self.HaveSkill("Max energy"))
            {
                toggle_child_go.SetActive(true);
            }
            else
            {
                toggle_child_go.SetActive(false);
            }
        }

        if (bg.currentTaskIdIndex != TaskID.GuideElude)
        {
            return;
        }
        // The elude hints run only while the game is paused (timeScale 0).
        if (Time.timeScale != 0f)
        {
            return;
        }
        Flash_time += Time.unscaledDeltaTime;

        // Right-hand layout, AvoidMode 1: the pointer is hidden, and every 3 s the hand is reset
        // and Hand may start a new twist. AvoidMode 0: a double tap plays at LeftHandMove every
        // 1.5 real seconds.
        if (RightHandshake)
        {
            if (PlayerPrefData.AvoidMode == 1)
            {
                toggle_child_go.SetActive(false);
                if (Flash_time >= 3f)
                {
                    MissilePingFlash = false;
                    Hand_childobj.SetActive(true);
                    Hand_childobj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    Flash_time = 0f;
                }
                Hand();
            }
            else if (PlayerPrefData.AvoidMode == 0)
            {
                // onTaskStart sets Lasttime to the current time, so the first tap plays on the
                // next frame.
                if (Lasttime < Time.realtimeSinceStartup)
                {
                    LeftHandMovement(LeftHandMove);
                    Lasttime = Time.realtimeSinceStartup + 1.5f;
                }
            }
        }
        else
        {
            // Left-hand layout, AvoidMode 1: every 1.5 s TwistAnim shows the pointer again, and
            // OperationMove slides it. AvoidMode 0: taps play at selfPosTran.
            if (PlayerPrefData.AvoidMode == 1)
            {
                Hand_childobj.SetActive(false);
                if (Flash_time >= 1.5f)
                {
                    TwistAnim();
                    Flash_time = 0f;
                }
                OperationMove();
            }
            else if (PlayerPrefData.AvoidMode == 0)
            {
                if (Lasttime < Time.realtimeSinceStartup)
                {
                    LeftHandMovement(selfPosTran);
                    Lasttime = Time.realtimeSinceStartup + 1.5f;
                }
            }
        }
    }
    /// <summary>
    /// 监听系统变化
    /// </summary>
    void OnSettingChanged(PlayerPrefKey key)
    {
        if (key == PlayerPrefKey.ControlMode)
        {
            // Switching control mode can change which layout is active, so positions are re-read
            // before the task is set up again.
            ChildObject();
            onTaskStart(bg.currentTaskIdIndex);
        }
    }

    /// <summary>
    /// 随着引导任务的切换更新UI表现
    /// </summary>
    void onTaskStart(TaskID taskId)
    {
        // Null before IntegratedPosition has run and after the Done task destroys the pointer.
        if (toggle_child_go == null)
        {
            return;
        }
        if (MissileFlashBtntime != null)
        {
            StopCoroutine(MissileFlashBtntime);
        }
        toggle_child_go.SetActive(true);

        // Default hint text is the configured description of the current task.
        string content = ConfigManager.GetGuideTaskConfig(bg.currentTaskIdIndex.ToString()).Desc;
        MissileFlash_event.text = content;
        MissileFlash_event.color = new Color(1f, 0.84313726f, 0.20784314f, 1f);

        // For elude, the text key depends on the layout and AvoidMode. Other tasks cancel any fade
        // from onTaskDone, restore full opacity and turn off tap replay.
        if (taskId == TaskID.GuideElude)
        {
            Lasttime = Time.realtimeSinceStartup;
            if (RightHandshake)
            {
                if (PlayerPrefData.AvoidMode == 1)
                {
                    MissileFlash_event.text = StringManager.GetString("BattleUI/21/5");
                }
                else
                {
                    MissileFlash_event.text = StringManager.GetString("BattleUI/21/4");
                }
            }
            else if (PlayerPrefData.AvoidMode == 0)
            {
                MissileFlash_event.text = StringManager.GetString("BattleUI/21/6");
            }
            else
            {
                MissileFlash_event.text = content;
            }
        }
        else
        {
            canvasGroup.DOKill();
            canvasGroup.alpha = 1f;
            Lasttime = float.MaxValue;
        }

        if (taskId == TaskID.GuideGetMissileSkill && bg.MissleAttackCount != 0)
        {
            // Progress text. Example: MissleAttackTime 3 and count 1 give the arguments 2 and
            // "1/3". The elude line also uses MissleAttackTime as its total.
            MissileFlash_event.text = string.Format(StringManager.GetString("BattleUI/21/7"), (bg.MissleAttackTime - bg.MissleAttackCount), bg.MissleAttackCount + "/" + bg.MissleAttackTime);
        }
        else if (taskId == TaskID.GuideElude && bg.EludeCount != 0)
        {
            MissileFlash_event.text = string.Format(StringManager.GetString("BattleUI/22/1"), (bg.MissleAttackTime - bg.EludeCount), bg.EludeCount + "/" + bg.MissleAttackTime);
        }

        if (!toggle_child_go)
        {
            return;
        }
        // Kills the old tweens, including SelectAimAt's endless loops, so they don't keep moving
        // the pointer for the new task.
        toggle_child_go.transform.Find("annulus").DOKill();
        toggle_child_go.transform.Find("annulus").GetComponent<Image>().DOKill();
        toggle_child_go.transform.Find("hand").DOKill();
        toggle_child_go.transform.DOKill();

        // Uses bg.currentTaskIdIndex rather than the argument; the two are equal when this is
        // called from OnSettingChanged.
        switch (bg.currentTaskIdIndex)
        {
            case TaskID.GuideStart:
                break;
            case TaskID.GuideEnd:
                toggle_child_go.SetActive(false);
                break;
            case TaskID.GuideElude:
                toggle_child_go.SetActive(false);
                // Enables the Onfire_0 button, which IntegratedPosition disabled.
                transform.Find("BigAircraftPanel/left_toggle/Onfire_0/Btn").GetComponent<Button>().interactable = true;
                break;
            case TaskID.GuideMissileAimAt:
                // The coroutine only hides the pointer and ends.
                MissileFlashBtntime = StartCoroutine(CanvasBatMissileFlash());
                break;
            case TaskID.GuideMissileAtk:
                SelectAimAt(LineUp);
                break;
            case TaskID.GuideGetMissileSkill:
                MissileFlashBtntime = StartCoroutine(CanvasBatMissileFlash());
                break;
            case TaskID.GuideSpeedUP:
                SelectAimAt(LineDown);
                break;
            case TaskID.GuideBurnSkill:
                // The pointer moves from LineUp to 200 units above it in 1 s and jumps back each
                // loop. This tween runs on scaled time.
                SceleteAimAt(new Vector3(LineUp.x, LineUp.y + 200f));
                break;
            case TaskID.GuideControl:
                transform.Find("Hand").gameObject.SetActive(true);
                toggle_child_go.SetActive(true);
                MissileFlashBtntime = StartCoroutine(CanvasBatMissileFlash());
                break;
            case TaskID.GuideGetSkill:
                toggle_child_go.SetActive(true);
                toggle_child_left_go.SetActive(false);
                MissileFlashBtntime = StartCoroutine(CanvasBatMissileFlash());
                break;
            case TaskID.Done:
                // After this, every onTaskStart call returns at the null check.
                Destroy(toggle_child_go);
                toggle_child_go = null;
                UIManager.ShowUI(UIInfo.GuidanceOverPanel, false);
                transform.Find("Hand").gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 任务完成时的监听
    /// </summary>
    void onTaskDone(TaskID taskId)
    {
        // Hides all hint objects and fades the canvas out over 0.5 s. The next non-elude task
        // start undoes the fade.
        if (toggle_child_go != null)
        {
            toggle_child_go.SetActive(false);
        }
        if (toggle_child_left_go != null)
        {
            toggle_child_left_go.SetActive(false);
        }
        if (Hand_childobj != null)
        {
            Hand_childobj.SetActive(false);
        }
        canvasGroup.DOFade(0.0f, 0.5f);
    }

    IEnumerator CanvasBatMissileFlash()
    {
        toggle_child_go.SetActive(false);
        yield break;
    }

    void SelectAimAt(Vector3 targetPos)
    {
        bool showAnnulus = false;
        float animTime = 0.5f;
        toggle_child_go.SetActive(true);
        Transform annulus = toggle_child_go.transform.Find("annulus");
        Transform hand = toggle_child_go.transform.Find("hand");
        toggle_child_go.transform.localPosition = targetPos;
        hand.localScale = Vector3.one;

        // The hand pulses between scale 1 and 0.8 forever and ignores timeScale. OnStepComplete
        // fires on every half cycle, and the flag flips each time, so a ring burst plays once per
        // full pulse (about 1 s).
        hand.DOScale(0.8f, animTime).SetLoops(-1, LoopType.Yoyo).SetUpdate(true).SetEase(Ease.InBack).
            OnStepComplete(() =>
            {
                showAnnulus = !showAnnulus;
                if (showAnnulus)
                {
                    annulus.localScale = Vector3.zero;
                    annulus.GetComponent<Image>().color = Color.white;
                    annulus.DOScale(1, animTime).SetUpdate(true);
                    annulus.GetComponent<Image>().DOFade(0, animTime).
                        SetEase(Ease.InQuart).SetUpdate(true);
                }
            });
    }

    void LeftHandMovement(Vector3 targetPos)
    {
        bool showAnnulus = false;
        float animTime = 0.25f;
        toggle_child_go.SetActive(true);
        Transform annulus = toggle_child_go.transform.Find("annulus");
        Transform hand = toggle_child_go.transform.Find("hand");
        toggle_child_go.transform.localPosition = targetPos;
        hand.localScale = Vector3.one;

        // Shared by both tweens below. The toggle flag means only every other completed step shows
        // a ring burst.
        TweenCallback flashAnnulus = () =>
        {
            showAnnulus = !showAnnulus;
            if (showAnnulus)
            {
                annulus.localScale = Vector3.zero;
                annulus.GetComponent<Image>().color = Color.white;
                annulus.DOScale(1, animTime).SetUpdate(true);
                annulus.GetComponent<Image>().DOFade(0, animTime).
                    SetEase(Ease.InQuart).SetUpdate(true);
            }
        };

        // Two short pulses (2 × 0.25 s each), the second delayed by 0.4 s, make a double tap of
        // about 0.9 s. That fits inside the 1.5 s replay interval in Update.
        hand.DOScale(0.8f, animTime).SetLoops(2, LoopType.Yoyo).SetUpdate(true).SetEase(Ease.InBack).
            OnStepComplete(flashAnnulus);
        hand.DOScale(0.8f, animTime).SetLoops(2, LoopType.Yoyo).SetUpdate(true).SetEase(Ease.InBack).
            SetDelay(0.4f).OnStepComplete(flashAnnulus);
    }

    void SceleteAimAt(Vector3 targetMove)
    {
        toggle_child_go.transform.localPosition = LineUp;
        toggle_child_go.transform.DOLocalMove(targetMove, 1).SetLoops(-1);
    }

    void TwistAnim()
    {
        // Also called by BattleGuidance through doTwistAnim. It restores opacity and shows the
        // ring at scale 0.8, fully white.
        canvasGroup.alpha = 1;
        toggle_child_go.SetActive(true);
        toggle_child_go.transform.Find("annulus").localScale = new Vector3(0.8f, 0.8f, 0.8f);
        toggle_child_go.transform.Find("annulus").GetComponent<Image>().color = Color.white;
        toggle_child_go.transform.Find("annulus").gameObject.SetActive(true);
    }

    void ChildObject()//查找坐标
    {
        Transform child;

        // Checked in order, and the first active layout wins. If none is active, the previous
        // values stay.
        if (selfPosText.gameObject.activeSelf)
        {
            child = selfPosText.Find("shoot/ani");
            selfPosTran = child.localPosition;
            sideLength = child.GetComponent<RectTransform>().rect.height / 2;
            LineUp = selfPosText.Find("shoot").localPosition;
            LineDown = selfPosText.Find("missile/Onfire_0/AimAt").localPosition;
            RightHandshake = false;
        }
        else if (selfTransform.gameObject.activeSelf)
        {
            child = selfTransform.Find("shoot/ani");
            selfPosTran = child.localPosition;
            sideLength = child.GetComponent<RectTransform>().rect.height / 2;
            LineUp = selfTransform.Find("shoot").localPosition;
            LineDown = selfTransform.Find("missile/Onfire_0/AimAt").localPosition;
            RightHandshake = false;
        }
        else if (targetPositionText.gameObject.activeSelf)
        {
            // The right-hand layouts still take selfPosTran from ButtonGroup, moved 200 units
            // right.
            child = selfPosText.Find("shoot/ani");
            selfPosTran = new Vector3(child.localPosition.x + 200, child.localPosition.y, child.localPosition.z);
            sideLength = child.GetComponent<RectTransform>().rect.height / 2;
            LineUp = targetPositionText.Find("missile/Onfire_0/AimAt/standard/ani/Image_bg_in").localPosition;
            LineDown = targetPositionText.Find("missile/Onfire_0/AimAt/standard/ani/Image_rhombus_out").localPosition;
            RightHandshake = true;
            LeftHandMove = targetPositionText.Find("missile/Onfire_0/AimAt/left_tran").localPosition;
        }
        else if (targetTransform.gameObject.activeSelf)
        {
            child = selfPosText.Find("shoot/ani");
            selfPosTran = new Vector3(child.localPosition.x + 200, child.localPosition.y, child.localPosition.z);
            sideLength = child.GetComponent<RectTransform>().rect.height / 2;
            LineUp = targetTransform.Find("shoot").localPosition;
            LineDown = targetTransform.Find("missile/Onfire_0/AimAt/standard/ani/Image_rhombus_out").localPosition;
            RightHandshake = true;
            LeftHandMove = targetTransform.Find("missile/Onfire_0/AimAt/left_tran").localPosition;
        }

        // One sideLength left of selfPosTran. Example: x 100 with rect height 80 gives sideLength
        // 40 and a start x of 60.
        Hand_StartPos = new Vector3(selfPosTran.x - sideLength, selfPosTran.y, 0);
    }
    //步骤变化动画
    void OperationMove()
    {
        // With the example above, startPos x is 100 and endPos x is 140. The pointer slides out in
        // 0.5 s, back in the next 0.5 s, and then hides until Flash_time resets at 1.5 s.
        Vector3 startPos = Hand_StartPos + new Vector3(sideLength, 0, 0);
        Vector3 endPos = Hand_StartPos + new Vector3(2 * sideLength, 0, 0);
        float moveTime = 0.5f;

        if (Flash_time <= moveTime)
        {
            /* 移动 */
            toggle_child_go.transform.localPosition = Vector3.Lerp(startPos, endPos, Flash_time / moveTime);
        }
        else if (Flash_time < moveTime * 2)
        {
            toggle_child_go.transform.localPosition = Vector3.Lerp(endPos, startPos, (Flash_time - moveTime) / moveTime);
        }
        else
        {
            toggle_child_go.SetActive(false);
        }
    }

    void Hand()
    {
        float allTime = 1f;
        float angle = 20f;

        // After 2 s of Flash_time the hand is hidden. MissilePingFlash stays set until Update
        // clears it at 3 s.
        if (Flash_time >= allTime * 2)
        {
            this.DOKill();
            Hand_childobj.SetActive(false);
        }
        if (MissilePingFlash)
        {
            return;
        }
        MissilePingFlash = true;
        lastAngle = angle;

        // 57.29578 converts radians to degrees, so the twist axis tilts with the device's gravity
        // direction. The first turn is +20°.
        Hand_childobj.transform.RotateAround(Hand_childobj.transform.position,
            Quaternion.AngleAxis(57.29578f * Mathf.Acos(Input.gyro.gravity.y) - 90, Vector3.right) * Vector3.up, angle);

        // Tweens the angle from 20 to −20 over 1 s and back again. Each update applies only the
        // change since lastAngle, so the hand follows the tweened angle.
        DOTween.To(() => angle, x => angle = x, -angle, allTime).
            SetUpdate(true).SetEase(Ease.InOutQuad).SetLoops(2, LoopType.Yoyo).
            OnUpdate(() =>
            {
                Hand_childobj.transform.RotateAround(Hand_childobj.transform.position,
                    Quaternion.AngleAxis(57.29578f * Mathf.Acos(Input.gyro.gravity.y) - 90, Vector3.right) * Vector3.up, angle - lastAngle);
                lastAngle = angle;
            }).
            OnComplete(() =>
            {
                // Runs when both halves of the twist finish, about 2 s after it starts.
                Hand_childobj.gameObject.SetActive(false);
            });
    }
    /// <summary>
    /// 确定组件位置
    /// </summary>
    void IntegratedPosition()
    {
        // The four layout roots; ChildObject needs them, and the pointers are placed using the
        // positions it reads.
        selfPosText = transform.Find("ButtonGroup");
        selfTransform = transform.Find("left_toggle");
        targetPositionText = transform.Find("right_toggle");
        targetTransform = transform.Find("Max Energy");
        ChildObject();
        canvasGroup = transform.Find("Confirm/UI").GetComponent<CanvasGroup>();
        MissileFlash_event = transform.Find("BigAircraftPanel/text/Text_event").GetComponent<Text>();
        toggle_child_go = Instantiate(AssetManager.Load("backtarget")) as GameObject;
        // The left copy is mirrored with a negative x scale, turned −20°, and placed at (−200,
        // −200).
        toggle_child_left_go = Instantiate(toggle_child_go);
        toggle_child_go.transform.SetParent(transform.Find("Container"), false);
        toggle_child_left_go.transform.SetParent(transform.Find("Container"), false);
        toggle_child_go.transform.localPosition = Hand_StartPos;
        toggle_child_left_go.transform.localScale = new Vector3(-1, 1, 1);
        toggle_child_left_go.transform.rotation = Quaternion.Euler(0, 0, -20f);
        toggle_child_left_go.transform.localPosition = new Vector2(-200f, -200f);
        toggle_child_go.SetActive(false);
        toggle_child_left_go.SetActive(false);
        Hand_childobj = Instantiate(AssetManager.Load("02_Target")) as GameObject;
        Hand_childobj.transform.SetParent(transform.Find("Container"), false);
        Hand_childobj.SetActive(false);
        Hand_childobj.transform.localPosition = new Vector3(0, 0, 200f);
        // The button stays disabled until the elude task starts.
        transform.Find("BigAircraftPanel/left_toggle/Onfire_0/Btn").GetComponent<Button>().interactable = false;
    }
}
