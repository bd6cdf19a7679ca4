/*
 * Builds the battle-over panel when it is created. It finds the panel's child objects and buttons,
 * then shows one of two eight-row result lists depending on team mode and slides its rows in from
 * the right with staggered tweens. It also loads the star sprites, item prefabs and win and fail
 * icons, wires the four buttons to their handlers, counts the scene in PVP games, and records the
 * highest numeric level id in m_maxLevelId.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using Protocols;
using UnityEngineExt;

/// <summary>
/// 战斗结束面板
/// </summary>
public partial class BattleOverPanel : UIControllerBase
{
	#region 私有变量

	private Transform rateRoot;
	private Button rate;								//评价按钮
	private Transform detailRoot;
	private Transform extraRoot;
	private Transform titleRoot;
	private Button nextButton;
	private Slider expSlider;
	private Text levelText;
	private Text goldText;
	private Text expText;
	private Text timeText;
	private List<Transform> slideItems;
	private Transform cardsRoot;
	private Button actionButtonA;
	private Button actionButtonB;
	private Button actionButtonC;
	private Transform continueArea;
	private Button continueButton;
	private Transform gestureRoot;
	private List<Transform> cardItems;
	private Text hintText;
	private Transform uiLayer;
	private Transform effectLayer;
	private Transform animationLayer;
	private Transform windowLayer;
	private Transform popupRoot;
	private Transform ratePanel;
	private Button rateYesButton;
	private Button rateNoButton;
	private List<Sprite> starSprites = new List<Sprite>();
	private List<GameObject> spawnedObjects;
	private Dictionary<string, GameObject> objectCache;
	private Dictionary<string, int> countsByKey;
	private GameObject itemPrefab;
	private GameObject itemPrefabB;
	private GameObject itemPrefabC;
	private GameObject extraObjectA;
	private GameObject extraObjectB;
	private GameObject extraObjectC;
	private GameObject maskObject;
	private bool hasShown;
	private AckSingleGameEnd m_ackSingleGameEnd;
	private NtfBattleEnd m_ntfBattleEnd;
	private int m_rank;
	private bool m_isWin;
	private long m_goldGain;
	private long m_expGain;
	private GameObject m_popupObject;
	private bool m_isPlaying;
	private Aircraft m_selfAircraft;
	/// <summary>
	/// Resting x positions of the slide rows, added in the same order as slideItems so that index i
	/// of both lists refers to the same row.
	/// </summary>
	private List<float> slideTargetX = new List<float>();
	private List<Aircraft> m_aircrafts;
	private List<long> m_playerIds;
	private Dictionary<string, int> m_rewardCounts;
	private BattleResult m_battleResult;             //战斗结果
	private BattleAward m_battleAward;               //战斗奖励
	private List<Tween> mTweenQueue;                 //动效队列
	/// <summary>
	/// 动效集合
	/// </summary>
	private List<Tween> mTween;
	private bool m_isClosing;
	private int m_maxLevelId;
	private Sprite winIcon;                          //胜利图标
	private Sprite failIcon;                         //失败图标
	private bool m_hasAward;
	private List<BattleAwardConfig> m_awardConfigs;

	#endregion

	#region 基础函数
	public override void Create()
	{
		// The base setup and FindChildren run before any lookup here; AddButtonListeners comes
		// later because it needs the buttons assigned below.
		base.Create();
		FindChildren();

		// rate and rateRoot are found at the same path; rate keeps that object's Button component.
		rate = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49180)).GetComponent<Button>();
		rateRoot = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49180));
		detailRoot = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49204));
		extraRoot = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49270));
		titleRoot = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49314));
		titleRoot.GetComponent<Text>().text = StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49378));
		continueArea = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49432));
		// The Button sits on the continue area itself, so a click on that area calls ShowPanel.
		continueButton = continueArea.GetComponent<Button>();
		ratePanel = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49454));
		rateYesButton = ratePanel.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49482)).GetComponent<Button>();
		rateNoButton = ratePanel.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49500)).GetComponent<Button>();

		// slideItems is a new list, so index i in the loops below is the row just added.
		slideItems = new List<Transform>();
		// Team games show the first list root and hide the second; other games do the opposite and
		// use a different row name prefix. Each loop finds rows by that prefix plus the index 0 to
		// 7.
		if (GameInfo.teamType == TeamType.Team)
		{
			transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49522)).gameObject.SetActive(true);
			transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49600)).gameObject.SetActive(false);
			for (int i = 0; i < 8; i++)
			{
				Transform item = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49670) + i);
				Vector3 position = item.localPosition;
				slideTargetX.Add(position.x);
				// Each row is pushed 1760 units right of its rest position. For example, a row
				// resting at x = 100 starts at 1860 and tweens back to 100.
				item.localPosition = position + new Vector3(1760f, 0f, 0f);
				slideItems.Add(item);
				// Each tween lasts 0.2 s and waits 0.1 s per index, so row 0 starts at once and
				// row 7 starts at 0.7 s and lands at 0.9 s.
				slideItems[i].DOLocalMoveX(slideTargetX[i], 0.2f, false).SetDelay(0.1f * i);
			}
		}
		else
		{
			transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49522)).gameObject.SetActive(false);
			transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49600)).gameObject.SetActive(true);
			for (int i = 0; i < 8; i++)
			{
				Transform item = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49780) + i);
				Vector3 position = item.localPosition;
				slideTargetX.Add(position.x);
				item.localPosition = position + new Vector3(1760f, 0f, 0f);
				slideItems.Add(item);
				slideItems[i].DOLocalMoveX(slideTargetX[i], 0.2f, false).SetDelay(0.1f * i);
			}
		}

		// Loads three star sprites whose names end in 1, 2 and 3 into starSprites indices 0 to 2.
		for (int i = 0; i < 3; i++)
		{
			starSprites.Add(AtlasManager.LoadSprite(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49882) + (i + 1)));
		}

		// The "as" cast leaves a prefab field null if the loaded asset is not a GameObject.
		itemPrefab = AssetManager.Load(ResourcePath.UIItemPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49932)) as GameObject;
		itemPrefabB = AssetManager.Load(ResourcePath.UIItemPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(49978)) as GameObject;
		itemPrefabC = AssetManager.Load(ResourcePath.UIItemPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50030)) as GameObject;
		winIcon = AtlasManager.LoadSprite(ResourcePath.BattleIco(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50078)));
		failIcon = AtlasManager.LoadSprite(ResourcePath.BattleIco(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(50100)));

		AddButtonListeners();

		// Only PVP games add to GlobalData.sceneTimes and pass the battle room's aircraft list to
		// GetAirPlaneLt.
		if (GameInfo.gameType == GameType.PVP)
		{
			GlobalData.sceneTimes++;
			GlobalData.instance.GetAirPlaneLt(Singleton<BattleRoom>.Instance.m_aircrafts);
		}

		// Finds the highest level number by removing LEVEL_PREFIX from each id and parsing the
		// rest. For example, remainders 3, 12 and 7 leave m_maxLevelId at 12. With no ids, or none
		// above zero, it stays 0.
		string[] levelIds = ConfigManager.GetLevelIds();
		for (int i = 0; i < levelIds.Length; i++)
		{
			string levelId = levelIds[i].Replace(ConfigManager.LEVEL_PREFIX, string.Empty);
			int value = 0;
			try
			{
				value = int.Parse(levelId);
			}
			catch (Exception)
			{
				// A remainder that is not an integer makes int.Parse throw, and the rethrow ends
				// Create at that point.
				throw;
			}
			if (value > m_maxLevelId)
			{
				m_maxLevelId = value;
			}
		}
	}

	#endregion

	#region UI函数

	/// <summary>
	/// 添加按钮监听事件
	/// </summary>
	private void AddButtonListeners()
	{
		// Create must have assigned all four buttons before this runs, or these calls hit null
		// references.
		rate.onClick.AddListener(OnRateClick);
		continueButton.onClick.AddListener(ShowPanel);
		rateYesButton.onClick.AddListener(OnRateYesClick);
		rateNoButton.onClick.AddListener(OnRateNoClick);
	}

	#endregion

}
