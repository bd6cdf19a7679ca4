/*
 * Shows the PVP loading screen. When enabled, it resets the bar, shows the map name and a random
 * tip, and rebuilds two avatar columns from the scene manager's player list, seeding
 * m_PlayerProgresses with a zero entry per human player. OnLoadProgress, fired by the battle room,
 * tweens single entries toward reported values, and Update averages them each frame into the bar
 * and percentage text while rotating tips every five seconds. On battle start the panel hides
 * itself after a delay and destroys the scene's planet object. Awake must run first, since
 * everything else uses the references it caches.
 */
using Protocols;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// PVP中的加载面板
/// </summary>
public class LoadingPanelForPvp : MonoBehaviour
{
    /// <summary>
    /// 左侧玩家列表
    /// </summary>
    private Transform m_LeftPlayerList;
    /// <summary>
    /// 右侧玩家列表
    /// </summary>
    private Transform m_RightPlayerList;
    /// <summary>
    /// 提示文本
    /// </summary>
    private Text m_TipsText;
    /// <summary>
    /// 点击切换提示
    /// </summary>
    private Button m_BGButton;
    /// <summary>
    /// 观察者图片
    /// </summary>
    private Transform m_Watcher;
    /// <summary>
    /// 加载进度条
    /// </summary>
    private Slider m_LoadingProgress;
    /// <summary>
    /// 加载进度文本
    /// </summary>
    private Text m_CountDownText;
    /// <summary>
    /// 玩家的进度哈希表
    /// </summary>
    private Dictionary<long, int> m_PlayerProgresses = new Dictionary<long, int>();
    /// <summary>
    /// 进度动画及隐藏面板的延迟时长
    /// </summary>
    private float m_CurrentProgress;
    /// <summary>
    /// 左侧玩家模板
    /// </summary>
    private GameObject m_LeftPlayerTemplate;
    /// <summary>
    /// 右侧玩家模板
    /// </summary>
    private GameObject m_RightPlayerTemplate;
    /// <summary>
    /// 加载背景图片
    /// </summary>
    private Image m_Background;
    /// <summary>
    /// 房间皮肤1
    /// </summary>
    private Transform m_RoomSkin1;
    /// <summary>
    /// 房间皮肤2
    /// </summary>
    private Transform m_RoomSkin2;
    /// <summary>
    /// 自己的加载进度文本
    /// </summary>
    private Text m_Text1;
    /// <summary>
    /// 多少玩家正在加载文本2
    /// </summary>
    private Text m_Text2;
    /// <summary>
    /// 地图文本
    /// </summary>
    private Text m_AREABorBATTLEFIELD;
    /// <summary>
    /// 我自己的信息
    /// </summary>
    private PlayerBattleInfo m_MyPlayerInfo;
    /// <summary>
    /// 提示切换计时
    /// </summary>
    private float m_CurrentTime;
    /// <summary>
    /// 左侧大图标中自己的头像框
    /// </summary>
    private Sprite m_WLPlanet;
    /// <summary>
    /// 左侧大图标中其他玩家的头像框
    /// </summary>
    private Sprite m_BigAvatar;
    /// <summary>
    /// 小图标中自己的头像框
    /// </summary>
    private Sprite m_DefaultHead;
    /// <summary>
    /// 小图标中其他玩家的头像框
    /// </summary>
    private Sprite m_PlayerRed;
    /// <summary>
    /// 右侧大图标的头像框
    /// </summary>
    private Sprite m_NormalBlue;
    /// <summary>
    /// 组队模式的观察者图片
    /// </summary>
    private Sprite m_CliCKICo;
    /// <summary>
    /// 非组队模式的观察者图片
    /// </summary>
    private Sprite m_Purple;
    /// <summary>
    /// 组队模式的背景
    /// </summary>
    private Sprite m_ClickICo;
    /// <summary>
    /// 非组队模式的背景
    /// </summary>
    private Sprite m_NormalBackground;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Awake()
    {
        // Child lookups use exact hierarchy names, so if a node is renamed in the prefab, Find
        // returns null and the GetComponent call or later use throws.
        m_LeftPlayerList = transform.Find("FriendsList left");
        m_RightPlayerList = transform.Find("FriendsList right");
        m_LoadingProgress = transform.Find("@loading_bar (2)").GetComponent<Slider>();
        m_BGButton = transform.Find("@Text (1)").GetComponent<Button>();
        m_TipsText = m_BGButton.transform.Find("Hint/@text").GetComponent<Text>();
        m_CountDownText = m_BGButton.transform.Find("ProgressText").GetComponent<Text>();
        m_Background = transform.Find("@bg").GetComponent<Image>();
        m_Watcher = m_Background.transform.Find("Watcher");
        m_RoomSkin1 = m_Background.transform.Find("IMG_lanled");
        m_RoomSkin2 = m_Background.transform.Find("IMG_hchuang");
        m_Text1 = transform.Find("loadingIng").GetComponent<Text>();
        m_Text2 = transform.Find("loadingIng").GetComponent<Text>();
        m_AREABorBATTLEFIELD = transform.Find("Text (3)").GetComponent<Text>();
        // Both columns instantiate the same loaded prefab. The left/right look comes from the
        // frame sprite that CreatePlayerItem assigns, not from the template.
        m_LeftPlayerTemplate = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "Loading_Avatar.prefab") as GameObject;
        m_RightPlayerTemplate = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "Loading_Avatar.prefab") as GameObject;
        // Tapping the background shows a new random tip without resetting m_CurrentTime, so the
        // next automatic change still follows the five-second schedule.
        m_BGButton.onClick.AddListener(RefreshTips);
        // These subscriptions drive the panel from outside: load progress reports feed
        // m_PlayerProgresses, and the battle start schedules hiding.
        Singleton<BattleRoom>.Instance.onLoadBattleSceneEvent.AddListener(OnLoadProgress);
        Singleton<BattleRoom>.Instance.onBattleStart.AddListener(OnBattleStart);
        // The sprites are loaded once here and only assigned as overrideSprite later, choosing
        // frames, the watcher image and the background by mode.
        m_WLPlanet = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("process"));
        m_BigAvatar = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("IMG_slparty_tux_me"));
        m_DefaultHead = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("IMG_slparty_tux_LU"));
        m_PlayerRed = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("guanzhongsection_img01"));
        m_NormalBlue = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("IMG_lvpui_normal"));
        m_CliCKICo = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("IMG_lvjinqiu"));
        m_Purple = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("IMG_lvalpqiu_#ma3"));
        m_ClickICo = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("IMG_mzbg5"));
        m_NormalBackground = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.BattleIco("IMG_red_#ma1"));
    }


    /// <summary>
    /// 随机刷新提示
    /// </summary>
    private void RefreshTips()
    {
        /// <summary>
        /// 所有的提示id
        /// </summary>
        string[] strings = ConfigManager.GetTipsIds();
        // Random.Range with int arguments excludes the upper bound, so the index lies in
        // 0..Length-1; with three ids it picks 0, 1 or 2.
        string ss = ConfigManager.GetTipsConfig(strings[UnityEngine.Random.Range(0, strings.Length)]).Desc;
        m_TipsText.text = ss;
    }
    /// <summary>
    /// 启用
    /// </summary>
    public void OnEnable()
    {
        // 重置加载进度条
        m_LoadingProgress.value = 0;
        // The map name is read from the scene manager's current mapID each time the panel is
        // enabled, before the player list is rebuilt.
        this.m_AREABorBATTLEFIELD.text = ConfigManager.GetMapConfig(SingletonTemplate<MySceneManager>.Instance.mapID).ShowName;
        // 刷新左右玩家列表
        RefreshPlayerList();
        // 显示Tips
        RefreshTips();
    }
    /// <summary>
    /// 禁用
    /// </summary>
    public void OnDisable()
    {
    }
    /// <summary>
    /// 每帧更新
    /// </summary>
    public void Update()
    {
        /// <summary>
        /// 总的进度
        /// </summary>
        float totalProgress = 0;

        // Only human players have entries, so AI players never count toward the average.
        foreach (KeyValuePair<long, int> kv in this.m_PlayerProgresses)
        {
            // The local player's own percentage goes into m_Text1 through the localized format
            // string. If the local player has no entry, the text keeps its previous value.
            if (kv.Key == Singleton<PlayerManager>.Instance.PlayerID)
            {
                this.m_Text1.text = string.Format(StringManager.GetString("StartWatchTips"),Utility.ColorText(Palette.Yellow_Progress, kv.Value + "%"));
            }
            totalProgress = totalProgress + kv.Value;
        }
        // The average is truncated to a whole percent before being stored. For example, entries 40
        // and 75 give 115 / 2 = 57.5, so the bar gets 57 and the text reads "57%".
        this.m_LoadingProgress.value = (float)((int)(totalProgress / this.m_PlayerProgresses.Count));
        this.m_CountDownText.text = (int)(totalProgress / this.m_PlayerProgresses.Count) + "%";

        // m_CurrentTime accumulates frame time. Once it reaches 5 seconds it is set back to zero
        // and a new tip is drawn, so any time past 5 is dropped.
        m_CurrentTime += Time.deltaTime;
        if (this.m_CurrentTime - 5f >= 0)
        {
            this.m_CurrentTime = 0f;
            this.RefreshTips();
        }
    }
    /// <summary>
    /// 刷新玩家列表
    /// </summary>
    private void RefreshPlayerList()
    {
        // Clearing first discards progress from the previous match, and every tracked player
        // restarts at 0.
        this.m_PlayerProgresses.Clear();
        /// <summary>
        /// 左侧玩家Transform组件
        /// </summary>
        IEnumerator en1 =this.m_LeftPlayerList.GetEnumerator();
        Transform v1;
        // Object.Destroy is deferred to the end of the frame, so enumerating children while
        // destroying them still visits each one. The old items disappear only after the new ones
        // below have been added.
        while (en1.MoveNext())
        {
            v1 = (Transform)en1.Current;
            UnityEngine.Object.Destroy(v1.gameObject);
        }
        /// <summary>
        /// 右侧玩家Transform组件
        /// </summary>
        IEnumerator en2 = this.m_RightPlayerList.GetEnumerator();
        Transform v2;
        while (en2.MoveNext())
        {
            v2 = (Transform)en2.Current;
            UnityEngine.Object.Destroy(v2.gameObject);
        }
        /// <summary>
        /// 垂直排序
        /// </summary>
        VerticalLayoutGroup component = this.m_LeftPlayerList.GetComponent<VerticalLayoutGroup>();
        /// <summary>
        /// 垂直排序
        /// </summary>
        VerticalLayoutGroup component2 = this.m_RightPlayerList.GetComponent<VerticalLayoutGroup>();
        /// <summary>
        /// 如果这个地图有超过6个玩家
        /// </summary>
        if (SingletonTemplate<MySceneManager>.Inst().playerList.Count > 6)
        {
            // More than six players tightens both columns: seven players use spacing 34, while six
            // or fewer use 65.
            component.spacing = 34f;
            component2.spacing = 34f;
        }
        else
        {
            component.spacing = 65f;
            component2.spacing = 65f;
        }
        // The loop stops at the first entry matching the local player id. m_MyPlayerInfo must be
        // set before items are built, because the camp split and the own-frame choice both read
        // it.
        foreach (PlayerBattleInfo current in SingletonTemplate<MySceneManager>.Inst().playerList)
        {
            /// <summary>
            /// 如果是自己
            /// </summary>
            if (current.id == Singleton<PlayerManager>.Instance.PlayerID)
            {
                this.m_MyPlayerInfo = current;
                break;
            }
        }

        for (int i = 0; i < SingletonTemplate<MySceneManager>.Inst().playerList.Count; i++)
        {
            /// <summary>
            /// 当前玩家
            /// </summary>
            PlayerBattleInfo playerxinxi2 = SingletonTemplate<MySceneManager>.Inst().playerList[i];
            // The watcher and background sprites are assigned inside the loop, once per player,
            // with the same values each time for a given mode.
            if (GameInfo.teamType == TeamType.Team)
            {
                this.m_Watcher.GetComponent<Image>().overrideSprite = this.m_CliCKICo;
                this.m_Background.overrideSprite = this.m_ClickICo;
                // In team mode the columns split by camp: the local player's camp goes left with
                // big icons, and every other camp goes right.
                if (playerxinxi2.camp == this.m_MyPlayerInfo.camp)
                {
                    this.CreatePlayerItem(this.m_LeftPlayerTemplate, playerxinxi2, this.m_LeftPlayerList, true, true);
                }
                else
                {
                    this.CreatePlayerItem(this.m_RightPlayerTemplate, playerxinxi2, this.m_RightPlayerList, false, true);
                }
            }
            else
            {
                this.m_Watcher.GetComponent<Image>().overrideSprite = this.m_Purple;
                this.m_Background.overrideSprite = this.m_NormalBackground;
                // Without teams, players alternate by list index with small icons: indexes 0, 2
                // and 4 go left, and 1, 3 and 5 go right.
                if (i % 2 == 0)
                {
                    this.CreatePlayerItem(this.m_LeftPlayerTemplate, playerxinxi2, this.m_LeftPlayerList, true, false);
                }
                else
                {
                    this.CreatePlayerItem(this.m_RightPlayerTemplate, playerxinxi2, this.m_RightPlayerList, false, false);
                }
            }
            // The key check skips repeated ids, and AI players get no entry. As a result, only
            // human players are averaged and only they can be tweened by OnLoadProgress.
            if (!this.m_PlayerProgresses.ContainsKey(playerxinxi2.id) && !playerxinxi2.isAI)
            {
                this.m_PlayerProgresses.Add(playerxinxi2.id, 0);
            }
        }
    }
    /// <summary>
    /// 创建玩家头像
    /// </summary>
    /// <param name="template">模板</param>
    /// <param name="player">玩家信息</param>
    /// <param name="parent">所在列表</param>
    /// <param name="isRed">是否在左侧</param>
    /// <param name="bigIcon">是否大图标</param>
    private void CreatePlayerItem(GameObject template, PlayerBattleInfo player, Transform parent, bool isRed, bool bigIcon)
    {
        // The aircraft config is fetched before the paint check, but its Icon is used only when no
        // paint is set; a paint id replaces the aircraft icon.
        AircraftConfig aircraftConfig = ConfigManager.GetAircraftConfig(player.aircraft_info.aircraft_id);
        /// <summary>
        /// 飞机Sprite
        /// </summary>
        Sprite sprite2 = null;
        if (!string.IsNullOrEmpty(player.aircraft_info.paint))
        {
            /// <summary>
            /// 涂装的配置
            /// </summary>
            PaintConfig colorPicker = ConfigManager.GetPaintConfig(player.aircraft_info.paint);
            sprite2 = UnityEngineExt.AtlasManager.LoadSprite(colorPicker.Icon);
        }
        else
        {
            sprite2 = UnityEngineExt.AtlasManager.LoadSprite(aircraftConfig.Icon);
        }
        /// <summary>
        /// 创建的面板
        /// </summary>
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(template);
        // SetParent with worldPositionStays false keeps the prefab's local layout, so the parent's
        // VerticalLayoutGroup can place the item.
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.Find("@avatar_light/Image (1)").GetComponent<Image>().overrideSprite = sprite2;
        gameObject.transform.Find("@avatar_light/@name").GetComponent<Text>().text = player.name;
        /// <summary>
        /// 头像配置
        /// </summary>
        AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(player.avatar);
        /// <summary>
        /// 头像精灵
        /// </summary>
        Sprite sprite = UnityEngineExt.AtlasManager.LoadSprite(avatarConfig.IcoPath);
        gameObject.transform.Find("@avatar_light/avatar").GetComponent<Image>().overrideSprite = sprite;
        gameObject.transform.Find("@TOP/@Num (1)").GetComponent<Text>().text = player.level.ToString();
        /// <summary>
        /// 评分文本组件
        /// </summary>
        Text component2 = gameObject.transform.Find("@TOP/@Num").GetComponent<Text>();
        // The rating block is shown only when Utility.GetPercent does not return exactly 100. In
        // that case GetRatingText builds its color-tagged label.
        if (Utility.GetPercent(player.rating) != 100f)
        {
            component2.transform.parent.gameObject.SetActive(true);
            Utility.SetTOPTextColor(component2, Utility.GetPercent(player.rating), GetRatingText(player.rating));
        }
        else
        {
            component2.transform.parent.gameObject.SetActive(false);
        }
        /// <summary>
        /// 头像框图片组件
        /// </summary>
        Image component = gameObject.transform.Find("@avatar_light/Image").GetComponent<Image>();
        // Small icons get an own or other frame. Big icons on the right always get one frame, and
        // big icons on the left split again into own versus other. isRed is true for left-column
        // items.
        if (!bigIcon)
        {
            if (player.id == this.m_MyPlayerInfo.id)
            {
                component.overrideSprite = m_DefaultHead;
            }
            else
            {
                component.overrideSprite = m_PlayerRed;
            }
        }
        else if (!isRed)
        {
            component.overrideSprite = m_NormalBlue;
        }
        else if (player.id == this.m_MyPlayerInfo.id)
        {
            component.overrideSprite = m_WLPlanet;
        }
        else
        {
            component.overrideSprite = m_BigAvatar;
        }
    }
    /// <summary>
    /// 加载数据改变
    /// </summary>
    /// <param name="obj"></param>
    private void OnLoadProgress(NtfLoadReady obj)
    {
        // The tween reads and writes the entry for obj.id, so the id needs to be a key added by
        // RefreshPlayerList. The value moves from its current level to obj.progress over
        // m_CurrentProgress seconds, the same value used as the hide delay in OnBattleStart.
        DOTween.To(() => this.m_PlayerProgresses[obj.id], delegate(int x)
        {
            this.m_PlayerProgresses[obj.id] = x;
        }, obj.progress, this.m_CurrentProgress);
        Debug.Log("收到了其他玩家的进度" + obj.progress + ":" + obj.id);
    }
    /// <summary>
    /// 战斗开始
    /// </summary>
    private void OnBattleStart()
    {
        // Hiding is deferred by m_CurrentProgress seconds through a coroutine on this component,
        // the same length as each progress tween.
        base.StartCoroutine(UIManager.DelayToInvokeDo(delegate
        {
            this.gameObject.SetActive(false);
            // Unity's object truth test is false both for a missing reference and for an already
            // destroyed object, so the planet object is destroyed only while it still exists.
            if (SingletonTemplate<MySceneManager>.Instance.m_planetGameobject)
            {
                UnityEngine.Object.Destroy(SingletonTemplate<MySceneManager>.Instance.m_planetGameobject);
            }
        }, this.m_CurrentProgress));
    }
    /// <summary>
    /// 评分加成文本
    /// </summary>
    /// <param name="p_Num"> 评分 </param>
    /// <returns></returns>
    private string GetRatingText(int p_Num)
    {
        /// <summary>
        /// 输出结果
        /// </summary>
        string result;
        // Negative ratings show their magnitude with a minus sign; for example, -12 gives the
        // color tag followed by "-12". Zero and above go through Utility.GetPercent.
        if (p_Num < 0)
        {
            result = "<color=#4FD2FF>-" + Mathf.Abs(p_Num);
        }
        else
        {
            float percent = Utility.GetPercent(p_Num);
            // A percent of exactly 100 yields only the color tag, which is the same case where
            // CreatePlayerItem hides the rating block.
            if (percent == 100f)
            {
                result = "<color=#FF2626>";
            }
            else
            {
                // Other percents are truncated and signed; for example, 12.7 becomes "+12%".
                result = "<color=#ff842e>+" + (int)Utility.GetPercent(p_Num) + "%";
            }
        }
        return result;
    }
}
