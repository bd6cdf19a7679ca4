/*
 * Drives the in-battle heads-up display for the local player's aircraft, reading from
 * Aircraft.Self and the BattleRoom singleton. Create looks up child transforms by path, loads the
 * tracking-tip prefabs and fonts, and sets which elements each game mode shows. Show subscribes to
 * the player's state, rank, buffer and tracking events, and Hide removes the same listeners. Each
 * UpdateChild call refreshes the speed and score texts, the four-slot leaderboard, the HP and
 * energy bars, the tracking tips, the distance and the dashboard pose. Missile tracking is held in
 * four parallel lists indexed alike, which OnTracked grows and shrinks together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngineExt;
using Protocols;

public class BattleUI:UIControllerBase
{
	/// <summary>
	/// Root of the HUD group. ShowHud fades its CanvasGroup and switches its raycast blocking, and
	/// new tracking tips are parented under it.
	/// </summary>
	Transform m_hudRoot;
	Transform m_infoRoot;

	Text m_distanceText;
	Text m_distanceTotalText;
	Text m_killsText;
	Text m_deathsText;
	Text m_firstNameText;
	Text m_secondNameText;
	Text m_thirdNameText;
	Text m_fourthNameText;
	Text m_speedText;
	Text m_rankText;
	Text m_stageText;

	/// <summary>
	/// Size of the most recently created tracking tip; each new tip overwrites it.
	/// </summary>
	Vector2 m_trackTipSize;

	GameObject m_trackTipPrefab1;
	GameObject m_trackTipPrefab2;
	GameObject m_trackTipPrefab3;

	/// <summary>
	/// The HP fill is tweened quickly toward the HP fraction, and m_hpTrailBar follows more slowly
	/// on damage, so the gap between them shows the recent loss.
	/// </summary>
	private Transform m_hpBar;
	Transform m_hpTrailBar;
	Text m_hpText;
	/// <summary>
	/// Points at whichever of the normal or boost energy bars is visible. UpdateBars swaps it by
	/// speed-up level, and the fill tweens and warning flash act through it.
	/// </summary>
	Transform m_energyBar;
	Transform m_energyBarNormal;
	Transform m_energyBarBoost;
	Text m_energyText;
	Button m_pauseButton;

	Button m_weaponButton;
	Transform m_weaponPanel;
	Camera uiCamera;

	Transform m_dashboard;
	Transform m_enemyIcons;

	int m_lapCount;

	/// <summary>
	/// Effects currently tracking the player. Index i here matches m_trackTips, m_tipStartY and
	/// m_tipImages, so every add or remove must touch all four lists at the same index.
	/// </summary>
	List<FXBase> m_trackingFx = new List<FXBase>();
	BattleState m_state;
	List<GameObject> m_trackTipPrefabs = new List<GameObject>();
	List<float> m_tipStartY = new List<float>();
	List<Image> m_tipImages = new List<Image>();

	/// <summary>
	/// Last HP and energy seen by UpdateBars; a difference triggers the bar updates. Energy starts
	/// at -1 so the first frame counts as a change.
	/// </summary>
	private float m_lastHp = 0f;
	private float m_lastEnergy = -1;

	/// <summary>
	/// Brightness-flash tween on the energy bar; it is killed before a new flash starts.
	/// </summary>
	Tween m_tracking;
	/// <summary>
	/// Seconds. The HP bar tween takes half of m_barTweenTime and the trail the whole of it, or a
	/// quarter when healing; m_warningDuration is one pass of the flash and the length of the
	/// energy fill tween.
	/// </summary>
	private float m_barTweenTime = 0.1f;
	private float m_warningDuration = 0.3f;

	List<Aircraft> m_aircrafts;
	List<GameObject> m_trackTips = new List<GameObject>();

	CameraControl m_cameraControl;
	Vector3 m_dashboardOrigin;

	/// <summary>
	/// Up to four aircraft shown in the rank slots. They are built once from m_aircrafts, then
	/// compared each frame by IdentID, and m_rankChanged marks any difference so slot texts and
	/// icons are rewritten.
	/// </summary>
	List<Aircraft> m_rankList = new List<Aircraft>();
	List<Transform> m_rankNameTransforms = new List<Transform>();

	bool m_rankChanged = false;
	/// <summary>
	/// Self rank stored by the previous RefreshRankList call.
	/// </summary>
	long m_selfRank;

	Font m_selfFont;
	Font m_otherFont;

	/// <summary>
	/// Gate for PlayEnergyWarning: cleared while a flash plays, set again by the flash's
	/// OnComplete, by Show and when energy drops from full.
	/// </summary>
	bool m_canWarn;

	Transform m_rocketWarning;
	Tween m_masterWarningTween;

	/// <summary>
	/// Four debug rows found under Attr/Line0 to Attr/Line3.
	/// </summary>
	Transform[] m_debugLines = new Transform[4];

	#region CreateBattleUI
	/// <summary>
	/// Every path looked up here must exist in the UI prefab, since the returned transforms are
	/// used at once without null checks.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Create()
	{
		base.Create();
		if (GameInfo.subMode == GameSubMode.GuidanceMode)
		{
			base.gameObject.AddComponent<BattleUiGuidance>();
		}

		m_hudRoot = base.transform.Find("HUD");
		m_infoRoot = base.transform.Find("Info");
		m_dashboard = base.transform.Find("Dashboard");
		m_rocketWarning = m_dashboard.Find("Rocket");
		// The dashboard origin is kept so UpdateChild can add the camera bias to a fixed base each
		// frame instead of accumulating offsets.
		m_dashboardOrigin = m_dashboard.localPosition;

		m_distanceText = base.transform.Find("Operate/LayerMode").GetComponent<Text>();
		m_distanceTotalText = m_distanceText.transform.Find("Text").GetComponent<Text>();
		m_killsText = base.transform.Find("Data/Scores").GetComponent<Text>();
		m_deathsText = base.transform.Find("Player/Deaths").GetComponent<Text>();
		m_enemyIcons = base.transform.Find("EnemyIcons");

		// The order of adds matters: an index in m_rankNameTransforms equals the rank slot index,
		// and UpdateRankList uses each entry's parent as that slot's icon.
		m_firstNameText = base.transform.Find("Player").GetComponent<Text>();
		m_rankNameTransforms.Add(m_firstNameText.transform);
		m_secondNameText = base.transform.Find("Player/Playername1").GetComponent<Text>();
		m_rankNameTransforms.Add(m_secondNameText.transform);
		m_thirdNameText = base.transform.Find("Player/Playername2").GetComponent<Text>();
		m_rankNameTransforms.Add(m_thirdNameText.transform);
		m_fourthNameText = base.transform.Find("Player/Playername").GetComponent<Text>();
		m_rankNameTransforms.Add(m_fourthNameText.transform);

		m_speedText = base.transform.Find("Data/Kills").GetComponent<Text>();
		m_rankText = base.transform.Find("Data/Name").GetComponent<Text>();
		m_stageText = base.transform.Find("Player/Stage/Stage").GetComponent<Text>();

		m_trackTipPrefab1 = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "chizi_track" + ".prefab") as GameObject;
		m_trackTipPrefab2 = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "chizi_miaozhun" + ".prefab") as GameObject;
		m_trackTipPrefab3 = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "chizi_danwei" + ".prefab") as GameObject;
		m_trackTipPrefabs.Add(m_trackTipPrefab1);
		m_trackTipPrefabs.Add(m_trackTipPrefab2);
		m_trackTipPrefabs.Add(m_trackTipPrefab3);

		m_hpBar = base.transform.Find("Consume/HP/Bar");
		m_hpTrailBar = base.transform.Find("Consume/SpeedUp/Speed");
		m_hpText = base.transform.Find("Consume/Boost/Hp/Text").GetComponent<Text>();
		m_energyBarNormal = base.transform.Find("Consume/SpeedUp/Speed/Bar");
		m_energyBarBoost = base.transform.Find("Consume/Boost/Energy");
		// The normal energy bar is the starting bar; UpdateBars switches to the boost bar at
		// speed-up level 2 or more.
		m_energyBar = m_energyBarNormal;
		m_energyText = base.transform.Find("Consume/Boost/Text").GetComponent<Text>();

		m_pauseButton = base.transform.Find("Pause").GetComponent<Button>();
		m_weaponButton = base.transform.Find("Weapon").GetComponent<Button>();
		m_weaponPanel = base.transform.Find("Weapon2");

		uiCamera = UnityEngine.GameObject.Find("UICamera").transform.GetComponent<Camera>();
		m_cameraControl = Camera.main.GetComponent<CameraControl>();

		m_selfFont = UnityEngineExt.AssetManager.Load<Font>("Arial");
		m_otherFont = UnityEngineExt.AssetManager.Load<Font>("ArialBold");

		// UpdateRankList re-reads this list from BattleRoom each frame.
		m_aircrafts = Singleton<BattleRoom>.Instance.m_aircrafts;

		// Strafe mode puts a fixed label in the rank text and an enemy count in the stage text;
		// other modes show the 1-based rank (Rank 0 shows "1") and the player count.
		if (GameInfo.StrafeMode)
		{
			m_rankText.text = "击坠";
			m_stageText.text = string.Format(StringManager.GetString("BattleUI_EnemyCount"), 0);
		}
		else
		{
			m_rankText.text = (Aircraft.Self.Rank + 1).ToString();
			m_stageText.text = string.Format(StringManager.GetString("BattleUI_PlayerCount"), m_aircrafts.Count);
		}

		m_pauseButton.onClick.AddListener(OnPauseClicked);
		m_weaponButton.onClick.AddListener(OnWeaponClicked);

		// ShengCun adds a Radar and shows kills and deaths without distance; other modes show
		// distance and hide kills and deaths, and two of them also hide the enemy icons.
		if (GameInfo.subMode == GameSubMode.ShengCun)
		{
			base.gameObject.AddComponent<Radar>();
			m_distanceText.gameObject.SetActive(false);
			m_distanceTotalText.gameObject.SetActive(false);
		}
		else
		{
			m_distanceText.gameObject.SetActive(true);
			m_distanceTotalText.gameObject.SetActive(true);
			m_killsText.gameObject.SetActive(false);
			m_deathsText.gameObject.SetActive(false);
			if (GameInfo.subMode == GameSubMode.IndividualMode || GameInfo.subMode == GameSubMode.JunliLveduo)
			{
				m_enemyIcons.gameObject.SetActive(false);
			}
		}

		InitDebugLines();
		ResetPlayerTexts();
		// The HUD starts fully transparent and fades in when OnStateChanged reports Fly.
		m_hudRoot.GetComponent<CanvasGroup>().alpha = 0f;
	}

	/// <summary>
	/// Opens the guidance-over panel, and does nothing outside guidance mode.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void ShowGuidanceOver()
	{
		if (GameInfo.subMode == GameSubMode.GuidanceMode) 
		{
			UIManager.ShowUI (UIInfo.GuidanceOverPanel,false);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void InitDebugLines(){
		for (int i = 0; i < m_debugLines.Length; i++) 
		{
			m_debugLines[i] = base.transform.Find("Attr/Line" + i); 
		}
	}

	/// <summary>
	/// Clears the kill, death and speed texts before the first per-frame update writes them.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void ResetPlayerTexts()
	{
		m_killsText.text = string.Empty;
		m_deathsText.text=string.Empty;

		for (int i = 0; i < Singleton<BattleRoom>.Instance.m_aircrafts.Count; i++) 
		{
			m_firstNameText.text = Singleton<BattleRoom>.Instance.m_aircrafts[i].Name;
		}

		m_speedText.text = string.Empty;
	}

	/// <summary>
	/// Opens the pause panel only while time is running, so a click while already paused does
	/// nothing.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void OnPauseClicked()
	{
		if (Time.timeScale != 0) 
		{
			UIManager.ShowUI(UIInfo.GamePause,false);
			GameMain.PlaySound(GlobalVar.AudioId.Inside,false);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnWeaponClicked()
	{
		m_weaponPanel.gameObject.SetActive(!m_weaponPanel.gameObject.activeSelf);
	}

	#endregion

	#region ShowUI

	/// <summary>
	/// Self must exist here. The listeners added here are removed in Hide, and m_canWarn is reset
	/// so the first energy warning can play.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Show()
	{
		base.Show();
		m_canWarn = true;
		Aircraft.Self.onBuferStateChanged.AddListener(OnBufferStateChanged);
		Aircraft.Self.onStateChanged.AddListener(OnStateChanged);
		Aircraft.Self.onRankChanged.AddListener(OnRankChanged);
		Aircraft.Self.onTracked.AddListener(OnTracked);
	}

	/// <summary>
	/// Per-frame refresh. Everything below reads Aircraft.Self, so nothing runs while it is null.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void UpdateChild()
	{
		if (Aircraft.Self == null)
		{
			return;
		}

		// Speed is scaled by 3.6 and truncated; a speed of 50.9 shows "183".
		m_speedText.text = string.Empty + (int)(Aircraft.Self.Speed * 3.6f);

		if (GameInfo.subMode == GameSubMode.ShengCun)
		{
			m_killsText.text = Aircraft.Self.Kills.ToString();
			m_deathsText.text = Aircraft.Self.Deaths.ToString();
		}
		else if (GameInfo.StrafeMode)
		{
			// The pop plays only when the kill count differs from the shown text, so once per new
			// kill and also on the first frame, when the text still holds the fixed label.
			if (m_rankText.text != SingletonTemplate<PVEGameModeManager>.Instance.KillCount.ToString())
			{
				PlayPopEffect(m_rankText.transform);
			}
			m_rankText.text = SingletonTemplate<PVEGameModeManager>.Instance.KillCount.ToString();
			m_stageText.text = string.Format(StringManager.GetString("BattleUI_EnemyCount"), SingletonTemplate<PVEGameModeManager>.Instance.TotalCount);
		}

		UpdateRankList();
		UpdateBars();
		UpdateTrackTips();

		if (m_distanceTotalText.gameObject.activeSelf)
		{
			// Integer division truncates to whole thousands; a MaxDistance of 12345 gives 12.
			int maxDistance = (int)MySceneManager.RacePath.MaxDistance / 1000;
			if (GameInfo.subMode == GameSubMode.JunliLveduo || GameInfo.subMode == GameSubMode.GuidanceMode)
			{
				m_distanceTotalText.text = string.Format(StringManager.GetString("BattleUI_TotalDistance"), "--");
			}
			else
			{
				m_distanceTotalText.text = string.Format(StringManager.GetString("BattleUI_TotalDistance"), maxDistance.ToString());
			}

			// Until the player's distance reaches the same thousand as the maximum, one decimal is
			// shown: 12345 becomes 123 after dividing by 100, then 12.3. Within that last thousand
			// it shows whole units, as 12. The two named modes always show one decimal.
			if ((int)Aircraft.Self.Distance / 1000 != maxDistance
				|| GameInfo.subMode == GameSubMode.JunliLveduo
				|| GameInfo.subMode == GameSubMode.GuidanceMode)
			{
				m_distanceText.text = string.Format("{0}", (int)Aircraft.Self.Distance / 100 / 10f);
			}
			else
			{
				m_distanceText.text = string.Format("{0}", (int)(Aircraft.Self.Distance / 1000f));
			}
		}

		if (m_lapCount != Aircraft.Self.LapCount)
		{
			m_lapCount = Aircraft.Self.LapCount;
		}

		UpdateDebugInfo();

		// The dashboard is offset from its stored origin by the camera's Dasdboard bias and rolled
		// by the camera's Z angle.
		float biasX = m_cameraControl.DasdboardBias.x;
		float biasY = m_cameraControl.DasdboardBias.y;
		m_dashboard.localPosition = new Vector3(m_dashboardOrigin.x + biasX, m_dashboardOrigin.y + biasY, m_dashboardOrigin.z);
		m_dashboard.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, m_cameraControl.DashboardAngleZ));
	}

	/// <summary>
	/// Refreshes enemy icons and the four rank slots. Icon sprites use the change flag left by the
	/// previous RefreshRankList call, while the slot texts at the end use the flag it sets this
	/// frame.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void UpdateRankList()
	{
		m_aircrafts = Singleton<BattleRoom>.Instance.m_aircrafts;

		int activeCount = m_aircrafts.Count;
		for (int i = 0; i < m_aircrafts.Count; i++)
		{
			// Aircraft whose State orders after Crippled in the enum are counted as out of play.
			if (m_aircrafts[i].State > BattleState.Crippled)
			{
				activeCount--;
			}
		}

		// With fewer than four active aircraft, the first activeCount icons show and the rest
		// hide; at four or more the icons are left as they are. m_enemyIcons needs at least four
		// children.
		if (activeCount < 4)
		{
			for (int i = 0; i < activeCount; i++)
			{
				m_enemyIcons.GetChild(i).gameObject.SetActive(true);
			}
			for (int i = activeCount; i < 4; i++)
			{
				m_enemyIcons.GetChild(i).gameObject.SetActive(false);
			}
		}

		if (m_rankList.Count != 0)
		{
			for (int i = 0; i < m_rankList.Count; i++)
			{
				Transform icon = m_rankNameTransforms[i].parent;
				Aircraft aircraft = m_rankList[i];
				// An aircraft that is neither self, enemy nor teammate keeps its previous icon
				// sprites.
				if (m_rankChanged)
				{
					if (aircraft.IdentID == Aircraft.Self.IdentID)
					{
						SetRankIcon(icon, "rank_self_bg", "rank_self_fill");
					}
					else if (aircraft.IsMyEnemy())
					{
						SetRankIcon(icon, "rank_enemy_bg", "rank_enemy_fill");
					}
					else if (aircraft.TeamID == Aircraft.Self.TeamID)
					{
						SetRankIcon(icon, "rank_team_bg", "rank_team_fill");
					}
				}

				// LeadPoint is used directly as the fill fraction; at zero the slot background is
				// hidden and the fill emptied.
				if (m_rankList[i].LeadPoint != 0f)
				{
					icon.GetComponent<Image>().enabled = true;
					icon.Find("Fill").GetComponent<Image>().fillAmount = m_rankList[i].LeadPoint;
				}
				else
				{
					icon.GetComponent<Image>().enabled = false;
					icon.Find("Fill").GetComponent<Image>().fillAmount = 0f;
				}
			}
			RefreshRankList();
		}

		// First fill: the first four aircraft in list order, or, when Self.Rank is above 3, the
		// first three followed by Self. With six aircraft and Self.Rank 5 the slots hold aircraft
		// 0, 1, 2 and Self; with fewer than four aircraft, all of them.
		if (m_rankList.Count == 0)
		{
			int count = m_aircrafts.Count >= 4 ? 4 : m_aircrafts.Count;
			if (Aircraft.Self.Rank <= 3)
			{
				for (int i = 0; i < count; i++)
				{
					m_rankList.Add(m_aircrafts[i]);
				}
			}
			else
			{
				for (int i = 0; i < count - 1; i++)
				{
					m_rankList.Add(m_aircrafts[i]);
				}
				m_rankList.Add(Aircraft.Self);
			}
		}

		// Slot texts, fonts and colours are only rewritten when this frame's refresh found a
		// change.
		if (m_rankChanged)
		{
			for (int i = 0; i < m_rankList.Count; i++)
			{
				SetRankSlot(m_rankList[i], i);
			}
		}
	}

	/// <summary>
	/// Clears the change flag, then replaces any slot whose IdentID differs from m_aircrafts at the
	/// same index. When Self.Rank is above 3 the last slot stays pinned to Self. m_aircrafts must
	/// hold at least as many entries as m_rankList.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void RefreshRankList()
	{
		m_rankChanged = false;
		int last = m_rankList.Count - 1;

		if (Aircraft.Self.Rank <= 3)
		{
			for (int i = 0; i < m_rankList.Count; i++)
			{
				if (m_rankList[i].IdentID != m_aircrafts[i].IdentID)
				{
					m_rankList[i] = m_aircrafts[i];
					m_rankChanged = true;
				}
			}
		}
		else
		{
			for (int i = 0; i < last; i++)
			{
				if (m_rankList[i].IdentID != m_aircrafts[i].IdentID)
				{
					m_rankList[i] = m_aircrafts[i];
					m_rankChanged = true;
				}
			}
			if (m_rankList[last].IdentID != Aircraft.Self.IdentID)
			{
				m_rankList[last] = Aircraft.Self;
				m_rankChanged = true;
			}
		}

		// The last slot's rank is compared with the self rank stored on the previous call; a
		// difference also marks a change, so slot 3's rank number is rewritten.
		if (m_selfRank != m_rankList[last].Rank)
		{
			m_rankChanged = true;
		}
		m_selfRank = Aircraft.Self.Rank;
	}

	/// <summary>
	/// Slot 0 also picks a background sprite by relation; slots 1 and 2 colour the name and its Num
	/// text; slot 3 also writes the 1-based rank, since that slot can hold Self at any rank. Each
	/// slot starts with the other font and switches to the self font for the player. Slots above 3
	/// are ignored.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void SetRankSlot(Aircraft aircraft, int slot)
	{
		if (slot == 0)
		{
			m_firstNameText.text = aircraft.Name;
			m_firstNameText.font = m_otherFont;
			SetNameColor(aircraft, m_firstNameText);
			Image bg = m_firstNameText.transform.Find("Bg").GetComponent<Image>();
			if (aircraft.IdentID == Aircraft.Self.IdentID)
			{
				m_firstNameText.font = m_selfFont;
				bg.overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleCommon("first_self"));
			}
			else if (aircraft.TeamID == Aircraft.Self.TeamID)
			{
				bg.overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleCommon("first_team"));
			}
			else
			{
				bg.overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleCommon("first_enemy"));
			}
		}
		else if (slot == 1)
		{
			m_secondNameText.text = aircraft.Name;
			m_secondNameText.font = m_otherFont;
			if (aircraft.IdentID == Aircraft.Self.IdentID)
			{
				m_secondNameText.font = m_selfFont;
			}
			Text num = m_secondNameText.transform.Find("Num").GetComponent<Text>();
			SetNameColor(aircraft, m_secondNameText);
			SetNameColor(aircraft, num);
		}
		else if (slot == 2)
		{
			m_thirdNameText.text = aircraft.Name;
			m_thirdNameText.font = m_otherFont;
			if (aircraft.IdentID == Aircraft.Self.IdentID)
			{
				m_thirdNameText.font = m_selfFont;
			}
			Text num = m_thirdNameText.transform.Find("Num").GetComponent<Text>();
			SetNameColor(aircraft, m_thirdNameText);
			SetNameColor(aircraft, num);
		}
		else if (slot == 3)
		{
			Text num = m_fourthNameText.transform.Find("Num").GetComponent<Text>();
			m_fourthNameText.text = aircraft.Name;
			m_fourthNameText.font = m_otherFont;
			if (aircraft.IdentID == Aircraft.Self.IdentID)
			{
				m_fourthNameText.font = m_selfFont;
			}
			num.text = (aircraft.Rank + 1).ToString();
			SetNameColor(aircraft, m_fourthNameText);
			SetNameColor(aircraft, num);
		}
	}

	/// <summary>
	/// White for the player and light blue for teammates; anything not on the player's team gets
	/// the red palette colour, unlike SetRankIcon, which checks IsMyEnemy.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void SetNameColor(Aircraft aircraft, Text text)
	{
		if (aircraft.IdentID == Aircraft.Self.IdentID)
		{
			text.color = Utility.UIColor(Palette.White);
		}
		else if (aircraft.TeamID == Aircraft.Self.TeamID)
		{
			text.color = Utility.UIColor(Palette.Lightblue_Battle);
		}
		else
		{
			text.color = Utility.UIColor(Palette.lightRad_Battle);
		}
	}

	/// <summary>
	/// Both sprites come from the BattleCommon atlas path: one for the icon's own Image, one for
	/// its Fill child.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void SetRankIcon(Transform icon, string bgSprite, string fillSprite)
	{
		icon.GetComponent<Image>().overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleCommon(bgSprite));
		icon.Find("Fill").GetComponent<Image>().overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleCommon(fillSprite));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void UpdateBars()
	{
		// Energy fraction, for example 30 of 120 gives 0.25.
		float energy = Aircraft.Self.Energy / Aircraft.Self.MaxEnergy;

		// Below speed-up level 2 the normal bar is used, otherwise the boost bar. On a switch the
		// newly shown bar copies the hidden bar's fill so the level does not jump.
		if (Aircraft.Self.GetSpeedUpLevel() < 2)
		{
			m_energyBar = m_energyBarNormal;
			if (!m_energyBarNormal.gameObject.activeSelf)
			{
				m_energyBarNormal.gameObject.SetActive(true);
				m_energyBarBoost.gameObject.SetActive(false);
				m_energyBar.GetComponent<Image>().fillAmount = m_energyBarBoost.GetComponent<Image>().fillAmount;
			}
		}
		else
		{
			m_energyBar = m_energyBarBoost;
			if (!m_energyBarBoost.gameObject.activeSelf)
			{
				m_energyBarNormal.gameObject.SetActive(false);
				m_energyBarBoost.gameObject.SetActive(true);
				m_energyBar.GetComponent<Image>().fillAmount = m_energyBarNormal.GetComponent<Image>().fillAmount;
			}
		}

		// Only on an energy change: a rise is tweened up over m_warningDuration, and in PVE a fall
		// is tweened as well. In PVP falls are handled by the drain below.
		if (m_lastEnergy != Aircraft.Self.Energy)
		{
			if (energy > m_energyBar.GetComponent<Image>().fillAmount || GameInfo.gameType == GameType.PVE)
			{
				DOTween.To(() => m_energyBar.GetComponent<Image>().fillAmount, x => m_energyBar.GetComponent<Image>().fillAmount = x, energy, m_warningDuration);
			}

			m_energyText.text = (int)Aircraft.Self.Energy + "/" + Aircraft.Self.MaxEnergy;

			// leftFull must be computed before m_lastEnergy is overwritten: it is true when the
			// previous value was the maximum and the current one is lower.
			bool leftFull = m_lastEnergy == Aircraft.Self.MaxEnergy && Aircraft.Self.Energy != Aircraft.Self.MaxEnergy;
			m_lastEnergy = Aircraft.Self.Energy;

			// On dropping from full, an existing flash and the rocket blink are killed, the gate
			// reopened and a two-pass flash played. Below the maximum a two-pass flash is
			// requested, which the gate may skip; at the maximum an endless flash with the rocket
			// blink starts.
			if (leftFull)
			{
				if (m_tracking != null)
				{
					m_tracking.Kill(false);
					m_masterWarningTween.Kill(false);
					m_canWarn = true;
					PlayEnergyWarning(m_warningDuration, 2);
				}
			}
			else if (m_lastEnergy < Aircraft.Self.MaxEnergy)
			{
				PlayEnergyWarning(m_warningDuration, 2);
			}
			else
			{
				PlayEnergyWarning(m_warningDuration, -1);
			}
		}

		// PVP drain. consumePerSecond is a fraction of the bar per second; a consumption of 20
		// with MaxEnergy 100 gives 0.2. A gap taking more than 0.3 s at that rate (above 0.06
		// here) snaps to the energy; a smaller gap slides down at 1.1 times the rate each frame,
		// clamped at the energy.
		if (energy < m_energyBar.GetComponent<Image>().fillAmount && GameInfo.gameType == GameType.PVP)
		{
			float consume = Aircraft.Self.GetSpeedUpLevel() < 2
				? GlobalVar.Const.BoostEnergyConsumPerSecond1
				: GlobalVar.Const.BoostEnergyConsumPerSecond2;
			float consumePerSecond = consume / (float)Aircraft.Self.MaxEnergy;

			Image bar = m_energyBar.GetComponent<Image>();
			if ((bar.fillAmount - energy) / consumePerSecond > 0.3f)
			{
				bar.fillAmount = energy;
			}
			else
			{
				bar.fillAmount -= consumePerSecond * 1.1f * Time.smoothDeltaTime;
				if (bar.fillAmount <= energy)
				{
					bar.fillAmount = energy;
				}
			}
		}

		// With m_barTweenTime at 0.1, the HP fill tweens in 0.05 s; the trail takes 0.1 s on
		// damage and 0.025 s when healed, so it only lags behind losses.
		if (m_lastHp != Aircraft.Self.HP)
		{
			bool healed = m_lastHp < Aircraft.Self.HP;
			m_lastHp = Aircraft.Self.HP;
			float hp = Aircraft.Self.HP / Aircraft.Self.MaxHP;
			m_hpText.text = (int)Aircraft.Self.HP + "/" + Aircraft.Self.MaxHP;
			DOTween.To(() => m_hpBar.GetComponent<Image>().fillAmount, x => m_hpBar.GetComponent<Image>().fillAmount = x, hp, m_barTweenTime / 2f);
			DOTween.To(() => m_hpTrailBar.GetComponent<Image>().fillAmount, x => m_hpTrailBar.GetComponent<Image>().fillAmount = x, hp, !healed ? m_barTweenTime : m_barTweenTime / 4f);
		}
	}

	/// <summary>
	/// Skipped while a flash is playing. Brightness goes from 1 to 1.5 and back for the given
	/// number of loops; OnComplete reopens the gate. With loops -1 the tween never completes, so
	/// the gate stays closed until UpdateBars reopens it on leaving full, or Show runs. Only the
	/// endless case blinks the rocket CanvasGroup alpha between 0 and 1; otherwise the rocket is
	/// hidden.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void PlayEnergyWarning(float duration, int loops)
	{
		if (!m_canWarn)
		{
			return;
		}
		m_canWarn = false;

		if (m_tracking != null)
		{
			m_tracking.Kill(false);
		}

		ColorTune colorTune = m_energyBar.GetComponent<ColorTune>();
		colorTune.Brightness = 1f;
		m_tracking = DOTween.To(() => colorTune.Brightness, x => colorTune.Brightness = x, 1.5f, duration)
			.SetLoops(loops, LoopType.Yoyo)
			.SetEase(Ease.Linear)
			.OnComplete(() => m_canWarn = true);

		if (loops == -1)
		{
			CanvasGroup rocket = m_rocketWarning.GetComponent<CanvasGroup>();
			rocket.alpha = 0f;
			m_masterWarningTween = DOTween.To(() => rocket.alpha, x => rocket.alpha = x, 1f, duration)
				.SetLoops(loops, LoopType.Yoyo)
				.SetEase(Ease.Linear);
		}
		else
		{
			m_rocketWarning.GetComponent<CanvasGroup>().alpha = 0f;
		}
	}

	/// <summary>
	/// The target drops to 0.7 scale and grows back to 1 over 0.3 s. A clone made after that scale
	/// is set sits behind it as first sibling, grows to 1.5 over 0.6 s, fades from 0.2 s to 0.7 s
	/// and is then destroyed. The target needs a CanvasGroup.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void PlayPopEffect(Transform target)
	{
		target.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		target.GetComponent<CanvasGroup>().alpha = 1f;

		Transform copy = UnityEngine.Object.Instantiate<Transform>(target);
		copy.SetParent(target.parent, false);
		copy.SetAsFirstSibling();

		target.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
		copy.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.6f);
		copy.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).SetDelay(0.2f).OnComplete(() => UnityEngine.Object.Destroy(copy.gameObject));
	}

	/// <summary>
	/// Shows the 1-based rank and counts every aircraft not in Knockout, a different cut-off from
	/// the Crippled test in UpdateRankList.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnRankChanged()
	{
		m_rankText.text = (Aircraft.Self.Rank + 1).ToString();

		int count = 0;
		for (int i = 0; i < m_aircrafts.Count; i++)
		{
			if (m_aircrafts[i].State != BattleState.Knockout)
			{
				count++;
			}
		}

		m_stageText.text = string.Format(StringManager.GetString("BattleUI_PlayerCount"), count);
		PlayPopEffect(m_rankText.transform);
	}

	/// <summary>
	/// Only the new state is used. Fly fades the HUD in, and a pending PVE invite pauses the game
	/// once, its flag cleared first; any other state fades the HUD out.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnStateChanged(
		Aircraft aircraft, 
		BattleState from, 
		BattleState to)
	{
		m_state = to;

		if (m_state == BattleState.Fly)
		{
			ShowHud(true);
			if (Singleton<PlayerManager>.Instance.InvitedInPVE && GameInfo.gameType == GameType.PVE)
			{
				Singleton<PlayerManager>.Instance.InvitedInPVE = false;
				GameMain.OnPauseGame();
			}
		}
		else
		{
			ShowHud(false);
		}

		// On death m_lastHp is set to 0, so the next HP reading differs and redraws the bars, and
		// a visible boost bar is swapped back to the normal bar with its fill.
		if (m_state == BattleState.Die)
		{
			m_lastHp = 0f;
			if (m_energyBar == m_energyBarBoost)
			{
				m_energyBarNormal.gameObject.SetActive(true);
				m_energyBarBoost.gameObject.SetActive(false);
				m_energyBar = m_energyBarNormal;
				m_energyBar.GetComponent<Image>().fillAmount = m_energyBarBoost.GetComponent<Image>().fillAmount;
			}
		}
	}

	/// <summary>
	/// The fade takes 0.5 s, but raycast blocking switches at once, so a hiding HUD ignores clicks
	/// while it fades. The info group is faded in either way.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void ShowHud(bool show)
	{
		if (show)
		{
			m_hudRoot.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
			m_hudRoot.GetComponent<CanvasGroup>().blocksRaycasts = true;
		}
		else
		{
			m_hudRoot.GetComponent<CanvasGroup>().DOFade(0f, 0.5f);
			m_hudRoot.GetComponent<CanvasGroup>().blocksRaycasts = false;
		}
		m_infoRoot.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
	}

	/// <summary>
	/// Each frame every tip is moved to the player's screen position mapped into UI-camera space
	/// and turned toward its effect. Null effects are skipped but keep their index, so the lists
	/// stay aligned.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void UpdateTrackTips()
	{
		for (int i = 0; i < m_trackingFx.Count; i++)
		{
			if (m_trackingFx[i] == null)
			{
				continue;
			}

			Vector2 selfPoint = uiCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(Aircraft.Self.transform.position));
			m_trackTips[i].transform.position = selfPoint;

			// Both the camera's up vector and the direction to the effect are projected onto the
			// screen plane. Vector3.Angle is unsigned from 0 to 180, so an effect on the camera's
			// right side gets a negative angle.
			Vector3 up = Vector3.ProjectOnPlane(Camera.main.transform.up, Camera.main.transform.forward);
			Vector3 toFx = m_trackingFx[i].transform.position - Aircraft.Self.transform.position;
			Vector3 direction = Vector3.ProjectOnPlane(toFx, Camera.main.transform.forward);

			float angle;
			if (Vector3.Dot(Camera.main.transform.right, toFx) > 0f)
			{
				angle = Vector3.Angle(up, direction) * -1f;
			}
			else
			{
				angle = Vector3.Angle(up, direction);
			}

			// The target roll is angle + 180, approached 10% per frame. eulerAngles.z lies in 0 to
			// 360, so when the gap exceeds 180 the current value is shifted by 360 to take the
			// short way. At z 350 and angle -170 the target is 10; the gap of 340 is too wide, so
			// z becomes -10 and turns 20 degrees instead of 340.
			Vector3 euler = m_trackTips[i].transform.eulerAngles;
			if (Mathf.Abs(euler.z - angle - 180f) <= 180f)
			{
				m_trackTips[i].transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Mathf.Lerp(euler.z, angle + 180f, 0.1f)));
			}
			else
			{
				m_trackTips[i].transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Mathf.Lerp(euler.z + 360f * (angle > 0f ? 1 : -1), angle + 180f, 0.1f)));
			}
		}
	}

	/// <summary>
	/// Intercepted or a non-positive time removes the effect's tip and its entries at one index in
	/// all four lists. A positive time adds a new tip or advances an existing one.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnTracked(
		Aircraft aircraft,
		TrackState state,
		float time,
		FXBase fx)
	{
		if (state == TrackState.Intercepted)
		{
			if (m_trackingFx.Contains(fx))
			{
				int index = m_trackingFx.IndexOf(fx);
				m_trackingFx.RemoveAt(index);
				m_tipStartY.RemoveAt(index);
				m_tipImages.RemoveAt(index);
				UnityEngine.Object.Destroy(m_trackTips[index]);
				m_trackTips.RemoveAt(index);
			}
			return;
		}

		// Progress is 0.05 beyond TrackTipMaxLongTime, otherwise 1 - (time - NearAttackTime) /
		// TrackTipMaxLongTime, then halved. If those limits were 10 and 1, a time of 6 gives 0.5,
		// halved to 0.25.
		if (time > 0f)
		{
			float progress;
			if (time > GlobalVar.TrackTipMaxLongTime)
			{
				progress = 0.05f;
			}
			else
			{
				progress = 1f - (time - GlobalVar.NearAttackTime) / GlobalVar.TrackTipMaxLongTime;
			}
			progress /= 2f;

			if (m_trackingFx.Contains(fx))
			{
				int index = m_trackingFx.IndexOf(fx);
				Transform left = m_trackTips[index].transform.Find("Left");
				Transform right = m_trackTips[index].transform.Find("Right");

				// While paused the ring fills and rotations are left unchanged. The fills rotate
				// from -90 and 270 toward 90 as progress / 0.5 goes from 0 to 1.
				if (Time.timeScale != 0f)
				{
					left.GetComponent<Image>().fillAmount = progress;
					right.GetComponent<Image>().fillAmount = progress;
					left.localRotation = Quaternion.Euler(0f, 0f, Mathf.Lerp(-90f, 90f, progress / 0.5f));
					right.localRotation = Quaternion.Euler(0f, 0f, Mathf.Lerp(270f, 90f, progress / 0.5f));
				}

				// The arrow moves from its stored start height toward -height / 2 as progress * 2
				// goes from 0 to 1.
				Image arrow = m_tipImages[index];
				float height = arrow.rectTransform.sizeDelta.y;
				arrow.transform.localPosition = new Vector3(
					arrow.transform.localPosition.x,
					Mathf.Lerp(m_tipStartY[index], -height / 2f, progress * 2f),
					arrow.transform.localPosition.z);

				Vector3 selfPoint = Utility.WordToUIWordPoint(Aircraft.Self.transform.position);
				for (int i = 0; i < m_trackTips.Count; i++)
				{
					m_trackTips[i].transform.position = selfPoint;
				}
			}
			else
			{
				// The first three effects use prefabs 0, 1 and 2; any later effect reuses the
				// third.
				m_trackingFx.Add(fx);
				int prefabIndex = m_trackingFx.Count - 1;
				if (prefabIndex > 2)
				{
					prefabIndex = 2;
				}

				GameObject tip = UnityEngine.Object.Instantiate<GameObject>(m_trackTipPrefabs[prefabIndex]);
				tip.transform.SetParent(m_hudRoot, false);
				tip.transform.position = Utility.WordToUIWordPoint(Aircraft.Self.transform.position);
				m_trackTipSize = tip.GetComponent<RectTransform>().sizeDelta;
				m_trackTips.Add(tip);

				Transform left = tip.transform.Find("Left");
				Transform right = tip.transform.Find("Right");
				left.GetComponent<Image>().fillAmount = progress;
				right.GetComponent<Image>().fillAmount = progress;
				left.GetComponent<Image>().color = new Color(1f, 0.29803923f, 0.41304347f, 0.72156864f);
				right.GetComponent<Image>().color = new Color(1f, 0.29803923f, 0.41304347f, 0.72156864f);
				left.localRotation = Quaternion.Euler(0f, 0f, Mathf.Lerp(-90f, 90f, progress / 0.5f));
				right.localRotation = Quaternion.Euler(0f, 0f, Mathf.Lerp(270f, 90f, progress / 0.5f));

				Image arrow = tip.transform.Find("Arrow").GetComponent<Image>();
				// The start height is recorded before the arrow is moved, so later updates
				// interpolate from its original position.
				m_tipStartY.Add(arrow.transform.localPosition.y);
				m_tipImages.Add(arrow);

				float height = arrow.rectTransform.sizeDelta.y;
				arrow.transform.localPosition = new Vector3(
					arrow.transform.localPosition.x,
					Mathf.Lerp(arrow.transform.localPosition.y, -height / 2f, progress * 2f),
					arrow.transform.localPosition.z);
			}
		}
		else if (m_trackingFx.Contains(fx))
		{
			int index = m_trackingFx.IndexOf(fx);
			m_trackingFx.RemoveAt(index);
			m_tipStartY.RemoveAt(index);
			m_tipImages.RemoveAt(index);
			UnityEngine.Object.Destroy(m_trackTips[index]);
			m_trackTips.RemoveAt(index);
		}
	}

	/// <summary>
	/// F12 toggles the Attr panel. While it is shown, up to four rows are filled from the unsorted
	/// aircraft list, and a skill Id is written only when its slot's Count is above zero.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void UpdateDebugInfo()
	{
		if (Input.GetKeyDown(KeyCode.F12))
		{
			GameObject attr = base.transform.Find("Attr").gameObject;
			attr.SetActive(!attr.activeSelf);
		}

		if (!base.transform.Find("Attr").gameObject.activeSelf)
		{
			return;
		}

		List<Aircraft> aircrafts = Singleton<BattleRoom>.Instance.m_aircraftsUnsorted;
		for (int i = 0; i < aircrafts.Count && i < m_debugLines.Length; i++)
		{
			Transform line = m_debugLines[i];
			line.GetComponent<Text>().text = aircrafts[i].Name;
			line.Find("Rank").GetComponent<Text>().text = "Rank:" + aircrafts[i].Rank;
			line.Find("HP").GetComponent<Text>().text = "HP:" + aircrafts[i].HP + "/" + aircrafts[i].MaxHP;
			line.Find("Energy").GetComponent<Text>().text = "Energy:" + (int)aircrafts[i].Energy + "/" + aircrafts[i].MaxEnergy;
			line.Find("Speed").GetComponent<Text>().text = "Speed:" + (int)aircrafts[i].Speed;
			line.Find("LeftSkill").GetComponent<Text>().text = aircrafts[i].LeftSkillSlot.Count > 0
				? "L:" + aircrafts[i].LeftSkillSlot.Id
				: "L:";
			line.Find("RightSkill").GetComponent<Text>().text = aircrafts[i].RightSkillSlot.Count > 0
				? "R:" + aircrafts[i].RightSkillSlot.Id
				: "R:";
		}
	}
	#endregion

	#region HideUI

	/// <summary>
	/// Removes the four listeners added in Show; nothing is removed when Self is null.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Hide()
	{
		base.Hide();
		if (Aircraft.Self == null)
		{
			return;
		}
		Aircraft.Self.onBuferStateChanged.RemoveListener(OnBufferStateChanged);
		Aircraft.Self.onStateChanged.RemoveListener(OnStateChanged);
		Aircraft.Self.onRankChanged.RemoveListener(OnRankChanged);
		Aircraft.Self.onTracked.RemoveListener(OnTracked);
	}

	/// <summary>
	/// Only the Imprisoned buffer matters: adding it hides the HUD and removing it shows it again.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnBufferStateChanged(
		BufferState state, 
		bool beAdd)
	{
		if (state != BufferState.Imprisoned)
		{
			return;
		}

		if (beAdd)
		{
			ShowHud(false);
		}
		else
		{
			ShowHud(true);
		}
	}
	#endregion
}
