/*
 * Drives the top bar shared by the game's menus: diamond and gold totals, a network icon with the
 * ping, a loading indicator, and a title with a back button. Create looks up the child objects by
 * path, wires the button handlers, loads the signal sprites, and subscribes to player-info and
 * UI-change events; OnDestroy removes those subscriptions. Each UpdateChild call refreshes the
 * network icon and the loading indicator. When the current UI changes, OnUIChanged sets the title
 * from the panel's path, shows or hides the title block, and rebinds the back button to
 * PlayPanelBack for that panel.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngineExt;

public class TitlePanel : UIControllerBase
{
    private bool isTitlePanelActive;
    private bool isLimitPanelActive;
    private Transform m_titleContext;
    /// <summary>
    /// Static, so every TitlePanel instance shares these two fields, and the instance whose Create
    /// ran last decides which Text objects they point to.
    /// </summary>
    [HideInInspector]
    public static Text m_title;
    [HideInInspector]
    public static Text m_lv;
    private Transform m_playerInfo;
    private Button m_backBtn;
    private Transform m_playerInfoDetail;
    private Transform m_optionBtn;
    private Image m_connectionIco;
    private Transform m_status;
    private Text m_connectionSign;
    private Button m_MenuBtn;
    private Image m_loadingIco;
    private Text m_loadingText;
    /// <summary>
    /// True after a local-network reading and false after a carrier reading. When the network is
    /// unreachable, Upddate returns before touching this field, so it keeps its previous value.
    /// </summary>
    private bool isConnected;
    /// <summary>
    /// Three sprites per connection type, one for each ping band Upddate distinguishes.
    /// </summary>
    private Sprite[] wifiSpriteArry = new Sprite[3];
    private Sprite[] moblieSpriteArry = new Sprite[3];

    public override void Create()
    {
        base.Create();
        m_titleContext = transform.Find("TitleContext");
        m_title = m_titleContext.Find("TitleInfo").GetComponent<Text>();
        m_playerInfo = m_title.transform.Find("PlayerInfo");
        m_lv = m_playerInfo.Find("Level").GetComponent<Text>();
        m_backBtn = m_titleContext.Find("BackBtn").GetComponent<Button>();
        m_playerInfoDetail = transform.Find("PlayerInfoDetail");
        m_optionBtn = transform.Find("OptionBtn");
        m_connectionIco = transform.Find("Status").GetComponent<Image>();
        m_status = m_connectionIco.transform.Find("State");
        m_connectionSign = m_status.Find("Sign").GetComponent<Text>();
        m_MenuBtn = transform.Find("MenuBtn").GetComponent<Button>();
        m_loadingIco = transform.Find("LoadingIco").GetComponent<Image>();
        m_loadingText = transform.Find("Loading").GetComponent<Text>();

        // This runs after m_playerInfoDetail and m_optionBtn are found, because RefreshPlayerMoney
        // looks up its Text components under those two transforms.
        RefreshPlayerMoney();

        m_playerInfoDetail.Find("MoneyContext/Diamond/Add").GetComponent<Button>().onClick.AddListener(delegate
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside);
            // Guest accounts get a two-way popup instead of going straight to the diamond
            // CoinPanel. The first handler opens the user info panel so the player can sign in;
            // the second opens the diamond CoinPanel anyway.
            if (PlayerPrefData.AccountType == (int)Protocols.AccountType.Guest)
            {
                UIManager.ShowPopup(PopupType.Choose, StringManager.GetString("游客账号无法进行此操作，现在登录吗？"), delegate
                {
                    UIManager.CloseUI(UIInfo.ChoosePopup);
                    UIManager.ShowUI(UIInfo.UserInfoPanel, true);
                    // The component is read from the current controller after ShowUI, so these two
                    // lines must stay in this order to reach the user info panel that was just
                    // shown.
                    UserInfoPanel userInfoPanel = UIManager.Instance.m_currentController.GetComponent<UserInfoPanel>();
                    userInfoPanel.SetUserInfoPanel(PlayerManager.Instance.PlayerInfo, PlayerManager.Instance.ScoreDataList);
                    userInfoPanel.TipAccount();
                },
                delegate
                {
                    UIManager.CloseUI(UIInfo.ChoosePopup);
                    UIManager.Instance.moneyType = MoneyType.Diamond;
                    UIManager.ShowUI(UIInfo.CoinPanel);
                }, false);
            }
            else
            {
                UIManager.Instance.moneyType = MoneyType.Diamond;
                UIManager.ShowUI(UIInfo.CoinPanel);
            }
        });

        // The gold add button sits under m_optionBtn, while the diamond one sits under
        // m_playerInfoDetail.
        m_optionBtn.Find("MoneyContext/Gold/Add").GetComponent<Button>().onClick.AddListener(delegate
        {
            UIManager.Instance.moneyType = MoneyType.Gold;
            UIManager.ShowUI(UIInfo.CoinPanel);
            GameMain.PlaySound(GlobalVar.AudioId.Inside);
        });

        m_connectionIco.GetComponent<Button>().onClick.AddListener(delegate
        {
            // Clicking the network icon shows or hides the ping text block.
            m_status.gameObject.SetActive(!m_status.gameObject.activeSelf);
            GameMain.PlaySound(GlobalVar.AudioId.Inside);
        });

        m_MenuBtn.onClick.AddListener(delegate
        {
            UIManager.ShowUI(UIInfo.ExternalSettingPanel);
            GameMain.PlaySound(GlobalVar.AudioId.Appear);
        });

        // Fills index 0 to 2 by appending 1, 2 and 3 to each base path. This must happen before
        // the Upddate call below, which indexes these arrays.
        for (int i = 1; i < wifiSpriteArry.Length + 1; i++)
        {
            wifiSpriteArry[i - 1] = AtlasManager.LoadSprite(ResourcePath.wifiIco + i);
            moblieSpriteArry[i - 1] = AtlasManager.LoadSprite(ResourcePath.mobileIco + i);
        }

        PlayerManager.Instance.onPlayerInfoChanged.AddListener(RefreshPlayerInfoList);
        Upddate();

        UIManager.Instance.uiChanged.AddListener(OnUIChanged);
    }

    /// <summary>
    /// Removes the exact listeners Create added; otherwise the PlayerManager and UIManager events
    /// would keep calling into a destroyed panel.
    /// </summary>
    private void OnDestroy()
    {
        PlayerManager.Instance.onPlayerInfoChanged.RemoveListener(RefreshPlayerInfoList);
        UIManager.Instance.uiChanged.RemoveListener(OnUIChanged);
    }

    private void RefreshPlayerInfoList()
    {
        RefreshPlayerMoney();
    }

    /// <summary>
    /// 钻石和金币的收集管理
    /// </summary>
    private void RefreshPlayerMoney()
    {
        string diamondBuffer;
        int diamondNumber = PlayerManager.Instance.PlayerData.diamond;
        // Values under 100 are shown as they are. At 100 and above the value is divided by 1000
        // and gets a "K" suffix, so 250 shows as "0.25K".
        if (PlayerManager.Instance.PlayerData.diamond < 100)
        {
            diamondBuffer = diamondNumber.ToString();
        }
        else
        {
            diamondBuffer = string.Format("{0:0.##}K", PlayerManager.Instance.PlayerData.diamond / 1000f);
        }

        string goldBuffer;
        // Gold uses the same rule as diamonds: 99 shows as "99", 1500 as "1.5K", and 2000 as "2K",
        // because the "0.##" format drops trailing zeros.
        int goldNumber = PlayerManager.Instance.PlayerData.gold;
        if (PlayerManager.Instance.PlayerData.gold < 100)
        {
            goldBuffer = goldNumber.ToString();
        }
        else
        {
            goldBuffer = string.Format("{0:0.##}K", PlayerManager.Instance.PlayerData.gold / 1000f);
        }
        // The Text components are looked up by path on every refresh rather than cached.
        m_playerInfoDetail.Find("MoneyContext/Diamond/Money").GetComponent<Text>().text = diamondBuffer;
        m_optionBtn.Find("MoneyContext/Gold/Money").GetComponent<Text>().text = goldBuffer;
    }

    public override void UpdateChild()
    {
        base.UpdateChild();
        // On each call, the network reading is refreshed first and then the loading indicator.
        Upddate();
        UpdateGameLoadingData();
    }

    private void UpdateGameLoadingData()
    {
        // The fill stays at 1, so the icon is drawn full and the text reads "100%".
        float buffer = 1;
        m_loadingText.text = buffer * 100 + "%";
        m_loadingIco.fillAmount = buffer;
        return;
    }

    private void Upddate()
    {
        // With no network, the no-signal icon and text are shown and the method returns before the
        // ping is read.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            m_connectionIco.overrideSprite = AtlasManager.LoadSprite(ResourcePath.CommonIco(CommonIcoID.NoSignal));
            m_connectionSign.text = StringManager.GetString("未连接");
            return;
        }

        // Carrier data selects the mobile sprites and a local network selects the wifi sprites.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            isConnected = false;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            isConnected = true;
        }

        // The localized format string receives the ping delay from PlayerManager in milliseconds.
        string ping = StringManager.GetString("{0}ms");
        long pingNum = PlayerManager.Instance.PingDelay;
        string pingBuffer = string.Format(ping, pingNum.ToString());
        m_connectionSign.text = pingBuffer;

        // Ping bands pick the sprite index: under 300 gives 0, 300 to 999 gives 1, and 1000 or
        // more gives 2. For example, 450 ms on wifi shows wifiSpriteArry[1].
        if (PlayerManager.Instance.PingDelay < 300)
        {
            m_connectionIco.overrideSprite = isConnected ? wifiSpriteArry[0] : moblieSpriteArry[0];
        }
        else if (PlayerManager.Instance.PingDelay < 1000)
        {
            m_connectionIco.overrideSprite = isConnected ? wifiSpriteArry[1] : moblieSpriteArry[1];
        }
        else
        {
            m_connectionIco.overrideSprite = isConnected ? wifiSpriteArry[2] : moblieSpriteArry[2];
        }
    }

    /// <summary>
    /// 监听界面发生变化
    /// </summary>
    private void OnUIChanged()
    {
        // Panels are matched by comparing their path with the known UIInfo entries. A path that
        // matches none of them leaves both flags and the title as they were after the previous
        // change.
        UIPanelData uilData = UIManager.Instance.m_currentController.panelInfo;
        if (uilData.path == UIInfo.MainPanel.path)
        {
            isTitlePanelActive = false;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.HangarPanel.path)
        {
            m_title.text = StringManager.GetString("拥有的载具");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.ServicePanel.path)
        {
            m_title.text = StringManager.GetString("购物中心");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.SocialPanel.path)
        {
            m_title.text = StringManager.GetString("社交中心");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.ShopPanel.path)
        {
            m_title.text = StringManager.GetString("装备商店");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.SkillPanel.path)
        {
            m_title.text = "Skill";
            isTitlePanelActive = true;
        }
        else if (uilData.path == UIInfo.MedalPanel.path)
        {
            m_title.text = StringManager.GetString("勋章");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.RankListPanel.path)
        {
            m_title.text = StringManager.GetString("豪杰排名");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.ExternalSettingPanel.path)
        {
            m_title.text = StringManager.GetString("游戏设置");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.PlanePaintPanel.path)
        {
            m_title.text = StringManager.GetString("涂装");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.UserInfoPanel.path)
        {
            m_title.text = StringManager.GetString("游戏记录");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.PersonalGamePanel.path)
        {
            m_title.text = StringManager.GetString("玩家信息");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.PersonalReadyPanel.path)
        {
            m_title.text = StringManager.GetString("个人准备");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        else if (uilData.path == UIInfo.PlaneDetailPanel.path)
        {
            // For the plane detail panel the title block is shown, but its text is left as it was.
            isTitlePanelActive = true;
            isLimitPanelActive = true;
        }
        else if (uilData.path == UIInfo.MultiplayerReadyPanel.path)
        {
            m_title.text = StringManager.GetString("多人准备");
            isTitlePanelActive = true;
            isLimitPanelActive = false;
        }
        m_titleContext.gameObject.SetActive(isTitlePanelActive);
        // The player-info row under the title is hidden on every UI change, whichever panel is
        // current.
        m_playerInfo.gameObject.SetActive(false);

        if (!isTitlePanelActive)
        {
            return;
        }

        // Clearing the listeners first keeps only one back handler. The new handler captures
        // uilData, so it always acts on the panel that was current when this change happened.
        m_backBtn.onClick.RemoveAllListeners();
        m_backBtn.onClick.AddListener(delegate
        {
            PlayPanelBack(uilData);
        });
    }

    /// <summary>
    /// Static because it uses only UIManager and the panel data it is given. Leaving the
    /// multiplayer ready panel calls QuitTeam on the component found on m_NoPopcurrentController.
    /// </summary>
    private static void PlayPanelBack(UIPanelData uilData)
    {
        if (uilData.path == UIInfo.MultiplayerReadyPanel.path)
        {
            GameMain.PlaySound(GlobalVar.AudioId.Disappear);
            MultiplayerReadyPanel multiplayerReadyPanel = UIManager.Instance.m_NoPopcurrentController.GetComponent<MultiplayerReadyPanel>();
            multiplayerReadyPanel.QuitTeam();
        }
        else if (uilData.path == UIInfo.ServicePanel.path)
        {
            // ServicePanel keeps a list of callbacks for stepping back through its sub-views. Back
            // runs the last one and then removes it, so with three entries it calls index 2 and
            // then removes index 2. With an empty list, the service panel itself is closed.
            int recordCount = ServicePanel.RecordPanelList.Count;
            if (recordCount > 0)
            {
                ServicePanel.RecordPanelList[recordCount - 1]();
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
                // The removal uses the index computed before the callback ran; this check only
                // makes sure the list is not empty at that point.
                if (ServicePanel.RecordPanelList.Count > 0)
                {
                    ServicePanel.RecordPanelList.RemoveAt(recordCount - 1);
                }
            }
            else
            {
                GameMain.PlaySound(GlobalVar.AudioId.Disappear);
                UIManager.CloseUI(UIManager.Instance.m_currentController.panelInfo);
            }
        }
        else
        {
            GameMain.PlaySound(GlobalVar.AudioId.Disappear);
            UIManager.CloseUI(UIManager.Instance.m_currentController.panelInfo);
        }
    }
}
