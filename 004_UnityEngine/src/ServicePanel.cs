/*
 * A tabbed service screen: four bottom toggles (news, strategy, help, customer service) choose
 * which content panel under ClipPanel is visible. Create caches the hierarchy by path, wires the
 * listeners through AddEvents and must run before Show, since every handler uses those cached
 * transforms. When a toggle turns on, its handler clears the shared static RecordPanelList, resets
 * that tab's sub-pages, calls SetPanelActive, enlarges its label and makes the toggle
 * non-interactable. When it turns off, the handler restores the small faded label. The gift panel
 * slides in on Show and out on Hide, and it is hidden while the service tab is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ServicePanel : UIControllerBase {
    private Transform m_bottomPanel;
    /// <summary>
    /// The toggles are static and exposed through the static getters below, so they point at
    /// whatever the most recent Create call found.
    /// </summary>
    private static Toggle m_NewsTog;
    private static Toggle m_strategyTog;
    private static Toggle m_helpTog;
    private static Toggle m_serviceTog;
    private Transform m_red;
    private Transform m_clipPanel;
    private Transform m_newsPanel;
    private Transform m_newsItemPage;
    private Transform m_newsDetailPage;
    private Transform m_strategyPanel;
    private Transform m_strategyItemPage;
    private Transform m_orderPanel;
    private Transform m_systemPanel;
    private Transform m_strategyDetailPage;
    private Transform m_helpPanel;
    private Transform m_helpRoot;
    private Transform m_helpDetailPage;
    private Transform m_helpButtons;
    private Button m_backHomeBtn;
    private Button m_backBtn;
    private Button m_sureBtn;
    /// <summary>
    /// Create appends three buttons on each run without clearing the list first.
    /// </summary>
    public List<Button> m_buttonList = new List<Button>();
    private SetHelpPanel m_helpController;
    private Transform m_customerServicePanel;
    private Transform m_contactText;
    private Transform m_serviceReminder;
    private Transform m_serviceBtns;
    private Transform m_serviceTexts;
    private Transform m_serviceRoot;
    private Transform m_GiftPanel;
    private Toggle m_scrollToggle;
    /// <summary>
    /// Static, so every instance shares it. A tab turning on or back-home clears it, the back
    /// button removes its last entry, and nothing in this class invokes the actions.
    /// </summary>
    private static List<System.Action> m_recordPanelList = new List<System.Action>();
    /// <summary>
    /// The gift panel's world y position, recorded in Create, which Show animates back to.
    /// </summary>
    private float m_showPos;

    public static List<System.Action> RecordPanelList {
        get { return m_recordPanelList; }
        set { m_recordPanelList = value; }
    }

    public static Toggle NewsTog {
        get { return m_NewsTog; }
    }

    public static Toggle StrategyTog {
        get { return m_strategyTog; }
    }

    public static Toggle HelpTog {
        get { return m_helpTog; }
    }

    public static Toggle ServiceTog {
        get { return m_serviceTog; }
    }

    public override void Create() {
        AspectRatioFitter aspectRatioFitter = transform.Find("Background").GetComponent<AspectRatioFitter>();
        aspectRatioFitter.enabled = true;

        base.Create();

        m_bottomPanel = transform.Find("BottomPanel");
        m_NewsTog = m_bottomPanel.Find("ButtonGroup/NewsTogButton").GetComponent<Toggle>();
        m_strategyTog = m_bottomPanel.Find("ButtonGroup/StrategyTogButton").GetComponent<Toggle>();
        m_helpTog = m_bottomPanel.Find("ButtonGroup/HelpTogButton").GetComponent<Toggle>();
        m_serviceTog = m_bottomPanel.Find("ButtonGroup/ServiceTogButton").GetComponent<Toggle>();
        // The red dot is a child of the service toggle.
        m_red = m_serviceTog.transform.Find("RedPoint");

        m_clipPanel = transform.Find("ClipPanel");
        m_newsPanel = m_clipPanel.Find("NewsPanel");
        m_newsItemPage = m_newsPanel.Find("NewsItemPage");
        m_newsDetailPage = m_newsPanel.Find("NewsDetailPage");

        m_strategyPanel = m_clipPanel.Find("StrategyPanel");
        m_strategyItemPage = m_strategyPanel.Find("StrategyItemPage");
        m_orderPanel = m_strategyPanel.Find("OrderPanel");
        m_systemPanel = m_strategyPanel.Find("SystemPanel");
        m_strategyDetailPage = m_strategyPanel.Find("StrategyDetailPage");

        m_helpPanel = m_clipPanel.Find("HelpPanel");
        m_helpRoot = m_helpPanel.Find("HelpRoot");
        m_helpDetailPage = m_helpPanel.Find("HelpDetailPage");
        m_helpButtons = m_helpPanel.Find("HelpButtons");

        m_backHomeBtn = m_helpButtons.Find("BackHomeBtn").GetComponent<Button>();
        // Entries go in as back-home, back, then the popup's confirm button.
        m_buttonList.Add(m_backHomeBtn);
        m_backBtn = m_backHomeBtn.transform.Find("BackButton").GetComponent<Button>();
        m_buttonList.Add(m_backBtn);
        m_sureBtn = m_backBtn.transform.Find("PopWindow/SureBtn").GetComponent<Button>();
        m_buttonList.Add(m_sureBtn);

        m_helpController = m_helpRoot.GetComponent<SetHelpPanel>();

        m_customerServicePanel = m_clipPanel.Find("CustomerServicePanel");
        m_contactText = m_customerServicePanel.Find("ContactText");
        m_serviceReminder = m_customerServicePanel.Find("Text1");
        m_serviceBtns = m_customerServicePanel.Find("ActionButtons");
        m_serviceTexts = m_customerServicePanel.Find("Images");
        // The service root and gift panel are found directly under this transform rather than
        // under ClipPanel.
        m_serviceRoot = transform.Find("KeFuRoot");
        m_GiftPanel = transform.Find("GiftPanel");

        AddEvents();

        // Read before the hide animation is started, so it holds the position from the loaded
        // layout rather than the hidden -32.
        m_showPos = m_GiftPanel.transform.position.y;
        Utility.PanelTitleAnimation(m_GiftPanel, -32f, false);

        string[] faqIds = ConfigManager.GetFAQIds();
        // With no FAQ ids the help tab is hidden, though its listener stays attached.
        if (faqIds.Length == 0) {
            m_helpTog.gameObject.SetActive(false);
        }
    }

    public override void Show() {
        base.Show();
        Utility.PanelTitleAnimation(m_GiftPanel, m_showPos, true);

        // The red dot shows while NewPost holds the "1" an unread post hint wrote. Any other
        // value, including empty, hides it.
        if (PlayerPrefData.NewPost == "1") {
            m_red.gameObject.SetActive(true);
        } else {
            m_red.gameObject.SetActive(false);
        }

        // Setting isOn to true on a toggle that is already on raises no onValueChanged, so the
        // tab's handler does not rerun and its sub-pages keep their state.
        if (m_scrollToggle == null) {
            m_NewsTog.isOn = true;
        } else {
            m_scrollToggle.isOn = true;
        }

        // Written on every Show, whatever its previous value.
        PlayerPrefData.ServiceHint = "-1";
    }

    public override void Hide() {
        base.Hide();
        Utility.PanelTitleAnimation(m_GiftPanel, -32f, false);
    }

    private void AddEvents() {
        m_NewsTog.onValueChanged.AddListener(OnNewsTogValueChanged);
        m_strategyTog.onValueChanged.AddListener(OnStrategyTogValueChanged);
        m_helpTog.onValueChanged.AddListener(OnHelpTogValueChanged);
        m_serviceTog.onValueChanged.AddListener(OnServiceTogValueChanged);
        m_backHomeBtn.onClick.AddListener(OnBackHomeBtnClick);
        m_backBtn.onClick.AddListener(OnbackBtnClick);
        // The contact text of the service tab opens the feedback form.
        m_contactText.GetComponent<Button>().onClick.AddListener(OnContactTextClick);
    }

    /// <summary>
    /// Each flag drives a panel together with its first page. The gift panel takes the inverse of
    /// service, so (false, false, false, true) shows the service panel, contact text and service
    /// root and hides the gift panel.
    /// </summary>
    private void SetPanelActive(bool news, bool strategy, bool help, bool service) {
        m_newsPanel.gameObject.SetActive(news);
        m_newsItemPage.gameObject.SetActive(news);
        m_strategyPanel.gameObject.SetActive(strategy);
        m_strategyItemPage.gameObject.SetActive(strategy);
        m_helpPanel.gameObject.SetActive(help);
        m_helpRoot.gameObject.SetActive(help);
        m_customerServicePanel.gameObject.SetActive(service);
        m_contactText.gameObject.SetActive(service);
        m_serviceRoot.gameObject.SetActive(service);
        m_GiftPanel.gameObject.SetActive(!service);
    }

    /// <summary>
    /// On: clears history, hides the detail page so news opens on its item list, and shows only
    /// news. The toggle is then made non-interactable so clicking the selected tab does nothing.
    /// </summary>
    private void OnNewsTogValueChanged(bool b) {
        if (b) {
            RecordPanelList.Clear();
            m_newsDetailPage.gameObject.SetActive(!b);
            SetPanelActive(b, !b, !b, !b);
            Text text = m_NewsTog.transform.Find("Text").GetComponent<Text>();
            Utility.SetFontSizeAnimAndColor(text, 60, new Color(1, 1, 1, 1));
            m_NewsTog.interactable = false;
        } else {
            Text text = m_NewsTog.transform.Find("Text").GetComponent<Text>();
            // The unselected style is size 42 at alpha 0.3, against 60 at full alpha when
            // selected.
            Utility.SetFontSizeAnimAndColor(text, 42, new Color(1, 1, 1, 0.3f));
            m_NewsTog.interactable = true;
        }
    }

    private void OnStrategyTogValueChanged(bool b) {
        if (b) {
            RecordPanelList.Clear();
            // Order, system and detail pages are hidden so strategy always opens on its item page.
            m_orderPanel.gameObject.SetActive(!b);
            m_systemPanel.gameObject.SetActive(!b);
            m_strategyDetailPage.gameObject.SetActive(!b);
            SetPanelActive(!b, b, !b, !b);
            Text text = m_strategyTog.transform.Find("Text").GetComponent<Text>();
            Utility.SetFontSizeAnimAndColor(text, 60, new Color(1, 1, 1, 1));
            m_strategyTog.interactable = false;
        } else {
            Text text = m_strategyTog.transform.Find("Text").GetComponent<Text>();
            Utility.SetFontSizeAnimAndColor(text, 42, new Color(1, 1, 1, 0.3f));
            m_strategyTog.interactable = true;
        }
    }

    private void OnHelpTogValueChanged(bool b) {
        if (b) {
            RecordPanelList.Clear();
            m_helpDetailPage.gameObject.SetActive(!b);
            SetPanelActive(!b, !b, b, !b);
            // The help controller is reset so the tab opens on its first page, not on whatever
            // page was last viewed.
            m_helpController.SetHelpPageOpenFirstPage();
            Text text = m_helpTog.transform.Find("Text").GetComponent<Text>();
            Utility.SetFontSizeAnimAndColor(text, 60, new Color(1, 1, 1, 1));
            m_helpTog.interactable = false;
        } else {
            Text text = m_helpTog.transform.Find("Text").GetComponent<Text>();
            Utility.SetFontSizeAnimAndColor(text, 42, new Color(1, 1, 1, 0.3f));
            m_helpTog.interactable = true;
        }
    }

    private void OnServiceTogValueChanged(bool b) {
        if (b) {
            RecordPanelList.Clear();
            // The reminder, action buttons and images start hidden. The contact text is turned on
            // by SetPanelActive below.
            m_serviceReminder.gameObject.SetActive(!b);
            m_serviceBtns.gameObject.SetActive(!b);
            m_serviceTexts.gameObject.SetActive(!b);
            Text text = m_serviceTog.transform.Find("Text").GetComponent<Text>();
            Utility.SetFontSizeAnimAndColor(text, 60, new Color(1, 1, 1, 1));
            SetPanelActive(!b, !b, !b, b);
            m_serviceTog.interactable = false;
        } else {
            Text text = m_serviceTog.transform.Find("Text").GetComponent<Text>();
            Utility.SetFontSizeAnimAndColor(text, 42, new Color(1, 1, 1, 0.3f));
            m_serviceTog.interactable = true;
        }
    }

    /// <summary>
    /// Returns from a help detail page to the root's first page and drops all recorded history.
    /// </summary>
    private void OnBackHomeBtnClick() {
        m_helpRoot.gameObject.SetActive(true);
        m_helpController.SetHelpPageOpenFirstPage();
        m_helpDetailPage.gameObject.SetActive(false);
        RecordPanelList.Clear();
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    /// <summary>
    /// Opens the feedback popup over this screen. This panel is not hidden here.
    /// </summary>
    private void OnContactTextClick() {
        UIManager.ShowUI(UIInfo.FeedbackPopup);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    /// <summary>
    /// Returns from a help detail page to the second page for the controller's current id, a level
    /// below back-home.
    /// </summary>
    private void OnbackBtnClick() {
        m_helpRoot.gameObject.SetActive(true);
        m_helpController.SetHelpPageOpenSecondPage(m_helpController.m_currentId);
        m_helpDetailPage.gameObject.SetActive(false);
        // RemoveAt on an empty list throws ArgumentOutOfRangeException, so the last entry is only
        // removed when one exists.
        if (RecordPanelList.Count > 0) {
            RecordPanelList.RemoveAt(RecordPanelList.Count - 1);
        }
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }
}
