/*
 * Drives the battle HUD crosshair. Each frame it sizes, rolls and places the front sight from the
 * camera and the player aircraft's aim range, and draws a pulsing, spinning lock frame and name
 * over the current target. In strafe mode it also clones mark and lock icons for each tracked
 * multi-target. Start finds the child widgets, starts the shared lockPulse tween and subscribes to
 * skill changes, and OnSkillChanged then picks which sight parts show and fills the reload gauge.
 * LateUpdate calls UpdateCross and then UpdateTargets, and both size lock icons through
 * SetLockIcon, which reads lockPulse.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using Protocols;

public class CrosshairControl : MonoBehaviour
{
	/// <summary>
	/// Values are cast straight from a skill config's SightBead field, so their numbers must match
	/// that field's values.
	/// </summary>
	enum SightType
	{
		None = 0,
		Strafe = 1,
		Secondary = 2,
		Gun = 3,
	}

	/// <summary>
	/// In this sub mode the target name is cleared every frame, and the gun gauge shows fixed text
	/// instead of a bullet count.
	/// </summary>
	const GameSubMode SubModeWithoutTargetInfo = (GameSubMode)11;

	private SightType leftSight;
	private SightType rightSight;
	Transform frontSight;
	Vector2 frontSightSize;
	Transform strafeSight;
	Transform gunReload;
	Transform gunSight;
	Text gunReloadText;
	Transform secondarySight;
	Transform lockMark;
	Transform markIcon;
	Transform diffuseIcon;
	/// <summary>
	/// Tweened from 0 to 1 and back forever from Start, and SetLockIcon uses it to grow lock icons
	/// by up to 10 pixels.
	/// </summary>
	float lockPulse;
	Text targetName;
	private CanvasScaler canvasScaler;
	private CameraControl cameraControl;
	private Canvas canvas;
	private Camera uiCamera;

	void Start()
	{
		lockMark = transform.Find("LockMark");
		markIcon = transform.Find(StringManager.GetString(58838));
		diffuseIcon = transform.Find(StringManager.GetString(58884));
		frontSight = transform.Find("FrontSight");
		// Design size of the front sight, kept because UpdateCross rescales from it every frame
		// rather than from the current size.
		frontSightSize = frontSight.GetComponent<RectTransform>().sizeDelta;
		strafeSight = frontSight.Find(StringManager.GetString(58982));
		targetName = frontSight.Find("TargetName").GetComponent<Text>();
		// Moved up to the front sight's parent so the name is not rolled or resized along with the
		// front sight.
		targetName.transform.parent = frontSight.parent;
		gunReload = frontSight.Find(StringManager.GetString(59012));
		gunSight = frontSight.Find(StringManager.GetString(59044));
		gunReloadText = gunReload.Find("Text").GetComponent<Text>();
		secondarySight = frontSight.Find(StringManager.GetString(59076));
		canvasScaler = GetComponentInParent<CanvasScaler>();
		canvas = Utility.FindInParents<Canvas>(gameObject);
		uiCamera = GameObject.Find(StringManager.GetString(55478)).transform.GetComponent<Camera>();
		cameraControl = Camera.main.GetComponent<CameraControl>();

		var a = SingletonTemplate<MySceneManager>.Instance.currentMapConfig.ID;
		// The lock mark tint depends on the map ID: yellow for these two endings, light red
		// otherwise.
		if (a.EndsWith("03") || a.EndsWith(StringManager.GetString(59112)))
		{
			lockMark.GetComponent<Image>().color = new Color(1f, 1f, 0f);
		}
		else
		{
			lockMark.GetComponent<Image>().color = new Color(1f, 0.5019608f, 0.5019608f);
		}

		// Drives lockPulse from its starting 0 up to 1 over half a second and back, looping
		// forever; the getter and setter let DOTween animate a plain field.
		DOTween.To(new DOGetter<float>(GetLockPulse), new DOSetter<float>(SetLockPulse), 1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
		// Turns the lock mark a further 45 degrees every half second at a steady rate, and
		// SetUpdate(true) keeps it spinning regardless of Time.timeScale.
		lockMark.DORotate(new Vector3(0, 0, -45), 0.5f, RotateMode.Fast).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear).SetUpdate(true);

		Aircraft.Self.onSkillChanged.AddListener(OnSkillChanged);
		PlayerPrefData.onChanged.AddListener(OnPlayerPrefChanged);
		ScanAircrafts();

		// Strafe mode gets a fixed layout here, and OnSkillChanged returns at once in this mode,
		// so these settings stay as set.
		if (GameInfo.StrafeMode)
		{
			strafeSight.gameObject.SetActive(true);
			gunSight.gameObject.SetActive(true);
			gunReload.gameObject.SetActive(false);
			gunReloadText.gameObject.SetActive(false);
			gunReload.Find(StringManager.GetString(59126)).GetComponent<Image>().fillAmount = 0.15f;
		}
		else
		{
			strafeSight.gameObject.SetActive(false);
			gunSight.gameObject.SetActive(false);
			gunReload.gameObject.SetActive(false);
		}
	}

	void OnPlayerPrefChanged(PlayerPrefKey a)
	{
	}

	void ScanAircrafts()
	{
		for (int i = 0; i < Singleton<BattleRoom>.Instance.m_aircrafts.Count; i++)
		{
		}
	}

	/// <summary>
	/// Rebuilds the sight layout from both skill slots whenever a skill changes; of the arguments
	/// only b is read, to decide whether the gun gauge needs refreshing.
	/// </summary>
	void OnSkillChanged(string a, SkillSlot b, SkillAction d)
	{
		if (GameInfo.StrafeMode)
		{
			return;
		}

		leftSight = SightType.None;
		rightSight = SightType.None;
		int bullets = 0;

		// An empty slot (Count 0) leaves its side at None, and bullets add up over every slot that
		// holds skill 3006.
		SkillSlot left = Aircraft.Self.LeftSkillSlot;
		if (left.Count > 0)
		{
			SkillConfig leftConfig = ConfigManager.GetSkillConfig(left.Id);
			leftSight = (SightType)(int)leftConfig.SightBead;
			if (left.Id == "3006")
			{
				bullets += left.Count;
			}
		}

		SkillSlot right = Aircraft.Self.RightSkillSlot;
		if (right.Count > 0)
		{
			SkillConfig rightConfig = ConfigManager.GetSkillConfig(right.Id);
			rightSight = (SightType)(int)rightConfig.SightBead;
			if (right.Id == "3006")
			{
				bullets += right.Count;
			}
		}

		// Hides the gun, strafe and secondary parts first; the checks below turn back on
		// whatever an equipped side needs.
		strafeSight.gameObject.SetActive(false);
		gunReload.gameObject.SetActive(false);
		gunSight.gameObject.SetActive(false);
		secondarySight.gameObject.SetActive(false);
		if (leftSight == SightType.Strafe || rightSight == SightType.Strafe)
		{
			strafeSight.gameObject.SetActive(true);
		}
		if (leftSight == SightType.Secondary || rightSight == SightType.Secondary)
		{
			secondarySight.gameObject.SetActive(true);
		}
		if (leftSight == SightType.Gun || rightSight == SightType.Gun)
		{
			gunReload.gameObject.SetActive(true);
			gunSight.gameObject.SetActive(true);
		}

		// The gauge is refreshed only when the changed slot holds skill 3006.
		if (b.Id != "3006")
		{
			return;
		}

		Image fill = gunReload.Find(StringManager.GetString(59126)).GetComponent<Image>();
		if (GameInfo.subMode == SubModeWithoutTargetInfo)
		{
			fill.fillAmount = 0.15f;
			fill.color = new Color(1f, 1f, 1f, 0.8f);
			gunReloadText.text = Utility.ColorText(Palette.White, "HLC");
			return;
		}

		string countText = bullets != 0 ? bullets.ToString() : string.Empty;
		// The 1.5f factor makes this float division. With, say, 20 bullets per clip, 15 bullets
		// give 0.15 * 15 / 30 = 0.075, and 30 bullets give 0.15.
		fill.fillAmount = 0.15f * (bullets / (GlobalVar.Const.GunBulletsPerClip * 1.5f));
		// Six or more bullets show in white. Five or fewer switch gauge and text to the battle
		// red, including zero, where the label is empty.
		if (bullets > 5)
		{
			fill.color = new Color(1f, 1f, 1f, 0.8f);
			gunReloadText.text = Utility.ColorText(Palette.White, countText);
		}
		else
		{
			fill.color = Utility.UIColor(Palette.lightRad_Battle);
			gunReloadText.text = Utility.ColorText(Palette.lightRad_Battle, countText);
		}
	}

	/// <summary>
	/// LateUpdate runs after every Update call of the frame, so it sees what those calls moved.
	/// </summary>
	void LateUpdate()
	{
		UpdateCross();
		UpdateTargets();
	}

	void UpdateCross()
	{
		frontSight.localPosition = cameraControl.FrontSightBias;
		frontSight.rotation = Quaternion.Euler(!CameraControl.Instance.Backward ? new Vector3(0f, 0f, cameraControl.FrontSightRollingAngle) : Vector3.zero);

		float aimScale = Aircraft.Self.AimRange / Camera.main.fieldOfView;
		// Sets the sight's height to aimScale times the reference height, with the width kept in
		// proportion. For example, AimRange 10 and a field of view of 60 on a 1080 reference give
		// a height of 180.
		frontSight.GetComponent<RectTransform>().sizeDelta = frontSightSize * (aimScale / (frontSightSize.y / canvasScaler.referenceResolution.y));

		var target = Aircraft.Self.Target;
		// With no target, the name and lock mark are cleared only once, while the mark is still
		// active.
		if (!target)
		{
			if (lockMark.gameObject.activeSelf)
			{
				targetName.text = string.Empty;
				lockMark.gameObject.SetActive(false);
			}
			return;
		}

		SetLockIcon(target, lockMark);

		// Aircraft targets show no name. Other targets get their name half a lock-mark height
		// above their bounds centre, purple for Keeper and light red otherwise.
		if (target is Aircraft)
		{
			targetName.text = string.Empty;
		}
		else
		{
			targetName.text = target.Name;
			targetName.transform.position = Utility.WordToUIWordPoint(target.Bounds.center);
			targetName.transform.localPosition += new Vector3(0f, lockMark.GetComponent<RectTransform>().sizeDelta.y / 2f, 0f);
			if (target is Keeper)
			{
				targetName.color = new Color(0.92156863f, 0.5294118f, 1f, 1f);
			}
			else
			{
				targetName.color = new Color(1f, 0.5058824f, 0.5058824f, 1f);
			}
		}

		if (GameInfo.subMode == SubModeWithoutTargetInfo)
		{
			targetName.text = string.Empty;
		}
	}

	void UpdateTargets()
	{
		// Multi-target marks are drawn only in strafe mode.
		if (!GameInfo.StrafeMode)
		{
			return;
		}

		foreach (var pair in Aircraft.Self.MultiTargets)
		{
			TargetData td = pair.Value;
			if (pair.Key == null || !pair.Key.enabled)
			{
				continue;
			}

			// A target still in the default state gets one flashing mark icon, created the first
			// time and moved onto its bounds centre every frame.
			if (td.state == default(NPCTargetState))
			{
				if (td.markIcon == null)
				{
					td.markIcon = Instantiate(markIcon.gameObject);
					td.markIcon.SetActive(true);
					td.markIcon.transform.SetParent(markIcon.parent, false);
					td.markIcon.GetComponent<Image>().color = Color.yellow;
					td.markIcon.GetComponent<Image>().DOColor(Utility.UIColor(Palette.DarkRad_Battle), 0.25f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
				}
				Vector2 markPoint = Utility.WordToUIWordPoint(pair.Key.Bounds.center);
				td.markIcon.transform.position = markPoint;
				continue;
			}

			// Only Locked and Fired targets go on to get a lock icon.
			if (td.state != NPCTargetState.Locked && td.state != NPCTargetState.Fired)
			{
				continue;
			}

			if (td.lockIcon == null)
			{
				// The clone copies lockMark's current spin angle, so its rotation is reset before
				// it gets its own rotation loop.
				td.lockIcon = Instantiate(lockMark.gameObject);
				td.lockIcon.transform.SetParent(lockMark.parent, false);
				td.lockIcon.transform.rotation = Quaternion.identity;
				td.lockIcon.transform.DOLocalRotate(new Vector3(0f, 0f, -45f), 0.5f, RotateMode.Fast).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
				if (td.AimDiffuseIcon == null)
				{
					// A one-shot burst that grows to 1.3 and fades out in 0.2 seconds, then
					// destroys itself. Unity's null check then reports it as null, so the position
					// update below stops.
					td.AimDiffuseIcon = Instantiate(diffuseIcon.gameObject);
					td.AimDiffuseIcon.transform.SetParent(diffuseIcon.parent, false);
					td.AimDiffuseIcon.GetComponent<Image>().color = Color.yellow;
					td.AimDiffuseIcon.SetActive(true);
					td.AimDiffuseIcon.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.2f);
					td.AimDiffuseIcon.GetComponent<CanvasGroup>().DOFade(0f, 0.2f).OnComplete(() => Destroy(td.AimDiffuseIcon));
				}
			}

			if (td.AimDiffuseIcon != null)
			{
				td.AimDiffuseIcon.transform.position = Utility.WordToUIWordPoint(pair.Key.Bounds.center);
			}

			if (td.lockIcon != null)
			{
				td.lockIcon.SetActive(true);
				SetLockIcon(td.target, td.lockIcon.transform);
			}
		}
	}

	void SetLockIcon(Entity target, Transform icon)
	{
		if (target == null)
		{
			return;
		}

		icon.gameObject.SetActive(true);
		icon.position = Utility.WordToUIWordPoint(target.Bounds.center);

		Vector3 edgePos = Camera.main.WorldToScreenPoint(target.Bounds.center + Camera.main.transform.right * target.Bounds.size.x / 2f);
		Vector3 centerPos = Camera.main.WorldToScreenPoint(target.Bounds.center);
		// Twice the screen distance from the centre to the right edge of the bounds gives the
		// on-screen width. It is clamped to 40..150 and then grown by up to 10 with lockPulse, so
		// a 30 pixel width clamps to 40 and becomes 45 at pulse 0.5.
		float size = (edgePos.x - centerPos.x) * 2f;
		size = Mathf.Clamp(size, 40f, 150f);
		size = Mathf.Lerp(size, size + 10f, lockPulse);
		icon.GetComponent<RectTransform>().sizeDelta = new Vector2(size, size);
	}

	private void UpdateStrafeSight()
	{
		SkillSlot left = Aircraft.Self.LeftSkillSlot;
		if (!left.On && !Aircraft.Self.RightSkillSlot.On)
		{
			strafeSight.gameObject.SetActive(false);
			return;
		}
		if (Aircraft.Self.LeftSkillSlot.AttackRange > 0f || Aircraft.Self.RightSkillSlot.AttackRange > 0f)
		{
			strafeSight.gameObject.SetActive(true);
		}
		else
		{
			strafeSight.gameObject.SetActive(false);
		}
	}

	private float GetLockPulse()
	{
		return lockPulse;
	}

	private void SetLockPulse(float a)
	{
		lockPulse = a;
	}
}
