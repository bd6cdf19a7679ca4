using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

/// <summary>
/// The members the other BattleOverPanel parts use: the result layouts and their experience bar,
/// the button bar, the level-up popup, the battle results and the steps between them.
/// </summary>
public partial class BattleOverPanel : UIControllerBase
{
	#region 私有变量

	//玩家列表页 / 结算页
	private Transform playerListPage;
	private Transform resultPage;
	private Transform winOverLayout;
	private Transform winOverAwardLayout;
	private Transform goldResultPanel;
	private Transform plainResultPanel;
	//星星 / 奖励槽: 0-2 基础, 3、4 额外
	private List<Transform> starSlots = new List<Transform>();
	private List<BattleAwardConfig> expAwardConfigs;
	private Text goldCountText;
	private Transform levelBox;
	//经验条
	private Slider expBar;
	private Text curLevelText;
	private Text nextLevelText;
	private Text gainedExpText;
	private Text expProgressText;
	//按钮栏
	private Transform buttonBar;
	private Button okButton;
	private Button backButton;
	private Button doubleButton;
	//倒计时
	private Transform countDownLabel;
	private List<Transform> countDownItems = new List<Transform>();
	private bool canContinue;
	//升级弹窗
	private Transform levelUpPopup;
	private Transform waitingTip;
	private Transform awardRoot;
	private GameObject awardItem;
	private GameObject awardItemPrefab;
	private GameObject awardItemNormalPrefab;
	private Sprite enemyIcon;
	private Sprite friendIcon;

	private NtfBattleEnd battleEndNtf;
	private AckSingleGameEnd singleGameEndAck;
	private BattleAward myAward;
	private BattleResult myResult;
	//单人战斗是否得星
	private bool singleGameHasStars;
	//星星全部亮起
	private bool starsAllLit;
	private bool _hasLeveledUp;
	private bool isPractice;
	private long enemyScore;
	private long friendScore;
	private List<Aircraft> scoredAircrafts = new List<Aircraft>();
	private List<int> animalUpAddscoreList = new List<int>();
	private List<GameObject> awardCards = new List<GameObject>();
	private List<GameObject> bKIDveYpRw = new List<GameObject>();
	private List<GameObject> N7EDYaAe19 = new List<GameObject>();
	private List<GameObject> iy8DV1bYsZ = new List<GameObject>();
	private List<GameObject> ppiDqSjPc2 = new List<GameObject>();
	private List<GameObject> htuDrnUhdY = new List<GameObject>();
	private List<Tween> runningTweens = new List<Tween>();
	private List<Tween> countUpTweens = new List<Tween>();

	/// <summary>
	/// The award labels scroll only when InitPanel found experience prizes.
	/// </summary>
	private bool _hideExpAwards
	{
		get { return expAwardConfigs == null || expAwardConfigs.Count == 0; }
	}

	/// <summary>
	/// The level the experience bar climbs to: the player's level now.
	/// </summary>
	private long _targetLevel
	{
		get { return Singleton<PlayerManager>.Instance.PlayerInfo.level; }
	}

	#endregion

	/// <summary>
	/// Finds the children the other parts read, by their child names; runs in Create.
	/// </summary>
	private void FindChildren()
	{
		playerListPage = transform.Find("NkHVfWYsmI");
		resultPage = transform.Find("sI2VzJnCnQ");
		countDownLabel = transform.Find("K9FVWAPU4h");
		levelUpPopup = transform.Find("wQ9DstVrFW");
		waitingTip = transform.Find("WaitingTip");
		awardRoot = transform.Find("AwardRoot");
		awardItemPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "AwardItem");
		awardItemNormalPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "AwardItemNormal");
		enemyIcon = AtlasManager.LoadSprite(ResourcePath.BattleIco("EnemyIcon"));
		friendIcon = AtlasManager.LoadSprite(ResourcePath.BattleIco("FriendIcon"));
	}

	/// <summary>
	/// Opened with the continue button locked until a battle result arrives.
	/// </summary>
	private void LockContinueButton()
	{
		continueButton.interactable = false;
		continueArea.gameObject.SetActive(false);
	}

	/// <summary>
	/// After the prizes: the award labels and the experience bar.
	/// </summary>
	private void ShowExpAwardsAndBar()
	{
		StartCoroutine(LoadBattleData());
	}

	/// <summary>
	/// The campaign result with gold: the gold count and the experience bar, both after the stars.
	/// </summary>
	private IEnumerator ShowGoldAndExp()
	{
		StartCoroutine(PlayGoldAnimation());
		yield return LoadBattleData();
	}

	/// <summary>
	/// After the experience bar: the level-up popup when a level was gained, then the button bar.
	/// </summary>
	private IEnumerator ShowLevelUpAndButtons()
	{
		if (_hasLeveledUp)
		{
			ShowLevelUp();
		}
		HandleOverPanelHide();
		yield break;
	}

	private void OnGoldAnimationFinished()
	{
		goldCountText.text = singleGameEndAck.award.gold.ToString();
	}

	//评价
	private void OnRateClick()
	{
		ratePanel.gameObject.SetActive(true);
	}

	//去评价: 评价后不再显示
	private void OnRateYesClick()
	{
		ratePanel.gameObject.SetActive(false);
		rateRoot.gameObject.SetActive(false);
	}

	//暂不评价
	private void OnRateNoClick()
	{
		ratePanel.gameObject.SetActive(false);
	}
}
