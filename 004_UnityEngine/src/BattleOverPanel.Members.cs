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
	private Transform NkHVfWYsmI;
	private Transform sI2VzJnCnQ;
	private Transform quyD7byGDL;
	private Transform EE6DlO32dW;
	private Transform HQMDZIpm6v;
	private Transform R85DCu6cq1;
	//星星 / 奖励槽: 0-2 基础, 3、4 额外
	private List<Transform> TAuD4ebXlN = new List<Transform>();
	private List<BattleAwardConfig> V3wDcBEK10;
	private Text xYrDBXTIrD;
	private Transform rnqDxLZsfk;
	//经验条
	private Slider e4vVXXNtwK;
	private Text DR0VbLhqUA;
	private Text z2MVUTtRhQ;
	private Text GjeV50gwyc;
	private Text Wc8VTKTo14;
	//按钮栏
	private Transform W32VjO32w1;
	private Button L3aVQ9SLL4;
	private Button fF5V3uG5cA;
	private Button yl8VoaMOqt;
	//倒计时
	private Transform K9FVWAPU4h;
	private List<Transform> t0bVGCJc15 = new List<Transform>();
	private bool KCtDtNm7fc;
	//升级弹窗
	private Transform wQ9DstVrFW;
	private Transform waitingTip;
	private Transform awardRoot;
	private GameObject awardItem;
	private GameObject awardItemPrefab;
	private GameObject awardItemNormalPrefab;
	private Sprite enemyIcon;
	private Sprite friendIcon;

	private NtfBattleEnd tw4DwSMfED;
	private AckSingleGameEnd gRcDL0IFB0;
	private BattleAward VPNDKPUGNs;
	private BattleResult UC1DDoAqSM;
	//单人战斗是否得星
	private bool pNjDNasoHs;
	//星星全部亮起
	private bool BWWDfcw9wi;
	private bool _hasLeveledUp;
	private bool isPractice;
	private long enemyScore;
	private long friendScore;
	private List<Aircraft> scoredAircrafts = new List<Aircraft>();
	private List<int> animalUpAddscoreList = new List<int>();
	private List<GameObject> ISCDHNMw4A = new List<GameObject>();
	private List<GameObject> bKIDveYpRw = new List<GameObject>();
	private List<GameObject> N7EDYaAe19 = new List<GameObject>();
	private List<GameObject> iy8DV1bYsZ = new List<GameObject>();
	private List<GameObject> ppiDqSjPc2 = new List<GameObject>();
	private List<GameObject> htuDrnUhdY = new List<GameObject>();
	private List<Tween> fjGD2K1G83 = new List<Tween>();
	private List<Tween> dnqDdkfJkt = new List<Tween>();

	/// <summary>
	/// The award labels scroll only when InitPanel found experience prizes.
	/// </summary>
	private bool _hideExpAwards
	{
		get { return V3wDcBEK10 == null || V3wDcBEK10.Count == 0; }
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
	/// Finds the children the other parts read, by their field names; runs in Create.
	/// </summary>
	private void FindChildren()
	{
		NkHVfWYsmI = transform.Find("NkHVfWYsmI");
		sI2VzJnCnQ = transform.Find("sI2VzJnCnQ");
		K9FVWAPU4h = transform.Find("K9FVWAPU4h");
		wQ9DstVrFW = transform.Find("wQ9DstVrFW");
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
	private void GGPVpe39NG()
	{
		continueButton.interactable = false;
		continueArea.gameObject.SetActive(false);
	}

	/// <summary>
	/// After the prizes: the award labels and the experience bar.
	/// </summary>
	private void cV4VqWnmMY()
	{
		StartCoroutine(LoadBattleData());
	}

	/// <summary>
	/// The campaign result with gold: the gold count and the experience bar, both after the stars.
	/// </summary>
	private IEnumerator D6JVHZqjQ4()
	{
		StartCoroutine(PlayGoldAnimation());
		yield return LoadBattleData();
	}

	/// <summary>
	/// After the experience bar: the level-up popup when a level was gained, then the button bar.
	/// </summary>
	private IEnumerator Pv2VYMgqef()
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
		xYrDBXTIrD.text = gRcDL0IFB0.award.gold.ToString();
	}

	//评价
	private void FViVV6oCR3()
	{
		ratePanel.gameObject.SetActive(true);
	}

	//去评价: 评价后不再显示
	private void eGtVK5herM()
	{
		ratePanel.gameObject.SetActive(false);
		rateRoot.gameObject.SetActive(false);
	}

	//暂不评价
	private void GyIV2ShFeG()
	{
		ratePanel.gameObject.SetActive(false);
	}
}
