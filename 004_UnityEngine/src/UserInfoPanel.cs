/*
 * Drives a player profile screen with tabs for the profile summary, statistics by game mode,
 * profile editing (name and avatar), friends and account. Create looks up every widget by its path
 * in the hierarchy and wires the handlers, so it must run before any other method. Callers then
 * pass a player and that player's score records to SetUserInfoPanel, which stores both and fills
 * every tab from them. The tab toggles switch which section is visible through ChangeMenu. The
 * edit tab keeps its own working copy of the name and the chosen avatar, and it enables the submit
 * button only when these differ from the stored player and pass the checks.
 */
using Google.Protobuf.Collections;
using Protocols;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class UserInfoPanel : UIControllerBase
{
	private Image m_Portrait;

	private Button m_PlayerCopyBtn;

	private Text m_TxtPlayerName;

	private Text m_TxtPlayerLV;

	private Text m_TxtPlayerRank;

	private Text m_TxtPlayerID;

	private Slider m_ExpSlider;

	private Text m_TexIncreaseRating;

	private Text m_TxtPlayerGameTime;

	private Text m_TxtAircraftNum;

	private Text m_TxtPlayerMedalNum;

	private Image m_ImgAircraft;

	private Text m_TxtAircraftName;

	private Text m_TxtPlayerExtra;

	private Transform m_Preview;

	private Transform m_Statistics;

	private Transform m_AccountManagement;

	private Transform m_Friends;

	private Transform m_Title;

	private Transform m_TitleDefault;

	private Transform m_TitleEdit;

	private Button m_ChangeAvatar;

	private Transform m_AvatarItem;

	private Transform m_AvatarSelection;

	private Transform m_NameInput;

	private Text m_PlayerNoticeText;

	private Toggle m_ToggleAccount;

	private AccountPanel m_AccountPanel;

	private Toggle m_ToggleProfile;

	private Toggle m_ToggleEditProfile;

	private Toggle m_ToggleStatistics;

	private Toggle m_ToggleFriends;

	private Transform m_CampaignGroup;

	private Toggle m_ToggleCampaign;

	private Text m_TxtCampaignTime;

	private Text m_TxtCampaignStars;

	private Text m_TxtCampaignScore;

	private Text m_TxtCampaignRank;

	private Transform m_DoubleGroup;

	private Toggle m_ToggleDouble;

	private Text m_TxtDoubleTime;

	private Text m_TxtDoubleBattles;

	private Text m_TxtDoubleScore;

	private Text m_TxtDoubleRank;

	private Button m_DoubleSeasonBtn;

	private Image m_ImgDoubleSeason;

	private Text m_TxtDoubleMonthScore;

	private Text m_TxtDoubleMonthRank;

	private Button m_DoubleMonthBtn;

	private Image m_ImgDoubleMonth;

	private Transform m_SingleGroup;

	private Toggle m_ToggleSingle;

	private Text m_TxtSingleTime;

	private Text m_TxtSingleBattles;

	private Text m_TxtSingleScore;

	private Text m_TxtSingleRank;

	private Button m_SingleSeasonBtn;

	private Image m_ImgSingleSeason;

	private Text m_TxtSingleMonthScore;

	private Text m_TxtSingleMonthRank;

	private Button m_SingleMonthBtn;

	private Image m_ImgSingleMonth;

	private Toggle m_ToggleOtherStatistics;

	private Toggle m_ToggleOtherProfile;

	/// <summary>
	/// The player currently shown, which may be someone other than the local player; set by
	/// SetUserInfoPanel and replaced by OnPlayerInfoChanged while the panel is shown.
	/// </summary>
	private PlayerInfo m_PlayerInfo;

	/// <summary>
	/// Score records for the shown player, one per mode and cycle pair; each Set*Group method and
	/// ShowBrokenLinePopup scans it, so it must be set before any of them runs.
	/// </summary>
	private RepeatedField<ScoreData> m_ScoreDataList;

	/// <summary>
	/// Filled in Create from the children Icon0, Icon1 and Icon2 of the aircraft name label.
	/// </summary>
	private List<Image> m_AircraftIcons = new List<Image>();

	/// <summary>
	/// Parallel to the avatar item children: entry k holds the config shown by child k, and the
	/// toggle handlers use it to map a child back to its avatar ID.
	/// </summary>
	private List<AvatarConfig> m_AvatarConfigs = new List<AvatarConfig>();

	private Dictionary<string, Transform> m_ToggleDic = new Dictionary<string, Transform>();

	/// <summary>
	/// IDs the server reports as owned; SetAvatarList rebuilds it each time, and the name and
	/// avatar checks use it to decide whether a choice can be submitted.
	/// </summary>
	private List<string> m_UnlockedAvatarIDList = new List<string>();

	/// <summary>
	/// The avatar picked in the edit tab; null until that tab is opened or an avatar toggle is
	/// turned on.
	/// </summary>
	private string m_SelectedAvatarID;

	/// <summary>
	/// The name as edited and processed by CheckPlayerName, compared against the stored name to see
	/// whether anything changed.
	/// </summary>
	private string m_PlayerName;

	/// <summary>
	/// Id of the player last passed to SetUserInfoPanel; it starts at 0, so the first call with any
	/// nonzero id counts as a change of player.
	/// </summary>
	private long m_LastPlayerID;

	/// <summary>
	/// World y position of the title captured in Create, which Show animates the title back to.
	/// </summary>
	private float _titleOffset;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Create()
	{
		// The aspect fitter on the layer root is switched on before base.Create runs.
		AspectRatioFitter component = base.transform.Find("UserInfoLayer").GetComponent<AspectRatioFitter>();
		component.enabled = true;
		base.Create();
		m_Preview = base.transform.Find("UserInfoLayer/UserInfoSelf");
		m_Portrait = m_Preview.Find("LeftGroup/HeadPortrait/Frame/Image").GetComponent<Image>();
		m_TxtPlayerName = m_Preview.Find("LeftGroup/NameText").GetComponent<Text>();
		m_TxtPlayerLV = m_Preview.Find("LeftGroup/LevelText").GetComponent<Text>();
		m_TxtPlayerRank = m_Preview.Find("LeftGroup/HighestScore").GetComponent<Text>();
		m_TxtPlayerID = m_Preview.Find("LeftGroup/IDGroup/IDText").GetComponent<Text>();
		m_PlayerCopyBtn = m_Preview.Find("LeftGroup/IconCopyBtn").GetComponent<Button>();
		m_ExpSlider = m_Preview.Find("LeftGroup/ExpGroup/Slider").GetComponent<Slider>();
		m_TexIncreaseRating = m_Preview.Find("LeftGroup/ExpGroup/ValText1").GetComponent<Text>();
		m_TxtPlayerGameTime = m_Preview.Find("RankingGroup/BasicInfo/MatchTimeText").GetComponent<Text>();
		m_TxtAircraftNum = m_Preview.Find("RankingGroup/BasicInfo/Match1Text").GetComponent<Text>();
		m_TxtPlayerMedalNum = m_Preview.Find("RankingGroup/BasicInfo/MedalGroup/MedalText/ValText1").GetComponent<Text>();
		m_ImgAircraft = m_Preview.Find("RankingGroup/BasicInfo/AircraftGroup/AircraftBg/Aircraft165").GetComponent<Image>();
		m_TxtAircraftName = m_Preview.Find("RankingGroup/BasicInfo/AircraftGroup/Name").GetComponent<Text>();
		m_TxtPlayerExtra = m_Preview.Find("RankingGroup/BasicInfo/ExtraGroup/ValText1").GetComponent<Text>();
		m_Statistics = base.transform.Find("UserInfoLayer/PlayerStatistics");
		m_ToggleAccount = base.transform.Find("UserInfoLayer/Toggle04").GetComponent<Toggle>();
		m_AccountPanel = base.transform.Find("UserInfoLayer/AccountPanel").GetComponent<AccountPanel>();
		m_ToggleStatistics = base.transform.Find("UserInfoLayer/Toggle05").GetComponent<Toggle>();
		m_ToggleFriends = base.transform.Find("UserInfoLayer/Toggle03").GetComponent<Toggle>();
		m_Friends = base.transform.Find("UserInfoLayer/FriendTeamInfo");
		m_Title = base.transform.Find("UserInfoLayer/Title");
		m_TitleDefault = m_Title.Find("TitleText");
		m_TitleEdit = m_Title.Find("AccountTitle");
		m_CampaignGroup = m_Statistics.Find("CampaignGroup");
		m_ToggleProfile = base.transform.Find("UserInfoLayer/Toggle01").GetComponent<Toggle>();
		m_ToggleEditProfile = base.transform.Find("UserInfoLayer/Toggle02").GetComponent<Toggle>();
		m_ToggleCampaign = m_Statistics.Find("StatisticsCycle/ToggleGroup01").GetComponent<Toggle>();
		m_TxtCampaignTime = m_CampaignGroup.Find("TimeGroup/ValText1").GetComponent<Text>();
		m_TxtCampaignStars = m_CampaignGroup.Find("StarGroup/ValText1").GetComponent<Text>();
		m_TxtCampaignScore = m_CampaignGroup.Find("ScoreGroup/ValText1").GetComponent<Text>();
		m_TxtCampaignRank = m_CampaignGroup.Find("RankGroup/ValText1").GetComponent<Text>();
		m_DoubleGroup = m_Statistics.Find("DoubleGroup");
		m_ToggleDouble = m_Statistics.Find("StatisticsCycle/ToggleGroup02").GetComponent<Toggle>();
		m_TxtDoubleTime = m_DoubleGroup.Find("TimeGroup/ValText1").GetComponent<Text>();
		m_TxtDoubleBattles = m_DoubleGroup.Find("BattleGroup/ValText1").GetComponent<Text>();
		m_TxtDoubleScore = m_DoubleGroup.Find("SeasonGroup/ValText1").GetComponent<Text>();
		m_TxtDoubleRank = m_DoubleGroup.Find("SeasonGroup/RankText").GetComponent<Text>();
		m_DoubleSeasonBtn = m_DoubleGroup.Find("SeasonGroup/RankBtn").GetComponent<Button>();
		m_ImgDoubleSeason = m_DoubleGroup.Find("SeasonGroup/Icon").GetComponent<Image>();
		m_TxtDoubleMonthScore = m_DoubleGroup.Find("MonthGroup/ValText1").GetComponent<Text>();
		m_TxtDoubleMonthRank = m_DoubleGroup.Find("MonthGroup/RankText").GetComponent<Text>();
		m_DoubleMonthBtn = m_DoubleGroup.Find("MonthGroup/RankBtn").GetComponent<Button>();
		m_ImgDoubleMonth = m_DoubleGroup.Find("MonthGroup/Icon").GetComponent<Image>();
		m_SingleGroup = m_Statistics.Find("SingleGroup");
		m_ToggleSingle = m_Statistics.Find("StatisticsCycle/ToggleGroup03").GetComponent<Toggle>();
		m_TxtSingleTime = m_SingleGroup.Find("TimeGroup/ValText1").GetComponent<Text>();
		m_TxtSingleBattles = m_SingleGroup.Find("BattleGroup/ValText1").GetComponent<Text>();
		m_TxtSingleScore = m_SingleGroup.Find("SeasonGroup/ValText1").GetComponent<Text>();
		m_TxtSingleRank = m_SingleGroup.Find("SeasonGroup/RankText").GetComponent<Text>();
		m_SingleSeasonBtn = m_SingleGroup.Find("SeasonGroup/RankBtn").GetComponent<Button>();
		m_ImgSingleSeason = m_SingleGroup.Find("SeasonGroup/Icon").GetComponent<Image>();
		m_TxtSingleMonthScore = m_SingleGroup.Find("MonthGroup/ValText1").GetComponent<Text>();
		m_TxtSingleMonthRank = m_SingleGroup.Find("MonthGroup/RankText").GetComponent<Text>();
		m_SingleMonthBtn = m_SingleGroup.Find("MonthGroup/RankBtn").GetComponent<Button>();
		m_ImgSingleMonth = m_SingleGroup.Find("MonthGroup/Icon").GetComponent<Image>();
		m_AccountManagement = base.transform.Find("UserInfoLayer/AccountManagement");
		m_NameInput = m_AccountManagement.Find("AccountGroup/NameInput");
		m_PlayerNoticeText = m_AccountManagement.Find("Notice/Text").GetComponent<Text>();
		m_AvatarSelection = m_AccountManagement.Find("AccountGroup/AvatarLayer");
		m_AvatarItem = m_AvatarSelection.Find("AvatarItem");
		m_ChangeAvatar = m_AccountManagement.Find("AccountGroup/SelectedAvatarGroup/PassBtn").GetComponent<Button>();
		m_ToggleOtherStatistics = base.transform.Find("UserInfoLayer/Toggle08").GetComponent<Toggle>();
		m_ToggleOtherProfile = base.transform.Find("UserInfoLayer/Toggle09").GetComponent<Toggle>();
		// Collects exactly three icons, Icon0 to Icon2, so the prefab must have those three
		// children under the aircraft name label.
		for (int i = 0; i < 3; i++)
		{
			m_AircraftIcons.Add(m_TxtAircraftName.transform.Find("Icon" + i).GetComponent<Image>());
		}
		m_PlayerCopyBtn.onClick.AddListener(OnPlayerCopyBtnClick);
		AddListeners();
		// The title's position is read before the call below moves it to -32, so Show has the
		// original position to return to.
		_titleOffset = m_Title.position.y;
		Utility.PanelTitleAnimation(m_Title, -32f, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AddListeners()
	{
		// Statistics and other-statistics share one content area; profile and other-profile
		// likewise, with the self or other variant chosen in SetUserInfoPanel.
		m_ToggleStatistics.onValueChanged.AddListener(OnStatisticsToggleValueChanged);
		m_ToggleProfile.onValueChanged.AddListener(OnProfileToggleValueChanged);
		m_ToggleEditProfile.onValueChanged.AddListener(OnEditProfileToggleValueChanged);
		m_ToggleCampaign.onValueChanged.AddListener(OnCampaignToggleValueChanged);
		m_ToggleDouble.onValueChanged.AddListener(OnDoubleToggleValueChanged);
		m_ToggleSingle.onValueChanged.AddListener(OnSingleToggleValueChanged);
		m_ToggleFriends.onValueChanged.AddListener(OnFriendsToggleValueChanged);
		m_ToggleAccount.onValueChanged.AddListener(OnAccountToggleValueChanged);
		m_ToggleOtherStatistics.onValueChanged.AddListener(OnOtherStatisticsToggleValueChanged);
		m_ToggleOtherProfile.onValueChanged.AddListener(OnOtherProfileToggleValueChanged);
		m_ChangeAvatar.onClick.AddListener(OnChangeAvatarBtnClick);
		// Each keystroke in the name field goes through CheckPlayerName, which revalidates and
		// updates the submit button.
		m_NameInput.GetComponent<InputField>().onValueChanged.AddListener(OnNameInputValueChanged);
		// The four rank buttons open the same chart popup, each with its own mode and cycle pair.
		m_DoubleSeasonBtn.onClick.AddListener(OnDoubleSeasonRankClick);
		m_DoubleMonthBtn.onClick.AddListener(OnDoubleMonthRankClick);
		m_SingleSeasonBtn.onClick.AddListener(OnSingleSeasonRankClick);
		m_SingleMonthBtn.onClick.AddListener(OnSingleMonthRankClick);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Show()
	{
		base.Show();
		// Brings the title back from the off-screen offset set by Create and Hide.
		Utility.PanelTitleAnimation(m_Title, _titleOffset, true);
		// Show adds this listener and Hide removes it, so calls must stay paired or the listener
		// is added twice.
		Singleton<PlayerManager>.Instance.onPlayerInfoChanged.AddListener(OnPlayerInfoChanged);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Hide()
	{
		base.Hide();
		Utility.PanelTitleAnimation(m_Title, -32f, false);
		// The title goes back to -32, the same hidden offset Create uses, so the next Show
		// animates in from the same place.
		Singleton<PlayerManager>.Instance.onPlayerInfoChanged.RemoveListener(OnPlayerInfoChanged);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowBrokenLinePopup(GameSubMode subMode, ScoreCycle cycle)
	{
		ScoreData data = null;
		// Takes the first record matching both mode and cycle; if none matches, data stays null
		// and the popup gets null.
		for (int i = 0; i < m_ScoreDataList.Count; i++)
		{
			if (m_ScoreDataList[i].sub_mode == subMode && m_ScoreDataList[i].score_cycle == cycle)
			{
				data = m_ScoreDataList[i];
				break;
			}
		}
		// The popup is shown before its controller is fetched, so the lookup finds an existing
		// instance.
		UIManager.ShowUI(UIInfo.BrokenLinePopup, true);
		BrokenLinePopup component = UIManager.GetController(UIInfo.BrokenLinePopup).GetComponent<BrokenLinePopup>();
		component.GetData(data, cycle);
		GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TipAccount()
	{
		// Turning the toggle on fires OnAccountToggleValueChanged, which switches the panel to the
		// account section.
		m_ToggleAccount.isOn = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnPlayerInfoChanged()
	{
		// Only replaces the stored player; nothing is redrawn until the next SetUserInfoPanel or
		// edit-tab open.
		m_PlayerInfo = Singleton<PlayerManager>.Instance.PlayerInfo;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ChangeMenu(bool profile, bool account, bool friends, bool statistics, bool accountPanel)
	{
		// Each flag shows or hides one section; callers pass exactly one true flag, so only one
		// section is visible. The account panel is driven through its own GetData instead of
		// SetActive.
		m_Preview.gameObject.SetActive(profile);
		m_AccountManagement.gameObject.SetActive(account);
		m_Friends.gameObject.SetActive(friends);
		m_Statistics.gameObject.SetActive(statistics);
		m_AccountPanel.GetData(accountPanel);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetAvatarList()
	{
		m_UnlockedAvatarIDList.Clear();
		m_AvatarConfigs.Clear();
		// Reads m_PlayerInfo.name, so a player must have been set before the edit tab builds this
		// list.
		m_NameInput.GetComponent<InputField>().text = m_PlayerInfo.name;
		RepeatedField<AvatarData> avatarDataList = Singleton<PlayerManager>.Instance.AvatarDataList;
		// Display order: owned avatars first, in server order with empty IDs skipped, then
		// configured avatars not owned. For example, with owned A and B and configured A, C and
		// AVATAR_CUSTOM_X, the list is A, B, C.
		List<string> list = new List<string>();
		for (int i = 0; i < avatarDataList.Count; i++)
		{
			if (!string.IsNullOrEmpty(avatarDataList[i].id))
			{
				list.Add(avatarDataList[i].id);
				m_UnlockedAvatarIDList.Add(avatarDataList[i].id);
			}
		}
		string[] avatarIds = ConfigManager.GetAvatarIds();
		for (int j = 0; j < avatarIds.Length; j++)
		{
			// IDs starting with AVATAR_CUSTOM_ appear only when the player owns them.
			if (!avatarIds[j].StartsWith("AVATAR_CUSTOM_") && !list.Contains(avatarIds[j]))
			{
				list.Add(avatarIds[j]);
			}
		}
		for (int k = 0; k < list.Count; k++)
		{
			// Grows the pool one child at a time by cloning the template, which is itself a child
			// and serves as slot 0; children are never destroyed, so later calls reuse them.
			if (m_AvatarSelection.childCount < list.Count)
			{
				Transform transform = UnityEngine.Object.Instantiate(m_AvatarItem);
				transform.SetParent(m_AvatarSelection, false);
			}
			ColorTune colorTune = m_AvatarSelection.GetChild(k).Find("AvatarBgImage").GetComponent<ColorTune>();
			// Brightness and saturation are reset to full first, because a reused child may still
			// carry the dimmed values from an earlier call.
			colorTune.Brightness = 1f;
			colorTune.Satruation = 1f;
			if (!m_UnlockedAvatarIDList.Contains(list[k]))
			{
				// Avatars the player does not own are dimmed to brightness 0.7 and saturation 0.3.
				colorTune.Brightness = 0.7f;
				colorTune.Satruation = 0.3f;
			}
			AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(list[k]);
			m_AvatarSelection.GetChild(k).Find("AvatarBgImage").GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(avatarConfig.IcoPath);
			m_AvatarConfigs.Add(avatarConfig);
		}
		// This loops over every child, not only list.Count. Children beyond the list length are
		// hidden and skipped, so m_AvatarConfigs[temp] is only read for children that have a config.
		for (int l = 0; l < m_AvatarSelection.childCount; l++)
		{
			// A fresh local copy per iteration, so each listener closure uses its own index and
			// not the last value of l.
			int temp = l;
			m_AvatarSelection.GetChild(temp).gameObject.SetActive(temp < m_AvatarConfigs.Count);
			if (temp >= m_AvatarConfigs.Count)
			{
				continue;
			}
			Toggle toggle = m_AvatarSelection.GetChild(temp).GetComponent<Toggle>();
			// Putting every item in the layer's ToggleGroup makes choosing one avatar turn off the
			// previous choice.
			toggle.group = m_AvatarSelection.GetComponent<ToggleGroup>();
			if (!m_ToggleDic.ContainsKey(m_AvatarConfigs[temp].ID))
			{
				m_ToggleDic.Add(m_AvatarConfigs[temp].ID, m_AvatarSelection.GetChild(temp));
			}
			// Clearing first stops handlers from piling up on reused children across repeated
			// calls.
			toggle.onValueChanged.RemoveAllListeners();
			toggle.onValueChanged.AddListener(delegate(bool isOn)
			{
				if (isOn)
				{
					m_SelectedAvatarID = m_AvatarConfigs[temp].ID;
					// The submit button needs an owned avatar and a valid name;
					// ModifyPlayerNameAndAvatar still disables it when neither name nor avatar
					// differs from the stored player.
					ModifyPlayerNameAndAvatar(m_UnlockedAvatarIDList.Contains(m_SelectedAvatarID) && PlayerNameIsValid());
					GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
				}
			});
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CheckPlayerName(string content)
	{
		m_PlayerName = content;
		// The typed text is replaced by the processed form, and that form is written back into the
		// field so the field shows what will be submitted.
		m_PlayerName = Utility.OperationalCharacter(m_PlayerName);
		m_NameInput.GetComponent<InputField>().text = m_PlayerName;
		// Measured with Utility.GetStringLength, not string.Length; above 16 a notice is shown and
		// submitting is blocked.
		if (Utility.GetStringLength(m_PlayerName) > 16)
		{
			m_PlayerNoticeText.text = StringManager.GetString("2520031001");
			m_ChangeAvatar.interactable = false;
		}
		else if (!PlayerNameIsValid())
		{
			m_ChangeAvatar.interactable = false;
		}
		else
		{
			m_PlayerNoticeText.text = string.Empty;
			m_ChangeAvatar.interactable = true;
			// With no avatar chosen yet, only the name is judged, so the avatar counts as
			// unlocked.
			if (m_SelectedAvatarID == null)
			{
				ModifyPlayerNameAndAvatar(true);
			}
			else
			{
				ModifyPlayerNameAndAvatar(m_UnlockedAvatarIDList.Contains(m_SelectedAvatarID));
			}
		}
	}

	/// <summary>The name is not empty and within 16 by both counts.</summary>
	private bool PlayerNameIsValid()
	{
		return !string.IsNullOrEmpty(m_PlayerName) && m_PlayerName.Length <= 16 && Utility.GetStringLength(m_PlayerName) <= 16;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ModifyPlayerNameAndAvatar(bool unlocked = true)
	{
		// When neither the name nor the avatar differs from the stored player, there is nothing to
		// submit. For example, the same name with a new locked avatar gives unlocked false and the
		// button stays disabled.
		if (m_PlayerName == m_PlayerInfo.name && m_SelectedAvatarID == m_PlayerInfo.avatar)
		{
			m_ChangeAvatar.interactable = false;
		}
		else
		{
			m_ChangeAvatar.interactable = unlocked;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetUserInfoPanel(PlayerInfo playerInfo, RepeatedField<ScoreData> scoreDataList)
	{
		// Viewing the local player shows the editable profile tab and the weekly team row with its
		// rank buttons; any other player gets the read-only tab and has those hidden.
		if (playerInfo.id == Singleton<PlayerManager>.Instance.PlayerID)
		{
			m_ToggleOtherProfile.gameObject.SetActive(false);
			m_ToggleProfile.gameObject.SetActive(true);
			// Runs only when a different player is shown. Setting the toggle off and then on lets
			// the second assignment register as a change even if the toggle was already on, so its
			// handler selects the profile section.
			if (m_LastPlayerID != playerInfo.id)
			{
				m_ToggleProfile.isOn = false;
				m_ToggleProfile.isOn = true;
			}
			m_DoubleMonthBtn.gameObject.SetActive(true);
			m_DoubleSeasonBtn.gameObject.SetActive(true);
			m_TxtDoubleMonthScore.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			m_ToggleOtherProfile.gameObject.SetActive(true);
			m_ToggleProfile.gameObject.SetActive(false);
			if (m_LastPlayerID != playerInfo.id)
			{
				m_ToggleOtherProfile.isOn = false;
				m_ToggleOtherProfile.isOn = true;
			}
			m_DoubleMonthBtn.gameObject.SetActive(false);
			m_DoubleSeasonBtn.gameObject.SetActive(false);
			m_TxtDoubleMonthScore.transform.parent.gameObject.SetActive(false);
		}
		m_LastPlayerID = playerInfo.id;
		// Player and scores are stored before the four fill methods run, because all of them read
		// these fields.
		m_PlayerInfo = playerInfo;
		m_ScoreDataList = scoreDataList;
		SetProfileGroup();
		SetCampaignGroup();
		SetDoubleGroup();
		SetSingleGroup();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetProfileGroup()
	{
		// The level config key is the level prefix joined with the level number, and its UpExp is
		// used as the slider maximum below.
		LevelConfig levelConfig = ConfigManager.GetLevelConfig(ConfigManager.LEVEL_PREFIX + m_PlayerInfo.level);
		AircraftConfig aircraftConfig = ConfigManager.GetAircraftConfig(m_PlayerInfo.vehicle_id);
		AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(m_PlayerInfo.avatar);
		m_Portrait.overrideSprite = AtlasManager.LoadSprite(avatarConfig.IcoPath);
		m_TxtPlayerName.text = m_PlayerInfo.name;
		m_TxtPlayerLV.text = m_PlayerInfo.level.ToString();
		m_TxtPlayerID.text = string.Concat("ID: ", m_PlayerInfo.id);
		// Only the first season record of team mode sets the rank line; a percent of exactly 100
		// hides the line instead.
		for (int i = 0; i < m_ScoreDataList.Count; i++)
		{
			if (m_ScoreDataList[i].sub_mode == GameSubMode.TeamMode && m_ScoreDataList[i].score_cycle == ScoreCycle.ScoreSeason)
			{
				int rating = m_ScoreDataList[i].rating;
				if (Utility.GetPercent(rating) == 100f)
				{
					m_TxtPlayerRank.transform.parent.gameObject.SetActive(false);
				}
				else
				{
					m_TxtPlayerRank.transform.parent.gameObject.SetActive(true);
					Utility.SetTOPTextColor(m_TxtPlayerRank, Utility.GetPercent(rating), Utility.GetRankString(rating));
				}
				break;
			}
		}
		// play_time is in seconds. For example, 5400 gives TotalHours 1.5, truncated to 1, and the
		// hours text; 3000 gives 0 hours and Minutes 50. Minutes alone is enough in that branch
		// because the total is then under an hour.
		TimeSpan timeSpan = new TimeSpan(0, 0, m_PlayerInfo.play_time);
		string playTime;
		if ((int)timeSpan.TotalHours > 0)
		{
			playTime = string.Format(StringManager.GetString("2509050102"), ((int)timeSpan.TotalHours).ToString());
		}
		else
		{
			playTime = string.Format(StringManager.GetString("2509050103"), timeSpan.Minutes.ToString());
		}
		m_TxtPlayerGameTime.text = playTime;
		m_TxtAircraftNum.text = string.Format(StringManager.GetString("2509050104"), m_PlayerInfo.vehicle_nr.ToString());
		m_TxtPlayerMedalNum.text = string.Format(StringManager.GetString("2509050202"), m_PlayerInfo.medal_nr.ToString());
		Sprite sprite;
		// A paint, if set, supplies the aircraft icon; otherwise the aircraft's own icon is used.
		// The same sprite also goes on the background image.
		if (!string.IsNullOrEmpty(m_PlayerInfo.paint_id))
		{
			PaintConfig paintConfig = ConfigManager.GetPaintConfig(m_PlayerInfo.paint_id);
			sprite = AtlasManager.LoadSprite(paintConfig.Icon);
		}
		else
		{
			sprite = AtlasManager.LoadSprite(aircraftConfig.Icon);
		}
		m_ImgAircraft.overrideSprite = sprite;
		m_ImgAircraft.transform.parent.GetComponent<Image>().overrideSprite = sprite;
		m_TxtAircraftName.text = aircraftConfig.ShowName;
		m_TxtPlayerExtra.transform.parent.gameObject.SetActive(false);
		m_ExpSlider.gameObject.SetActive(true);
		// Experience is read from the PlayerManager's player, not from m_PlayerInfo.
		long experience = Singleton<PlayerManager>.Instance.PlayerInfo.experience;
		m_ExpSlider.maxValue = (float)levelConfig.UpExp;
		m_ExpSlider.value = (float)experience;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetCampaignGroup()
	{
		int playTime = 0;
		int stars = 0;
		int score = 0;
		for (int i = 0; i < m_ScoreDataList.Count; i++)
		{
			// No break, so if several campaign season records exist, the last one's score is
			// shown.
			if (m_ScoreDataList[i].sub_mode == GameSubMode.Campaign && m_ScoreDataList[i].score_cycle == ScoreCycle.ScoreSeason)
			{
				score = m_ScoreDataList[i].score;
			}
		}
		// Time and stars come from the PlayerManager's campaign list rather than from the passed
		// score records. Each entry adds its basic stars plus both extra star fields; for example,
		// 3 + 1 + 0 adds 4.
		RepeatedField<CampaignData> campaignDataList = Singleton<PlayerManager>.Instance.CampaignDataList;
		for (int j = 0; j < campaignDataList.Count; j++)
		{
			playTime += campaignDataList[j].play_time;
			stars += campaignDataList[j].basic_stars + campaignDataList[j].extra_stars1 + campaignDataList[j].extra_stars2;
		}
		TimeSpan timeSpan = new TimeSpan(0, 0, playTime);
		string text;
		if ((int)timeSpan.TotalHours > 0)
		{
			text = string.Format(StringManager.GetString("2509050102"), (int)timeSpan.TotalHours);
		}
		else
		{
			text = string.Format(StringManager.GetString("2509050103"), timeSpan.Minutes.ToString());
		}
		m_TxtCampaignTime.text = text;
		m_TxtCampaignStars.text = stars.ToString();
		m_TxtCampaignScore.text = score.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetDoubleGroup()
	{
		int seasonScore = 0;
		int monthScore = 0;
		int seasonRating = 0;
		int monthRating = 0;
		int playTime = 0;
		int battleCount = 0;
		int week = 0;
		int season = 0;
		// Records of other modes are skipped; for each cycle the last matching record wins, and
		// fields stay 0 when no record exists.
		for (int i = 0; i < m_ScoreDataList.Count; i++)
		{
			ScoreData scoreData = m_ScoreDataList[i];
			if (scoreData.sub_mode != GameSubMode.TeamMode)
			{
				continue;
			}
			if (scoreData.score_cycle == ScoreCycle.ScoreSeason)
			{
				playTime = scoreData.play_time;
				battleCount = scoreData.battle_nr;
				seasonScore = scoreData.score;
				seasonRating = scoreData.rating;
			}
			else if (scoreData.score_cycle == ScoreCycle.ScoreWeek)
			{
				monthScore = scoreData.score;
				monthRating = scoreData.rating;
				week = scoreData.week;
				season = scoreData.season;
			}
		}
		TimeSpan timeSpan = new TimeSpan(0, 0, playTime);
		string text;
		if ((int)timeSpan.TotalHours > 0)
		{
			text = string.Format(StringManager.GetString("2509050102"), (int)timeSpan.TotalHours);
		}
		else
		{
			text = string.Format(StringManager.GetString("2509050103"), timeSpan.Minutes.ToString());
		}
		m_TxtDoubleTime.text = text;
		m_TxtDoubleBattles.text = battleCount.ToString();
		// Both rank labels get colour and text from the same helpers used for the profile rank
		// line.
		Utility.SetTOPTextColor(m_TxtDoubleRank, Utility.GetPercent(seasonRating), Utility.GetRankString(seasonRating));
		m_TxtDoubleScore.text = seasonScore.ToString();
		Utility.SetTOPTextColor(m_TxtDoubleMonthRank, Utility.GetPercent(monthRating), Utility.GetRankString(monthRating));
		m_TxtDoubleMonthScore.text = monthScore.ToString();
		// The icon is turned on each time because an earlier call for another player may have
		// hidden it.
		m_ImgDoubleMonth.gameObject.SetActive(true);
		// The local player's weekly numbers are shown as stored. For anyone else they are kept
		// only if the record is from the current season and current week.
		if (m_PlayerInfo.id == Singleton<PlayerManager>.Instance.PlayerID)
		{
			return;
		}
		// ServerTime is divided by 1000 before PickWeek treats it as seconds. If no weekly record
		// was found, week stays 0, which never equals a week of the year (1 to 53), so the row is
		// cleared.
		int currentWeek = PickWeek(Singleton<PlayerManager>.Instance.ServerTime / 1000f);
		ConstConfig constConfig = ConfigManager.GetConstConfig();
		if (constConfig.CurrentSeasonNo == season && week == currentWeek)
		{
			return;
		}
		// A stale or missing weekly record is shown as a dash with a score of 0, and its icon is
		// hidden.
		m_TxtDoubleMonthRank.text = "-";
		m_TxtDoubleMonthScore.text = 0.ToString();
		m_ImgDoubleMonth.gameObject.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetSingleGroup()
	{
		int score = 0;
		int monthScore = 0;
		int playTime = 0;
		int battleCount = 0;
		// Same scan as the team method, but it keeps only time, battles and scores; individual
		// mode has no rank labels filled here.
		for (int i = 0; i < m_ScoreDataList.Count; i++)
		{
			ScoreData scoreData = m_ScoreDataList[i];
			if (scoreData.sub_mode != GameSubMode.IndividualMode)
			{
				continue;
			}
			if (scoreData.score_cycle == ScoreCycle.ScoreSeason)
			{
				playTime = scoreData.play_time;
				battleCount = scoreData.battle_nr;
				score = scoreData.score;
			}
			else if (scoreData.score_cycle == ScoreCycle.ScoreWeek)
			{
				monthScore = scoreData.score;
			}
		}
		TimeSpan timeSpan = new TimeSpan(0, 0, playTime);
		// Unlike the other tabs, the unit is a fixed suffix: 7200 seconds gives "2h" and 1500
		// gives "25m".
		int hours = (int)timeSpan.TotalHours;
		string text;
		if (hours > 0)
		{
			text = hours.ToString() + "h";
		}
		else
		{
			text = timeSpan.Minutes.ToString() + "m";
		}
		m_TxtSingleTime.text = text;
		m_TxtSingleBattles.text = battleCount.ToString();
		m_TxtSingleScore.text = score.ToString();
		m_TxtSingleMonthScore.text = monthScore.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private int PickWeek(float timeStamps)
	{
		// The seconds are added to midnight 1 January 1970 and the result is passed to the
		// calendar as it stands.
		DateTime dt = new DateTime(1970, 1, 1);
		dt = dt.AddSeconds(timeStamps);
		GregorianCalendar gregorianCalendar = new GregorianCalendar();
		// With the FirstDay rule and Monday as the first weekday, week 1 runs from 1 January to
		// the first Sunday, and each Monday starts a new week. For example, if 1 January is a
		// Wednesday, Monday 6 January begins week 2.
		return gregorianCalendar.GetWeekOfYear(dt, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnPlayerCopyBtnClick()
	{
		// The label is written as "ID: " plus the id in SetProfileGroup, so skipping 4 characters
		// leaves only the id: "ID: 12345" gives "12345". The label must already hold that text.
		UniClipboard.SetText(m_TxtPlayerID.text.Substring(4));
		GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnStatisticsToggleValueChanged(bool isOn)
	{
		// Only the turn-on branch changes sections; the off branch restyles the tab label, large
		// white when selected and small translucent when not.
		Text component = m_ToggleStatistics.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			ChangeMenu(!isOn, !isOn, !isOn, isOn, !isOn);
			// Opening statistics always selects the campaign subtab first, so one mode group is
			// visible.
			m_ToggleCampaign.isOn = true;
			component.fontSize = 60;
			component.color = Color.white;
		}
		else
		{
			component.fontSize = 42;
			component.color = new Color(1f, 1f, 1f, 0.3f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnProfileToggleValueChanged(bool isOn)
	{
		Text component = m_ToggleProfile.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			ChangeMenu(isOn, !isOn, !isOn, !isOn, !isOn);
			component.fontSize = 60;
			component.color = Color.white;
		}
		else
		{
			component.fontSize = 42;
			component.color = new Color(1f, 1f, 1f, 0.3f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnEditProfileToggleValueChanged(bool isOn)
	{
		// The title switches to its editing variant while this tab is on and back when it turns
		// off.
		m_TitleDefault.gameObject.SetActive(!isOn);
		m_TitleEdit.gameObject.SetActive(isOn);
		Text component = m_ToggleEditProfile.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			ChangeMenu(!isOn, isOn, !isOn, !isOn, !isOn);
			// The list is rebuilt on each open, so ownership changes since the last open are
			// reflected.
			SetAvatarList();
			if (m_PlayerInfo != null)
			{
				// The working copy starts equal to the stored player, so ModifyPlayerNameAndAvatar
				// disables submit until something is changed.
				m_SelectedAvatarID = m_PlayerInfo.avatar;
				m_PlayerName = m_PlayerInfo.name;
				ModifyPlayerNameAndAvatar(true);
			}
			component.fontSize = 60;
			component.color = Color.white;
		}
		else
		{
			component.fontSize = 42;
			component.color = new Color(1f, 1f, 1f, 0.3f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnCampaignToggleValueChanged(bool isOn)
	{
		// Subtabs show or hide their own group directly; the ChangeMenu call keeps the statistics
		// section visible and the others hidden.
		m_CampaignGroup.gameObject.SetActive(isOn);
		Text component = m_ToggleCampaign.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			ChangeMenu(!isOn, !isOn, !isOn, isOn, !isOn);
			// Subtab labels invert the main tab styling: a darker grey when selected, white when
			// not.
			component.color = new Color(0.3764706f, 0.3764706f, 0.3764706f);
		}
		else
		{
			component.color = Color.white;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnDoubleToggleValueChanged(bool isOn)
	{
		m_DoubleGroup.gameObject.SetActive(isOn);
		// Same handling as the campaign subtab, for the team mode group.
		Text component = m_ToggleDouble.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			ChangeMenu(!isOn, !isOn, !isOn, isOn, !isOn);
			component.color = new Color(0.3764706f, 0.3764706f, 0.3764706f);
		}
		else
		{
			component.color = Color.white;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnSingleToggleValueChanged(bool isOn)
	{
		m_SingleGroup.gameObject.SetActive(isOn);
		// Same handling again, for the individual mode group.
		Text component = m_ToggleSingle.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			ChangeMenu(!isOn, !isOn, !isOn, isOn, !isOn);
			component.color = new Color(0.3764706f, 0.3764706f, 0.3764706f);
		}
		else
		{
			component.color = Color.white;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnFriendsToggleValueChanged(bool isOn)
	{
		Text component = m_ToggleFriends.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			// Shows only the friends section.
			ChangeMenu(!isOn, !isOn, isOn, !isOn, !isOn);
			component.fontSize = 60;
			component.color = Color.white;
		}
		else
		{
			component.fontSize = 42;
			component.color = new Color(1f, 1f, 1f, 0.3f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnAccountToggleValueChanged(bool isOn)
	{
		Text component = m_ToggleAccount.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			// Only the fifth flag is true, so every section transform is hidden and only the
			// account panel is shown through its GetData.
			ChangeMenu(!isOn, !isOn, !isOn, !isOn, isOn);
			component.fontSize = 60;
			component.color = Color.white;
		}
		else
		{
			component.fontSize = 42;
			component.color = new Color(1f, 1f, 1f, 0.3f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnOtherStatisticsToggleValueChanged(bool isOn)
	{
		Text component = m_ToggleOtherStatistics.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			ChangeMenu(!isOn, !isOn, !isOn, isOn, !isOn);
			// Same as the local statistics tab: opening it also selects the campaign subtab.
			m_ToggleCampaign.isOn = true;
			component.fontSize = 60;
			component.color = Color.white;
		}
		else
		{
			component.fontSize = 42;
			component.color = new Color(1f, 1f, 1f, 0.3f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnOtherProfileToggleValueChanged(bool isOn)
	{
		Text component = m_ToggleOtherProfile.transform.Find("Text").GetComponent<Text>();
		if (isOn)
		{
			// Same section as the local profile tab; only the tab label differs.
			ChangeMenu(isOn, !isOn, !isOn, !isOn, !isOn);
			component.fontSize = 60;
			component.color = Color.white;
		}
		else
		{
			component.fontSize = 42;
			component.color = new Color(1f, 1f, 1f, 0.3f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnChangeAvatarBtnClick()
	{
		// A blank name blocks the request; otherwise the chosen avatar and the processed name go
		// to PlayerManager together. The click sound plays in both cases.
		if (!Utility.StringIsNotBlank(m_PlayerName))
		{
			m_PlayerNoticeText.text = "2531616124";
		}
		else
		{
			Singleton<PlayerManager>.Instance.SendChangeAvatarMessage(m_SelectedAvatarID, m_PlayerName);
		}
		GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnNameInputValueChanged(string content)
	{
		// All name validation is in CheckPlayerName.
		CheckPlayerName(content);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnDoubleSeasonRankClick()
	{
		// Team mode season chart.
		ShowBrokenLinePopup(GameSubMode.TeamMode, ScoreCycle.ScoreSeason);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnDoubleMonthRankClick()
	{
		// Team mode weekly chart.
		ShowBrokenLinePopup(GameSubMode.TeamMode, ScoreCycle.ScoreWeek);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnSingleSeasonRankClick()
	{
		// Individual mode season chart.
		ShowBrokenLinePopup(GameSubMode.IndividualMode, ScoreCycle.ScoreSeason);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnSingleMonthRankClick()
	{
		// Individual mode weekly chart.
		ShowBrokenLinePopup(GameSubMode.IndividualMode, ScoreCycle.ScoreWeek);
	}
}
