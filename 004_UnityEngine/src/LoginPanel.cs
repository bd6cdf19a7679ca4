/*
 * Runs the login screen: on creation it hides parts of the shared start-up panel, looks up its own
 * child widgets, loads one logo sprite per account type and wires button, input and toggle
 * listeners. It then shows either a quick-start panel for the account saved in PlayerPrefData or
 * the full chooser of login types. Every path, whether guest, username/password, Facebook, Google
 * Play or Game Center, ends in Login, which sends one message through the Client singleton.
 * Replies come back through the Client's onPreLoginSuccess and onLoginError events, which Show
 * subscribes to and Hide unsubscribes from. Platform logins cover the screen with
 * UILockPanelManual until they finish or fail.
 */
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using Facebook.Unity;
using Protocols;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngineExt;

public class LoginPanel : UIControllerBase
{
    private string url;

    private Image UIAvatar;
    private Transform Background;

    private Button UIGameServiceButton;
    private Image UIGameServiceImage;
    private Text UIGameServiceText;

    private Button UIAccountButton;
    private Image UIAccountImage;
    private Text UIAccountText;

    private Button UIGuestButton;
    private Image UIGuestImage;
    private Text UIGuestText;

    private Toggle UIConsentAgreementToggle;
    private Text UIConsentText;
    private Text UITermsOfServiceText;
    private Text UIAndText;
    private Text UIPrivacyText;

    private Transform QuickStartBackground;
    private Button UIChangeAccountButton;
    private Image UINewAvatar;
    private Text UITopname;
    private Button UIQuickStartButton;

    private Transform AccountLoginBackground;
    private Button UIChangePasswordButton;
    private Button UICloseButton;
    private Button UILoginButton;

    private InputField InputFlieldUserName;
    private InputField InputFlieldPassword;
    private Text UIErrorText;

    /// <summary>
    /// Loaded once in Create from the AccountTypeLogo pattern and reused by SetLoginSprite and
    /// SetLoginTypeButtons for avatars and button icons.
    /// </summary>
    private Sprite SelreZoSprite;
    private Sprite GooglePlaySprite;
    private Sprite GameCenterSprite;
    private Sprite FacebookSprite;
    private Sprite GuestSprite;
    /// <summary>
    /// False until SwitchAccountButton runs. It decides whether SetLoginTypeButtons offers
    /// Facebook/Google Play or account login/register on the two upper buttons.
    /// </summary>
    private bool isChanged;
    private ConstConfig m_constConfig;
    /// <summary>
    /// Written only by OnConsentAgreementValueChanged. GuestButton, AccountLoginButton,
    /// RegisterButton, FbButton and GooglePlayButton refuse to continue while it is false.
    /// </summary>
    private bool isConsentAgreement;
    private Button UISettingButton;

    public LoginPanel()
    {
    }

    /// <summary>
    /// Every widget field is found by child path here, so this must run before any other method
    /// touches them. The last five calls depend on that lookup and on the sprites loaded above.
    /// </summary>
    public override void Create()
    {
        base.Create();
        // The shared start-up panel is turned on, several of its children are hidden, and its
        // image is swapped for a loaded sprite shown at native size, so this screen sits on top of
        // it.
        Transform trans_loginPanel = UIManager.Instance.m_StartUpPanel;
        trans_loginPanel.gameObject.SetActive(true);
        trans_loginPanel.Find(StringManager.GetString(72742)).gameObject.SetActive(false);
        trans_loginPanel.Find(StringManager.GetString(72762)).gameObject.SetActive(false);
        trans_loginPanel.Find(StringManager.GetString(72044)).gameObject.SetActive(false);
        Image startUpImage = trans_loginPanel.Find(StringManager.GetString(72780)).GetComponent<Image>();
        startUpImage.overrideSprite = Resources.Load<Sprite>(StringManager.GetString(10061));
        startUpImage.type = Image.Type.Simple;
        startUpImage.SetNativeSize();
        trans_loginPanel.Find(StringManager.GetString(72814)).gameObject.SetActive(false);
        m_constConfig = ConfigManager.GetConstConfig();

        Background = transform.Find(StringManager.GetString(10065));
        UIGameServiceButton = Background.Find(StringManager.GetString(72886)).GetComponent<Button>();
        UIGameServiceText = UIGameServiceButton.transform.Find(StringManager.GetString(1517)).GetComponent<Text>();
        UIGameServiceImage = UIGameServiceButton.transform.Find(StringManager.GetString(10060)).GetComponent<Image>();

        UIAccountButton = Background.Find(StringManager.GetString(72966)).GetComponent<Button>();
        UIAccountText = UIAccountButton.transform.Find(StringManager.GetString(1517)).GetComponent<Text>();
        UIAccountImage = UIAccountButton.transform.Find(StringManager.GetString(10060)).GetComponent<Image>();

        UIGuestButton = Background.Find(StringManager.GetString(72992)).GetComponent<Button>();
        UIGuestText = UIGuestButton.transform.Find(StringManager.GetString(1517)).GetComponent<Text>();
        UIGuestImage = UIGuestButton.transform.Find(StringManager.GetString(10060)).GetComponent<Image>();

        UITermsOfServiceText = Background.transform.Find(StringManager.GetString(73016)).GetComponent<Text>();
        UIConsentText = UITermsOfServiceText.transform.Find(StringManager.GetString(73054)).GetComponent<Text>();
        UIConsentAgreementToggle = UIConsentText.transform.Find(StringManager.GetString(73092)).GetComponent<Toggle>();
        UIAndText = UITermsOfServiceText.transform.Find(StringManager.GetString(73120)).GetComponent<Text>();
        UIPrivacyText = UIAndText.transform.Find(StringManager.GetString(73158)).GetComponent<Text>();

        QuickStartBackground = transform.Find(StringManager.GetString(73196));
        UIChangeAccountButton = QuickStartBackground.Find(StringManager.GetString(73228)).GetComponent<Button>();
        UINewAvatar = UIChangeAccountButton.transform.Find(StringManager.GetString(10060)).GetComponent<Image>();
        UITopname = QuickStartBackground.Find(StringManager.GetString(73252)).GetComponent<Text>();
        UIQuickStartButton = QuickStartBackground.Find(StringManager.GetString(73286)).GetComponent<Button>();

        AccountLoginBackground = transform.Find(StringManager.GetString(73306));
        UIChangePasswordButton = AccountLoginBackground.transform.Find(StringManager.GetString(73340)).GetComponent<Button>();
        UICloseButton = AccountLoginBackground.transform.Find(StringManager.GetString(73384)).GetComponent<Button>();
        UILoginButton = AccountLoginBackground.transform.Find(StringManager.GetString(73412)).GetComponent<Button>();
        InputFlieldUserName = AccountLoginBackground.Find(StringManager.GetString(73442)).GetComponent<InputField>();
        InputFlieldPassword = AccountLoginBackground.Find(StringManager.GetString(73488)).GetComponent<InputField>();
        UIErrorText = AccountLoginBackground.Find(StringManager.GetString(73536)).GetComponent<Text>();

        // AccountTypeLogo is used as a string.Format pattern, with the enum name filling {0}. For
        // example, a pattern "P{0}" yields "PFacebook" for AccountType.Facebook.
        string Serverpath = m_constConfig.AccountTypeLogo;
        string serverlogo = null;
        serverlogo = string.Format(Serverpath, AccountType.SelreZo.ToString());
        SelreZoSprite = UnityEngineExt.AtlasManager.LoadSprite(serverlogo);
        serverlogo = string.Format(Serverpath, AccountType.Guest.ToString());
        GuestSprite = UnityEngineExt.AtlasManager.LoadSprite(serverlogo);
        serverlogo = string.Format(Serverpath, AccountType.Facebook.ToString());
        FacebookSprite = UnityEngineExt.AtlasManager.LoadSprite(serverlogo);
        serverlogo = string.Format(Serverpath, AccountType.GameCenter.ToString());
        GameCenterSprite = UnityEngineExt.AtlasManager.LoadSprite(serverlogo);
        serverlogo = string.Format(Serverpath, AccountType.GooglePlay.ToString());
        GooglePlaySprite = UnityEngineExt.AtlasManager.LoadSprite(serverlogo);

        UISettingButton = transform.Find(StringManager.GetString(10079)).GetComponent<Button>();
        // Listeners are attached before InitConsentToggle sets the toggle. Assigning Toggle.isOn
        // to a different value raises onValueChanged, so the saved consent reaches
        // isConsentAgreement through the handler.
        AddListeners();
        GlobalData.windowType = WindowType.MainPanel;
        GlobalData.isLostConnectinBattle = false;
        SetLoginSprite();
        SetLoginTypeButtons();
        SetLocalizationLanguage();
        InitConsentToggle();
    }

    /// <summary>
    /// Loads the planet asset for the map of one campaign entry and stores the finished
    /// AssetRequest in MySceneManager.m_dicPlanets under the map name. It exits at once if that map
    /// is already in the dictionary. The Add happens only after the asynchronous load has been
    /// yielded on.
    /// </summary>
    private IEnumerator GetCampaignPlanetCo()
    {
        string map = ConfigManager.GetCampaignConfig(StringManager.GetString(1982)).Map;
        if (SingletonTemplate<MySceneManager>.Instance.m_dicPlanets.ContainsKey(map))
            yield break;
        MapConfig config = ConfigManager.GetMapConfig(map);
        AssetRequest request = AssetManager.LoadAsync(config.PlanetPath);
        yield return request;
        SingletonTemplate<MySceneManager>.Instance.m_dicPlanets.Add(map, request);
    }

    /// <summary>
    /// Called once from Create. None of these listeners are removed here, so a second call would
    /// make each handler run twice per event.
    /// </summary>
    private void AddListeners()
    {
        UIGuestButton.onClick.AddListener(GuestButton);
        UICloseButton.onClick.AddListener(TapSoundAndCloseAccountLogin);
        UIChangePasswordButton.onClick.AddListener(OnChangePasswordClicked);
        InputFlieldUserName.onEndEdit.AddListener(OnUserNameEndEdit);
        InputFlieldUserName.onValueChanged.AddListener(OnUserNameValueChanged);
        InputFlieldPassword.onEndEdit.AddListener(OnPasswordEndEdit);
        InputFlieldPassword.onValueChanged.AddListener(OnPasswordValueChanged);
        UILoginButton.onClick.AddListener(LoginUsernameButton);
        UIChangeAccountButton.onClick.AddListener(SwitchAccountButton);
        UIConsentAgreementToggle.onValueChanged.AddListener(OnConsentAgreementValueChanged);
        UITermsOfServiceText.GetComponent<Button>().onClick.AddListener(OnPrivacyText);
        UIPrivacyText.GetComponent<Button>().onClick.AddListener(OnPrivacyText2);
        UISettingButton.onClick.AddListener(OnConnectSetting);
    }

    /// <summary>
    /// Reads one localized string holding four '|'-separated pieces and spreads them over the
    /// consent line. The terms, "and" and privacy texts each get the same prefix string. If the
    /// string is null or empty, the texts are left as they are.
    /// </summary>
    private void SetLocalizationLanguage()
    {
        string text = StringManager.GetString(73580);
        if (string.IsNullOrEmpty(text))
            return;
        // For "a|b|c|d", parts[0]="a" goes to the consent text, and "b", "c" and "d" follow the
        // prefix on the terms, "and" and privacy texts. Fewer than four pieces would index past
        // the array.
        string[] parts = text.Split(new char[] { '|' });
        UIConsentText.text = parts[0];
        UITermsOfServiceText.text = StringManager.GetString(73632) + parts[1];
        UIAndText.text = StringManager.GetString(73632) + parts[2];
        UIPrivacyText.text = StringManager.GetString(73632) + parts[3];
    }

    /// <summary>
    /// Restores the checkbox from the stored consent string. Only an exact match with the "agreed"
    /// string counts as on, and any other stored value, including empty, turns it off.
    /// </summary>
    private void InitConsentToggle()
    {
        if (PlayerPrefData.ConsentAgreement == StringManager.GetString(23788))
        {
            UIConsentAgreementToggle.isOn = true;
        }
        else
        {
            UIConsentAgreementToggle.isOn = false;
        }
    }

    /// <summary>
    /// Picks which panel is shown first. With no saved AccountUserName, or an unrecognised
    /// AccountType, the full login chooser is shown. Otherwise the quick-start panel gets the
    /// matching avatar, a display name and a quick-start handler for that account type.
    /// </summary>
    private void SetLoginSprite()
    {
        string name;
        // Cleared first so only the handler for the current account type is attached, even if this
        // runs more than once.
        UIQuickStartButton.onClick.RemoveAllListeners();
        if (string.IsNullOrEmpty(PlayerPrefData.AccountUserName))
        {
            Background.gameObject.SetActive(true);
            return;
        }
        if (PlayerPrefData.AccountType == (int)AccountType.SelreZo)
        {
            QuickStartBackground.gameObject.SetActive(true);
            UINewAvatar.overrideSprite = SelreZoSprite;
            // The display name joins the first three characters of the saved account, a separator
            // string and the character at index 10. For "abcdefghijklm" this gives "abc" +
            // separator + 'k'.
            name = PlayerPrefData.SelreZoAccount.Substring(0, 3);
            UITopname.text = name + StringManager.GetString(24863) + PlayerPrefData.SelreZoAccount[10];
            UIQuickStartButton.onClick.AddListener(QuickStartAccount);
        }
        else if (PlayerPrefData.AccountType == (int)AccountType.Guest)
        {
            QuickStartBackground.gameObject.SetActive(true);
            UINewAvatar.overrideSprite = GuestSprite;
            UITopname.text = PlayerPrefData.GuestPlayerID;
            UIQuickStartButton.onClick.AddListener(QuickStartGuest);
        }
        else if (PlayerPrefData.AccountType == (int)AccountType.GooglePlay)
        {
            QuickStartBackground.gameObject.SetActive(true);
            UINewAvatar.overrideSprite = GooglePlaySprite;
            UITopname.text = PlayerPrefData.AccountUserName;
            UIQuickStartButton.onClick.AddListener(QuickStartGooglePlay);
        }
        else if (PlayerPrefData.AccountType == (int)AccountType.GameCenter)
        {
            QuickStartBackground.gameObject.SetActive(true);
            UINewAvatar.overrideSprite = GameCenterSprite;
            UITopname.text = PlayerPrefData.AccountUserName;
            UIQuickStartButton.onClick.AddListener(QuickStartGameCenter);
        }
        else if (PlayerPrefData.AccountType == (int)AccountType.Facebook)
        {
            QuickStartBackground.gameObject.SetActive(true);
            UINewAvatar.overrideSprite = FacebookSprite;
            UITopname.text = PlayerPrefData.AccountUserName;
            UIQuickStartButton.onClick.AddListener(QuickStartFacebook);
        }
        else
        {
            Background.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Single exit point for every login path. The server address always comes from
    /// PlayerPrefData.Ip, and the three optional strings are passed through unchanged. The outcome
    /// arrives later through the Client events subscribed in Show, not as a return value.
    /// </summary>
    private void Login(string account, string password, AccountType accountType, OperationType loginRef, TemplateEnum template, string param1 = "", string param2 = "", string param3 = "")
    {
        SingletonTemplate<Client>.Instance.SendRegisterAccountMessage(PlayerPrefData.Ip, account, password, accountType, loginRef, template, param1, param2, param3);
    }

    /// <summary>
    /// Handles the pre-login reply. Only AccountNotExist_Login is acted on here, and other error
    /// codes pass without any message.
    /// </summary>
    private void OnPreLoginAck(AckPreLogin ack)
    {
        if (ack.accountType == AccountType.Guest && ack.error_code == LoginError.AccountNotExist_Login)
        {
            // A guest id the server no longer knows is forgotten, so the next GuestButton press
            // takes the branch that sends an empty account.
            PlayerPrefData.GuestAccount = string.Empty;
        }
        if (ack.error_code == LoginError.AccountNotExist_Login)
        {
            // The error goes into the inline error text while the account-login form is open, and
            // into a hint popup otherwise.
            if (AccountLoginBackground.gameObject.activeSelf)
                UIErrorText.text = StringManager.GetString(73656);
            else
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(73656));
        }
    }

    /// <summary>
    /// Maps the two login errors to messages, using the same inline-or-popup rule as OnPreLoginAck.
    /// Any other error value is ignored.
    /// </summary>
    private void OnLoginError(LoginError error)
    {
        if (error == LoginError.AccountNotExist_Login)
        {
            if (AccountLoginBackground.gameObject.activeSelf)
                UIErrorText.text = StringManager.GetString(73656);
            else
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(73656));
        }
        else if (error == LoginError.AccountOrPasswordError_Login)
        {
            if (AccountLoginBackground.gameObject.activeSelf)
                UIErrorText.text = StringManager.GetString(73702);
            else
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(73702));
        }
    }

    /// <summary>
    /// Subscribes to Client events each time the panel is shown. Hide removes the same delegates,
    /// which keeps one subscription per visible period.
    /// </summary>
    public override void Show()
    {
        base.Show();
        GlobalData.windowType = WindowType.MainPanel;
        SingletonTemplate<Client>.Instance.onPreLoginSuccess.AddListener(OnPreLoginAck);
        SingletonTemplate<Client>.Instance.onLoginError.AddListener(OnLoginError);
    }

    /// <summary>
    /// Besides unsubscribing, it closes the account-login form, so the panel next opens without it.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        AccountLoginBackground.gameObject.SetActive(false);
        SingletonTemplate<Client>.Instance.onPreLoginSuccess.RemoveListener(OnPreLoginAck);
        SingletonTemplate<Client>.Instance.onLoginError.RemoveListener(OnLoginError);
    }

    public override void UpdateChild()
    {
        base.UpdateChild();
    }

    /// <summary>
    /// The lock panel is shown on both branches. If the SDK is ready, login starts now. Otherwise
    /// FB.Init is called and OnFbInit carries on. Each later failure or success path closes the
    /// lock again.
    /// </summary>
    void FbLogInImpl()
    {
        List<string> perms;
        if (FB.IsInitialized)
        {
            UIManager.ShowUI(UIInfo.UILockPanelManual, true);
            FB.ActivateApp();
            perms = new List<string>();
            perms.Add(StringManager.GetString(73748));
            perms.Add(StringManager.GetString(73780));
            perms.Add(StringManager.GetString(73794));
            FB.LogInWithReadPermissions(perms, FbLogin);
        }
        else
        {
            UIManager.ShowUI(UIInfo.UILockPanelManual, true);
            FB.Init(OnFbInit, null, null);
        }
    }

    /// <summary>
    /// Repeats the ready-path steps of FbLogInImpl once initialisation completes. If the SDK is
    /// still not initialised, it only removes the lock and logs.
    /// </summary>
    private void OnFbInit()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            List<string> perms = new List<string>();
            perms.Add(StringManager.GetString(73748));
            perms.Add(StringManager.GetString(73780));
            perms.Add(StringManager.GetString(73794));
            FB.LogInWithReadPermissions(perms, FbLogin);
        }
        else
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            Debug.Log(StringManager.GetString(73822));
        }
    }

    /// <summary>
    /// Success is judged by FB.IsLoggedIn, not by fields of the result. On failure the raw result
    /// is logged and a hint popup names Facebook.
    /// </summary>
    private void FbLogin(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            AccessToken accessToken = AccessToken.CurrentAccessToken;
            Debug.Log(accessToken.UserId + StringManager.GetString(73900));
            // Profile data is fetched before the game login, so the avatar and name in GlobalData
            // are set when the server reply comes in.
            StartCoroutine(FbLogInCoroutine());
        }
        else
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            Debug.Log(StringManager.GetString(73938) + result.RawResult);
            UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString(73844), StringManager.GetString(74108)));
        }
    }

    /// <summary>
    /// Downloads the avatar texture and then the profile JSON using the current access token.
    /// Either request failing, or returning an empty body, closes the lock, shows the error popup
    /// and stops without logging in.
    /// </summary>
    private IEnumerator FbLogInCoroutine()
    {
        // With no network reachability both downloads are skipped, and the login below is still
        // sent with the Facebook user id.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            string avatarUrl = StringManager.GetString(23932) + AccessToken.CurrentAccessToken.UserId + StringManager.GetString(23933);
            avatarUrl = avatarUrl + StringManager.GetString(120796) + AccessToken.CurrentAccessToken.TokenString;
            UnityWebRequest avatarRequest = UnityWebRequestTexture.GetTexture(avatarUrl);
            // UnityWebRequest.timeout is in seconds, so each request gives up after 10 seconds and
            // then takes the error branch.
            avatarRequest.timeout = 10;
            yield return avatarRequest.SendWebRequest();
            if (avatarRequest.isHttpError || avatarRequest.isNetworkError || avatarRequest.downloadHandler.data == null || avatarRequest.downloadHandler.data.Length == 0)
            {
                UIManager.CloseUI(UIInfo.UILockPanelManual);
                UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString(73844), StringManager.GetString(74108)));
                yield break;
            }
            Texture2D tex = DownloadHandlerTexture.GetContent(avatarRequest);
            if (tex != null)
            {
                GlobalData.FacebookAvatar = tex;
            }

            string infoUrl = StringManager.GetString(23932) + AccessToken.CurrentAccessToken.UserId + StringManager.GetString(120828);
            infoUrl = infoUrl + StringManager.GetString(120892) + AccessToken.CurrentAccessToken.TokenString;
            UnityWebRequest httpget = UnityWebRequest.Get(infoUrl);
            httpget.timeout = 10;
            yield return httpget.SendWebRequest();
            if (httpget.isHttpError || httpget.isNetworkError || httpget.downloadHandler.data == null || httpget.downloadHandler.data.Length == 0)
            {
                UIManager.CloseUI(UIInfo.UILockPanelManual);
                UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString(73844), StringManager.GetString(74108)));
                yield break;
            }
            // An empty text body falls back to a default name. Otherwise the MiniJSON dictionary
            // is read under one key, and a missing key would throw here.
            if (string.IsNullOrEmpty(httpget.downloadHandler.text))
            {
                GlobalData.FacebookUsername = StringManager.GetString(120936);
            }
            else
            {
                var responseObject = Json.Deserialize(httpget.downloadHandler.text) as Dictionary<string, object>;
                GlobalData.FacebookUsername = responseObject[StringManager.GetString(80894)] as string;
            }
        }
        // Reached on success or when offline. The Facebook user id is the account and the password
        // is empty.
        UIManager.CloseUI(UIInfo.UILockPanelManual);
        Login(AccessToken.CurrentAccessToken.UserId, string.Empty, AccountType.Facebook, OperationType.Login, default(TemplateEnum));
    }

    /// <summary>
    /// Sets up the chooser buttons. The guest button never changes. Before a switch, the account
    /// button starts Facebook and the game-service button starts Google Play. After
    /// SwitchAccountButton, they open the username form and the register popup, both showing the
    /// account-type sprite.
    /// </summary>
    private void SetLoginTypeButtons()
    {
        UIGuestText.text = StringManager.GetString(74150);
        UIGuestImage.overrideSprite = GuestSprite;
        if (isChanged)
        {
            UIAccountText.text = StringManager.GetString(74190);
            UIAccountImage.overrideSprite = SelreZoSprite;
            // Listeners are removed before adding so that calling this again after a switch swaps
            // the handler instead of stacking a second one.
            UIAccountButton.onClick.RemoveAllListeners();
            UIAccountButton.onClick.AddListener(AccountLoginButton);
            UIGameServiceText.text = StringManager.GetString(74238);
            UIGameServiceImage.overrideSprite = SelreZoSprite;
            UIGameServiceButton.onClick.RemoveAllListeners();
            UIGameServiceButton.onClick.AddListener(RegisterButton);
        }
        else
        {
            UIAccountText.text = StringManager.GetString(74108);
            UIAccountImage.overrideSprite = FacebookSprite;
            UIAccountButton.onClick.RemoveAllListeners();
            UIAccountButton.onClick.AddListener(FbButton);
            SetGooglePlayButton();
        }
    }

    /// <summary>
    /// Activates the Play Games platform when the button is configured, which GooglePlayButton
    /// relies on when it reads Social.localUser.
    /// </summary>
    private void SetGooglePlayButton()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
        UIGameServiceText.text = StringManager.GetString(74280);
        UIGameServiceImage.overrideSprite = GooglePlaySprite;
        UIGameServiceButton.onClick.RemoveAllListeners();
        UIGameServiceButton.onClick.AddListener(GooglePlayButton);
    }

    /// <summary>
    /// Requires consent. A saved guest id is reused, and with none saved an empty account string is
    /// sent.
    /// </summary>
    private void GuestButton()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        if (isConsentAgreement == false)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(23864));
            return;
        }

        if (!string.IsNullOrEmpty((PlayerPrefData.GuestAccount)))
        {
            Login(PlayerPrefData.GuestAccount, string.Empty, AccountType.Guest, OperationType.Login, default(TemplateEnum));
        }
        else
        {
            Login(string.Empty, string.Empty, AccountType.Guest, OperationType.Login, default(TemplateEnum));
        }
    }

    /// <summary>
    /// Resets the form so reopening it shows no old credentials or error.
    /// </summary>
    private void TapSoundAndCloseAccountLogin()
    {
        AccountLoginBackground.gameObject.SetActive(false);
        InputFlieldUserName.text = string.Empty;
        InputFlieldPassword.text = string.Empty;
        UIErrorText.text = string.Empty;
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// ShowUI must come first, because the popup's controller is then read from UIManager's current
    /// controller.
    /// </summary>
    private static void OnChangePasswordClicked()
    {
        UIManager.ShowUI(UIInfo.ChangePasswordPopup, true);
        var controller = UIManager.Instance.m_currentController.GetComponent<ChangePasswordPopup>();
        controller.GetInfo(PlayerPrefData.Ip);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Checking only on end of edit lets the user type freely. The value-changed handlers clear the
    /// message again on the next keystroke.
    /// </summary>
    private void OnUserNameEndEdit(string newstr)
    {
        if (!SingletonTemplate<Client>.Instance.IsAccountValid(newstr))
        {
            UIErrorText.text = StringManager.GetString(23878);
        }
    }

    private void OnUserNameValueChanged(string newstr)
    {
        UIErrorText.text = string.Empty;
    }

    private void OnPasswordEndEdit(string newstr)
    {
        if (!SingletonTemplate<Client>.Instance.IsPasswordValid(newstr))
        {
            UIErrorText.text = StringManager.GetString(23879);
        }
    }

    private void OnPasswordValueChanged(string newstr)
    {
        UIErrorText.text = string.Empty;
    }

    /// <summary>
    /// Both fields are checked again here because the end-edit checks only show a message and don't
    /// block the button. Username is checked first, so only its error shows when both are invalid.
    /// </summary>
    private void LoginUsernameButton()
    {
        if (!SingletonTemplate<Client>.Instance.IsAccountValid(InputFlieldUserName.text))
        {
            UIErrorText.text = StringManager.GetString(23878);
            return;
        }

        if (!SingletonTemplate<Client>.Instance.IsPasswordValid(InputFlieldPassword.text))
        {
            UIErrorText.text = StringManager.GetString(23879);
            return;
        }

        Login(InputFlieldUserName.text, InputFlieldPassword.text, AccountType.SelreZo, OperationType.Login, default(TemplateEnum));
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Leaves quick-start for the full chooser and flips isChanged so the upper buttons offer the
    /// account form and registration.
    /// </summary>
    private void SwitchAccountButton()
    {
        QuickStartBackground.gameObject.SetActive(false);
        Background.gameObject.SetActive(true);
        isChanged = true;
        SetLoginTypeButtons();
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Keeps the in-memory flag and the persisted string in step. The two stored strings are the
    /// values InitConsentToggle compares against on the next launch.
    /// </summary>
    void OnConsentAgreementValueChanged(bool ischanged)
    {
        if (ischanged)
        {
            isConsentAgreement = true;
            PlayerPrefData.ConsentAgreement = StringManager.GetString(23788);
        }
        else
        {
            isConsentAgreement = false;
            PlayerPrefData.ConsentAgreement = StringManager.GetString(23787);
        }
    }

    /// <summary>
    /// Opens the terms-of-service link for the saved language. OnPrivacyText2 below does the same
    /// with the privacy-policy link.
    /// </summary>
    static void OnPrivacyText()
    {
        LanguageConfig config = ConfigManager.GetLanguageConfig(PlayerPrefData.Language);
        Application.OpenURL(config.TermsOfService);
    }

    static void OnPrivacyText2()
    {
        LanguageConfig config = ConfigManager.GetLanguageConfig(PlayerPrefData.Language);
        Application.OpenURL(config.PrivacyPolicy);
    }

    static void OnConnectSetting()
    {
        UIManager.ShowUI(UIInfo.InsideSettingPanel, false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Quick-start handlers send the saved credentials directly, without the consent check used by
    /// the chooser buttons.
    /// </summary>
    private void QuickStartAccount()
    {
        Login(PlayerPrefData.SelreZoAccount, PlayerPrefData.SelreZoPassword, AccountType.SelreZo, OperationType.Login, default(TemplateEnum));
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    private void QuickStartGuest()
    {
        Login(PlayerPrefData.GuestAccount, string.Empty, AccountType.Guest, OperationType.Login, default(TemplateEnum));
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Play Games is activated here as well, since the quick-start path may run without
    /// SetGooglePlayButton having been called. If the user is already authenticated, the lock is
    /// lifted and login is sent at once.
    /// </summary>
    private void QuickStartGooglePlay()
    {
        UIManager.ShowUI(UIInfo.UILockPanelManual, true);
        GooglePlayGames.PlayGamesPlatform.Activate();
        if (Social.localUser.authenticated)
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            Login(Social.localUser.id, string.Empty, AccountType.GooglePlay, OperationType.Login, default(TemplateEnum));
        }
        else
        {
            Social.localUser.Authenticate(OnGooglePlayQuickAuthenticated);
        }
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Same flow as QuickStartGooglePlay but without platform activation, passing the local user id
    /// as a GameCenter account.
    /// </summary>
    private void QuickStartGameCenter()
    {
        UIManager.ShowUI(UIInfo.UILockPanelManual, true);
        if (Social.localUser.authenticated)
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            Login(Social.localUser.id, string.Empty, AccountType.GameCenter, OperationType.Login, default(TemplateEnum));
        }
        else
        {
            Social.localUser.Authenticate(OnGameCenterAuthenticated);
        }
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    private void QuickStartFacebook()
    {
        FbLogInImpl();
    }

    /// <summary>
    /// Requires consent, then opens the username/password form prefilled with the saved account.
    /// </summary>
    private void AccountLoginButton()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        if (isConsentAgreement == false)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(23864));
            return;
        }
        AccountLoginBackground.gameObject.SetActive(true);
        InputFlieldUserName.text = PlayerPrefData.SelreZoAccount;
    }

    /// <summary>
    /// Requires consent. The popup receives the server Ip wrapped between two fixed strings, and
    /// must be shown before its controller is read from m_currentController.
    /// </summary>
    private void RegisterButton()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        if (isConsentAgreement == false)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(23864));
            return;
        }
        UIManager.ShowUI(UIInfo.RegisterPopup, true);
        var controller = UIManager.Instance.m_currentController.GetComponent<RegisterPopup>();
        controller.GetInfo(StringManager.GetString(74418) + PlayerPrefData.Ip + StringManager.GetString(74446));
    }

    private void FbButton()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        if (isConsentAgreement == false)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(23864));
            return;
        }
        FbLogInImpl();
    }

    /// <summary>
    /// Requires consent, then uses the existing authentication if present. Otherwise it asks Social
    /// to authenticate and finishes in OnGooglePlayAuthenticated.
    /// </summary>
    private void GooglePlayButton()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        if (isConsentAgreement == false)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(23864));
            return;
        }
        UIManager.ShowUI(UIInfo.UILockPanelManual, true);
        if (Social.localUser.authenticated)
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            Login(Social.localUser.id, string.Empty, AccountType.GooglePlay, OperationType.Login, default(TemplateEnum));
        }
        else
        {
            Social.localUser.Authenticate(OnGooglePlayAuthenticated);
        }
    }

    /// <summary>
    /// Callback for the quick-start authentication. It releases the lock on both outcomes, and only
    /// on success sends a Google Play login with the local user id.
    /// </summary>
    private void OnGooglePlayQuickAuthenticated(bool success)
    {
        if (success)
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            Debug.Log(StringManager.GetString(74454) + Social.localUser.id);
            Login(Social.localUser.id, string.Empty, AccountType.GooglePlay, OperationType.Login, default(TemplateEnum));
        }
        else
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString(73844), StringManager.GetString(74280)));
            Debug.Log(StringManager.GetString(23958));
        }
    }

    /// <summary>
    /// Game Center version of the same callback, whose failure popup names the Game Center service.
    /// </summary>
    private void OnGameCenterAuthenticated(bool success)
    {
        if (success)
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            Debug.Log(StringManager.GetString(74454) + Social.localUser.id);
            Login(Social.localUser.id, string.Empty, AccountType.GameCenter, OperationType.Login, default(TemplateEnum));
        }
        else
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString(73844), StringManager.GetString(74474)));
            Debug.Log(StringManager.GetString(23958));
        }
    }

    /// <summary>
    /// Callback for the chooser button's authentication. It behaves the same as
    /// OnGooglePlayQuickAuthenticated.
    /// </summary>
    private void OnGooglePlayAuthenticated(bool success)
    {
        if (success)
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            Debug.Log(StringManager.GetString(74454) + Social.localUser.id);
            Login(Social.localUser.id, string.Empty, AccountType.GooglePlay, OperationType.Login, default(TemplateEnum));
        }
        else
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString(73844), StringManager.GetString(74280)));
            Debug.Log(StringManager.GetString(23958));
        }
    }
}
