/*
 * Forwards this object's pointer events to the player's aircraft as touch phases, and on release
 * checks whether the touch was a tap that should trigger a roll or a speed-up. OnPointerDown
 * records per-pointer press time and position, plus a rock-area press, and these are read back in
 * OnPointerUp and RollPlane. A speed-up needs a quick, nearly still tap that lands away from the
 * collected UI elements, with speed-up mode on. Settings changes update the movement threshold,
 * the speed-up flag and the list of UI elements scanned from this object's hierarchy.
 */
using Protocols;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;


public class PlanControlByUI : MonoBehaviour,IPointerDownHandler, IDragHandler,IPointerUpHandler
{
	private PlayerAircraft mAircraft;
	private List<Transform> mSprList = new List<Transform>();
	private GameObject mSpeedUpBtn;
	private Transform mSpeedUpCircle;
	private Transform mSpeedUpIcon;
	private Canvas mCanvas;
	private Vector2 mTouchMoveThreshold = Vector2.one;
	/// <summary>
	/// Keyed by pointerId; entries are overwritten on the next press with the same id and never
	/// removed.
	/// </summary>
	private Dictionary<int, float> deferPosition = new Dictionary<int, float>();
	private Dictionary<int, Vector2> downEve = new Dictionary<int, Vector2>();
	/// <summary>
	/// Cleared by CheckTouchOnUI on press and set back to true only when OnPointerUp gets past its
	/// state and mode checks.
	/// </summary>
	private bool mTouchOutsideUI = true;
	/// <summary>
	/// Blocks a second speed-up until the animation's completion callback sets it back to true.
	/// </summary>
	private bool leftOrRight = true;
	/// <summary>
	/// True only when SpeedUpMode is 1.
	/// </summary>
	private bool teve = false;
	private BattleUIBtn mBattleUIBtn;
	private long pTime;
	private Vector2 downPosition;

	void Awake()
	{
		mSpeedUpBtn = transform.Find("SpeedUpBtn").gameObject;
		mSpeedUpIcon = transform.Find("SpeedUpIcon");
		mSpeedUpCircle = mSpeedUpBtn.transform.Find("SpeedUpCircle");
		mAircraft = Aircraft.Self;
	}
	
	void OnEnable()
	{
		PlayerPrefData.onChanged.AddListener(OnSettingValueChanged);
	}
	
	void Start()
	{
		mCanvas = Utility.FindInParents<Canvas>(gameObject);
		// Start applies only these two keys; the UI list is built directly by VisitSelfTree below
		// rather than through the ControlMode branch.
		OnSettingValueChanged(PlayerPrefKey.TouchSensitive);
		OnSettingValueChanged(PlayerPrefKey.SpeedUpMode);
		VisitSelfTree(transform);
		mBattleUIBtn = GetComponent<BattleUIBtn>();
	}

	void OnDisable()
	{
		PlayerPrefData.onChanged.RemoveListener(OnSettingValueChanged);
	}

	void Update()
	{}

	public void OnPointerDown(PointerEventData eventData) {
		mAircraft.InputFromEventSystem(eventData, TouchPhase.Began);
		deferPosition[eventData.pointerId] = Time.time;
		downEve[eventData.pointerId] = eventData.position;
		CheckTouchOnUI(eventData);
		if (PlayerPrefData.AvoidMode != 0) {
			return;
		}
		// pTime and downPosition are single fields, so the most recent press inside the rock
		// radius overwrites any earlier one.
		if (Vector2.Distance(eventData.position, mBattleUIBtn.RockPostion) <= mBattleUIBtn.RockRad) {
			pTime = PlayerManager.Instance.ServerTime;
			downPosition =eventData.position;
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		mAircraft.InputFromEventSystem(eventData, TouchPhase.Moved);
	}

	public void OnPointerUp(PointerEventData eventData)
	{	
		mAircraft.InputFromEventSystem(eventData, TouchPhase.Ended); 
		RollPlane(eventData);
		if (Aircraft.Self.State != BattleState.Fly)
			return;
		if (!teve)
			return;

		// Defaults to 0.3 so a pointer with no recorded press fails the under-0.3 test below.
		float delta = 0.3f;
		float deltaX = 0;
		float delta1 = 0; //点击侧向位置与手指按下位置差
		foreach (KeyValuePair<int, float> item in deferPosition) {
			if (eventData.pointerId == item.Key) {
				delta = Time.time - item.Value;
				Vector2 start = downEve[item.Key];
				deltaX = Mathf.Abs(start.x - eventData.position.x);
				Vector2 start1 = downEve[item.Key];//屏幕坐标系中相对屏幕的坐标
				delta1 = Mathf.Abs(start1.y - eventData.position.y);
				break;//求出使用的时间差
			}
		}

		// Example: at 320 dpi with level 1, both thresholds are 0.4·320·1·0.2 = 25.6 pixels, so
		// the finger must move less than that on each axis within 0.3 seconds.
		if (delta < 0.3f && deltaX < mTouchMoveThreshold.x && delta1 < mTouchMoveThreshold.y && mTouchOutsideUI) {
			if (!leftOrRight)
				return;
			if (GameInfo.StrafeMode)
				return;
			leftOrRight = false;
			Aircraft.Self.SelfOverLoad ();
			Vector3 worldPos;
			// Maps the release point onto the plane of the RectTransform under the pointer so the
			// effect appears where the finger lifted.
			if (RectTransformUtility.ScreenPointToWorldPointInRectangle (eventData.pointerEnter.transform as RectTransform, eventData.position, eventData.pressEventCamera, out worldPos)) {
				SetSpeedUpAnim (worldPos);
			}
		}
		mTouchOutsideUI = true;
	}

	private void RollPlane(PointerEventData eventData)
	{
		if (PlayerPrefData.AvoidMode != 0) {
			return;
		}
		// A roll needs the release within 200 ServerTime units of the rock press and within 1% of
		// the screen width of its position.
		if (PlayerManager.Instance.ServerTime - pTime > 200) {
			return;
		}
		if ((Vector2.Distance (eventData.position, downPosition)) > (Screen.width * 0.01)) {
			return;
		}
		// Passes true when the release is to the right of the rock position.
		Aircraft.Self.RollTouch (mBattleUIBtn.RockPostion.x < eventData.position.x);
	}

	private void CheckTouchOnUI(PointerEventData eventData)
	{
		Vector2 uiPos;
		Vector2 touchPos;
		for (int i = 0; i < mSprList.Count; i++) {
			Rect rect = mSprList [i].GetComponent<RectTransform> ().rect;
			float height = rect.height;
			RectTransformUtility.ScreenPointToLocalPointInRectangle ((mCanvas.transform as RectTransform), 
			                                                         mSprList [i].position, mCanvas.GetComponent<Camera> (), out uiPos);
			RectTransformUtility.ScreenPointToLocalPointInRectangle ((mCanvas.transform as RectTransform), eventData.position, eventData.pressEventCamera, out touchPos);
			Vector2 offset = uiPos - touchPos;
			// Example: an element 100 units tall counts as touched when the touch lies within 100
			// canvas units of its mapped position.
			if (offset.magnitude < height / 2f + 50f) {
				mTouchOutsideUI = false;
				return;
			}
		}
	}

	public void SetSpeedUpAnim(Vector3 MousePos)
	{	
		mSpeedUpBtn.GetComponent<RectTransform>().position = MousePos;
		DOTween.Kill (mSpeedUpCircle.GetComponent<ColorTune> (), false);
		DOTween.Kill (mSpeedUpIcon.GetComponent<ColorTune> (), false);
		mSpeedUpBtn.GetComponent<CanvasGroup> ().alpha = 1f;
		ColorTune circleColorTune = mSpeedUpCircle.GetComponent<ColorTune>();
		ColorTune iconColorTune = mSpeedUpIcon.GetComponent<ColorTune>();
		mSpeedUpBtn.GetComponent<CanvasGroup> ().DOFade (0f, 0.4f).SetEase (Ease.InOutCubic);
		DOTween.To (() => circleColorTune.Brightness, (v) =>
		circleColorTune.Brightness = v, 2f, 0.3f).SetEase (Ease.Linear);
		DOTween.To (() => iconColorTune.Brightness, (v) =>
		iconColorTune.Brightness = v, 2f, 0.1f).SetEase (Ease.Linear);
		// After the 0.3-second scale-up, the callback restores the scale and brightness and
		// re-enables speed-ups.
		mSpeedUpCircle.DOScale (new Vector3(2f, 2f, 2f), 0.3f).OnComplete(  () => {
			mSpeedUpCircle.DOScale(Vector3.one, 0f);
			mSpeedUpCircle.GetComponent<ColorTune>().Brightness = 1f;
			mSpeedUpIcon.GetComponent<ColorTune>().Brightness = 1f;
			leftOrRight = true;
		});
	}
	
	private void OnSettingValueChanged(PlayerPrefKey key)
	{
		if (key == PlayerPrefKey.TouchSensitive || key == PlayerPrefKey.Resolution)
		{
			float level = 1f;
			// Lower resolution levels shrink the threshold: Div1_25 scales it by 0.8, Div1_5 by
			// two thirds.
			if (PlayerPrefData.Resolution == ResolutionLevel.Div1_25) {
				level = 0.8f;
			} else if (PlayerPrefData.Resolution == ResolutionLevel.Div1_5) {
				level = 0.6666667f;
			}
			mTouchMoveThreshold.x = 0.4f * Screen.dpi * level * 0.2f;
			mTouchMoveThreshold.y = 0.4f * Screen.dpi * level * 0.2f;
		}
		else if (key == PlayerPrefKey.ControlMode)
		{
			// The list stays empty until MouSoDown refills it one frame later, so touches in that
			// frame are never marked as on UI.
			mSprList.Clear ();
			StartCoroutine (MouSoDown());
		}
		else if (key == PlayerPrefKey.SpeedUpMode)
		{
			teve = PlayerPrefData.SpeedUpMode == 1;
		}
	}

	IEnumerator MouSoDown()
	{
		yield return null;
		VisitSelfTree(transform);
	}
		
	private void VisitSelfTree(Transform trans)
	{
		// An inactive object is skipped together with its whole subtree.
		if (!trans.gameObject.activeSelf)
		{
			return;
		}
		if (trans.name == "Background")
		{
			mSprList.Add(trans);
		}
		// A Button named Background is added twice, once by each check.
		if (trans.GetComponent<Button>() != null)
		{
			mSprList.Add(trans);
		}
		if (trans.childCount > 0)
		{
			foreach (Transform child in trans)
			{
				VisitSelfTree(child);
			}
		}
	}
}
