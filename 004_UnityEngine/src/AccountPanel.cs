/*
 * Runs an account panel where a player links a sign-in method to the current guest account and
 * sees who is signed in. Awake finds the child UI objects by path, including a login form two
 * levels above this object. It then wires the listeners and sets up the two link buttons. GetData
 * picks a sub-panel from the stored numeric account type. The Facebook, Google Play and
 * username/password flows each send an upgrade message carrying the guest account and player IP.
 * The reply comes back through onAccountUpgradeSuccess, which is only subscribed while the panel
 * is enabled; on success it hides the link buttons and calls GetData(true).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Protocols;
using UnityEngineExt;
using Facebook.Unity;
using Facebook.MiniJSON;
using UnityEngine.Networking;
using GooglePlayGames;
using UnityEngine.Events;

public class AccountPanel : MonoBehaviour
{
    /// <summary>
    /// Holds the two link buttons. Their labels, icons and click handlers are set by
    /// SetLoginButtons according to isGuest.
    /// </summary>
    Transform content;
    Button txn_logout_selrezo;
    Image image_selrezo;
    Button txn_logout_facebook;
    Image image_facebook;
    /// <summary>
    /// Shown for account type 3, with the masked stored account as its title.
    /// </summary>
    Transform panel_account;
    Text txt_username;
    Button txn_changepass;
    Button txn_login_selrezo;
    /// <summary>
    /// Shown for account types 100, 101 and 102 with the avatar and name; txn_changename inside it
    /// is rebound to the matching logout method.
    /// </summary>
    Transform panel_info;
    Text txt_taikhoan;
    Image avatar;
    Text txt_name;
    Button txn_changename;
    Image icon_account;

    /// <summary>
    /// These fields belong to the SelrezoLogin object found through transform.parent.parent, not to
    /// this panel's own hierarchy.
    /// </summary>
    Transform panel_login_account;
    InputField InputField_UserName;
    InputField InputField_PassWord;
    Button btn_guest;
    Button guest_account;
    Button btn_login;
    Text txt_notice;
    /// <summary>
    /// Read only by SetLoginButtons, which runs once from Awake, so changing this later does not
    /// rebuild the buttons.
    /// </summary>
    bool isGuest = false;
    ConstConfig constconfig;

    private void Awake()
    {
        // Loaded first because the AccountTypeLogo format string is needed below and in
        // SetLoginButtons.
        constconfig = ConfigManager.GetConstConfig();
        content = transform.Find("Content");
        txn_logout_selrezo = content.Find("Btn_Logout_SelreZo").GetComponent<Button>();
        image_selrezo = txn_logout_selrezo.transform.Find("Mask/Image_Avatar").GetComponent<Image>();
        txn_logout_facebook = content.Find("Btn_Logout_Facebook").GetComponent<Button>();
        image_facebook = txn_logout_facebook.transform.Find("Mask/Image_Avatar").GetComponent<Image>();
        panel_account = transform.Find("Panel_Account");
        txt_username = panel_account.Find("Text_PanelTitle").GetComponent<Text>();
        txn_changepass = panel_account.Find("Btn_ChangePass").GetComponent<Button>();
        txn_login_selrezo = panel_account.Find("Btn_BuildAccount").GetComponent<Button>();
        // AccountTypeLogo is a format string whose placeholder gets the enum name, so each account
        // type maps to its own logo sprite path.
        string _path = string.Format(constconfig.AccountTypeLogo, AccountType.SelreZo.ToString());
        Sprite _sp = AtlasManager.LoadSprite(_path);
        txn_login_selrezo.transform.Find("Mask/Image_Avatar").GetComponent<Image>().overrideSprite = _sp;
        panel_info = transform.Find("Panel_Info");
        txt_taikhoan = panel_info.Find("Text_PanelTitle").GetComponent<Text>();
        avatar = panel_info.Find("Image_Dialog").GetComponent<Image>();
        txt_name = avatar.transform.Find("Text_Name").GetComponent<Text>();
        txn_changename = panel_info.Find("Btn_BuildAccount").GetComponent<Button>();
        icon_account = txn_changename.transform.Find("Mask/Image_Avatar").GetComponent<Image>();

        // Requires this panel to sit two levels below the object that owns SelrezoLogin; otherwise
        // Find returns null and the GetComponent calls below throw.
        panel_login_account = transform.parent.parent.Find("SelrezoLogin");
        InputField_UserName = panel_login_account.Find("Inputfield_UserName").GetComponent<InputField>();
        InputField_PassWord = panel_login_account.Find("Inputfield_Password").GetComponent<InputField>();
        btn_guest = panel_login_account.Find("Btn_Hủy").GetComponent<Button>();
        guest_account = panel_login_account.Find("Btn_GuestLogin").GetComponent<Button>();
        btn_login = panel_login_account.Find("Btn_Login").GetComponent<Button>();
        txt_notice = panel_login_account.Find("txt_notice").GetComponent<Text>();

        // Listeners are attached only after every field is resolved, and SetLoginButtons comes
        // last because it uses constconfig and the buttons.
        AddEventListener();

        SetLoginButtons();
    }

    void AddEventListener()
    {
        // Btn_GuestLogin submits the username/password form through the same validation as the
        // notice handlers.
        guest_account.onClick.AddListener(OnClickLogin_SelreZo);
        // Typing in either field clears the notice. Leaving a field validates it and may set the
        // notice again.
        InputField_UserName.onValueChanged.AddListener(ShowLog);
        InputField_PassWord.onValueChanged.AddListener(CheckPass);
        InputField_UserName.onEndEdit.AddListener(MesNotice);
        InputField_PassWord.onEndEdit.AddListener(CheckNotice);

        // Only closes the login form and plays a sound.
        btn_guest.onClick.AddListener(() => {
            panel_login_account.gameObject.SetActive(false);
            GameMain.PlaySound(GlobalVar.AudioId.Inside);
        });

        // Closes the login form and opens the change-password popup with the player IP, the same
        // as txn_changepass.
        btn_login.onClick.AddListener(() => {
            panel_login_account.gameObject.SetActive(false);
            UIManager.ShowUI(UIInfo.ChangePasswordPopup, true);
            // m_currentController is read right after ShowUI, so this relies on ShowUI making the
            // new popup the current controller at once.
            UIManager.Instance.m_currentController.GetComponent<ChangePasswordPopup>().GetInfo(Singleton<PlayerManager>.Instance.IP);
            GameMain.PlaySound(GlobalVar.AudioId.Appear);
        });

        txn_changepass.onClick.AddListener(() => {
            UIManager.ShowUI(UIInfo.ChangePasswordPopup, true);
            UIManager.Instance.m_currentController.GetComponent<ChangePasswordPopup>().GetInfo(Singleton<PlayerManager>.Instance.IP);
            GameMain.PlaySound(GlobalVar.AudioId.Appear);
        });

        // Clears the stored username and password before ExitLogin, so the next start does not
        // reuse them.
        txn_login_selrezo.onClick.AddListener(() => {
            PlayerPrefData.AccountUserName = string.Empty;
            PlayerPrefData.SelreZoPassword = string.Empty;
            Singleton<PlayerManager>.Instance.ExitLogin();
            GameMain.PlaySound(GlobalVar.AudioId.Disappear);
        });
    }

    /// <summary>
    /// In guest mode the first button is hidden and the second opens the register popup. Otherwise
    /// the second starts Facebook login and the first starts Google Play login.
    /// </summary>
    void SetLoginButtons()
    {
        txn_logout_selrezo.gameObject.SetActive(true);
        if (isGuest)
        {
            txn_logout_selrezo.gameObject.SetActive(false);
            // Clearing listeners first means the button carries only the handler added here.
            txn_logout_facebook.onClick.RemoveAllListeners();
            txn_logout_facebook.transform.Find("Text").GetComponent<Text>().text = StringManager.GetString("418");
            string _path = string.Format(constconfig.AccountTypeLogo, AccountType.SelreZo.ToString());
            image_facebook.overrideSprite = AtlasManager.LoadSprite(_path);
            txn_logout_facebook.onClick.AddListener(() => {
                GameMain.PlaySound(GlobalVar.AudioId.Appear);
                UIManager.ShowUI(UIInfo.RegisterPopup, true);

                // GetInfo receives two fixed text pieces with the player IP inserted between them.
                UIManager.Instance.m_currentController.GetComponent<RegisterPopup>().GetInfo("卲电话" + Singleton<PlayerManager>.Instance.IP + "地址联系我们");
            });
        }
        else
        {
            txn_logout_facebook.onClick.RemoveAllListeners();
            txn_logout_facebook.transform.Find("Text").GetComponent<Text>().text = StringManager.GetString("406");
            string _path = string.Format(constconfig.AccountTypeLogo, AccountType.Facebook.ToString());
            image_facebook.overrideSprite = AtlasManager.LoadSprite(_path);
            txn_logout_facebook.onClick.AddListener(() => {
                FacebookLogin();
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
            });
            txn_logout_selrezo.transform.Find("Text").GetComponent<Text>().text = StringManager.GetString("419");
            _path = string.Format(constconfig.AccountTypeLogo, AccountType.GooglePlay.ToString());
            image_selrezo.overrideSprite = AtlasManager.LoadSprite(_path);
            txn_logout_selrezo.onClick.AddListener(OnClickLogin);
        }
    }

    /// <summary>
    /// b true shows and fills the panel for the stored account type, and b false hides it. Types 2,
    /// 3, 100, 101 and 102 are handled, and any other value leaves the UI unchanged. For type 101
    /// only the contents are filled; panel_info visibility is not changed here.
    /// </summary>
    public void GetData(bool b)
    {
        if (PlayerPrefData.AccountType == 2)
        {
            content.gameObject.SetActive(b);
        }
        else if (PlayerPrefData.AccountType == 3)
        {
            panel_account.gameObject.SetActive(b);
            if (b)
            {
                // SelreZoAccount must have at least 11 characters. For example, "09123456789"
                // gives "091" + string 416 + "9", since index 10 is its eleventh character.
                txt_username.text = string.Concat(PlayerPrefData.SelreZoAccount.Substring(0, 3), StringManager.GetString("416"), PlayerPrefData.SelreZoAccount[10]);
            }
        }
        else if (PlayerPrefData.AccountType == 100)
        {
            panel_info.gameObject.SetActive(b);
            if (b)
            {
                if (Social.localUser != null)
                {
                    Debug.Log("user:" + Social.localUser.userName);
                    Debug.Log("FacebookPhotoUrl:" + Social.localUser.image);
                }
                // With an image, the name goes under the avatar and the title is cleared. Without
                // one, the avatar is hidden and the name becomes the title.
                if (Social.localUser.image != null)
                {
                    txt_taikhoan.text = string.Empty;
                    avatar.gameObject.SetActive(true);
                    txt_name.text = Social.localUser.userName;
                    Texture2D _texture = Social.localUser.image;
                    // The sprite covers the whole texture with a centred pivot, so avatars of any
                    // size fit the Image.
                    Sprite _sprite = Sprite.Create(_texture, new Rect(0f, 0f, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
                    avatar.overrideSprite = _sprite;
                }
                else
                {
                    avatar.gameObject.SetActive(false);
                    txt_taikhoan.text = Social.localUser.userName;
                }
                icon_account.overrideSprite = AtlasManager.LoadSprite(string.Format(constconfig.AccountTypeLogo, AccountType.GooglePlay.ToString()));
                // Remove-then-add keeps exactly one logout handler however many times
                // GetData(true) runs.
                txn_changename.onClick.RemoveAllListeners();
                txn_changename.onClick.AddListener(Logout);
            }
        }
        else if (PlayerPrefData.AccountType == 102)
        {
            panel_info.gameObject.SetActive(b);
            if (b)
            {
                // FacebookAvatar and FacebookUsername are filled by Graph after a Facebook login.
                if (GlobalData.FacebookAvatar != null)
                {
                    txt_taikhoan.text = string.Empty;
                    avatar.gameObject.SetActive(true);
                    txt_name.text = GlobalData.FacebookUsername;
                    Texture2D _texture = GlobalData.FacebookAvatar;
                    Sprite _sprite = Sprite.Create(_texture, new Rect(0f, 0f, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
                    avatar.overrideSprite = _sprite;
                }
                else
                {
                    avatar.gameObject.SetActive(false);
                    txt_taikhoan.text = GlobalData.FacebookUsername;
                }
                icon_account.overrideSprite = AtlasManager.LoadSprite(string.Format(constconfig.AccountTypeLogo, AccountType.Facebook.ToString()));
                txn_changename.onClick.RemoveAllListeners();
                txn_changename.onClick.AddListener(FacebookLogout);
            }
        }
        else if (PlayerPrefData.AccountType == 101)
        {
            if (b)
            {
                if (Social.localUser.image != null)
                {
                    txt_taikhoan.text = string.Empty;
                    avatar.gameObject.SetActive(true);
                    txt_name.text = Social.localUser.userName;
                    Texture2D _texture = Social.localUser.image;
                    Sprite _sprite = Sprite.Create(_texture, new Rect(0f, 0f, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
                    avatar.overrideSprite = _sprite;
                }
                else
                {
                    avatar.gameObject.SetActive(false);
                    txt_taikhoan.text = Social.localUser.userName;
                }
                icon_account.overrideSprite = AtlasManager.LoadSprite(string.Format(constconfig.AccountTypeLogo, AccountType.GameCenter.ToString()));
                txn_changename.onClick.RemoveAllListeners();
                txn_changename.onClick.AddListener(AppleLogout);
            }
        }
    }

    /// <summary>
    /// Shows the lock panel and initializes the SDK when needed, then asks for read permissions;
    /// the outcome arrives in LoginCallback.
    /// </summary>
    void FacebookLogin()
    {
        List<string> permission = new List<string>();
        permission.Add("public_profile");
        permission.Add("email");
        permission.Add("user_friends");
        UIManager.ShowUI(UIInfo.UILockPanelManual, true);
        if (!FB.IsInitialized)
        {
            FB.Init(() =>
            {
                if (FB.IsInitialized)
                {
                    FB.ActivateApp();
                    // The list is rebuilt with the same three permissions inside the init callback
                    // before logging in.
                    permission = new List<string>();
                    permission.Add("public_profile");
                    permission.Add("email");
                    permission.Add("user_friends");
                    FB.LogInWithReadPermissions(permission, LoginCallback);
                }
                else
                {
                    // Init did not succeed, so only the lock panel is closed and no login is
                    // attempted.
                    UIManager.CloseUI(UIInfo.UILockPanelManual);
                    Debug.Log("Logged in successfully!!");
                }
            }, null);
        }
        else
        {
            FB.ActivateApp();
            FB.LogInWithReadPermissions(permission, LoginCallback);
        }
    }

    void LoginCallback(ILoginResult result)
    {
        // Success is judged by FB.IsLoggedIn rather than by fields of result. On failure the lock
        // closes and a hint popup is filled with string 406, the Facebook button label.
        if (!FB.IsLoggedIn)
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            UnityEngine.Debug.Log("result:" + result.RawResult);
            UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString("403"), StringManager.GetString("406")));
            return;
        }
        AccessToken accessToken = AccessToken.CurrentAccessToken;
        Debug.Log(accessToken.UserId);
        // The lock panel stays up while Graph fetches the profile; Graph closes it.
        StartCoroutine(Graph());
    }

    /// <summary>
    /// Fetches the avatar and then the name one after the other, each with a 10 second timeout; a
    /// failed request shows a hint and stops without upgrading. With no network both fetches are
    /// skipped, but the upgrade is still sent and the stored avatar and name stay unchanged.
    /// </summary>
    IEnumerator Graph()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            string _url = "https://graph.facebook.com/" + AccessToken.CurrentAccessToken.UserId + "/picture?type=small&width=100&height=100&access_token=" + AccessToken.CurrentAccessToken.TokenString;
            UnityWebRequest _req = UnityWebRequestTexture.GetTexture(_url);
            _req.timeout = 10;
            yield return _req.SendWebRequest();

            // An empty body counts as a failure, the same as an HTTP or network error.
            if (_req.isHttpError || _req.isNetworkError || _req.downloadHandler.data == null || _req.downloadHandler.data.Length == 0)
            {
                UIManager.CloseUI(UIInfo.UILockPanelManual);
                UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString("403"), StringManager.GetString("406")));
                yield break;
            }
            Texture2D _texture = UnityEngine.Networking.DownloadHandlerTexture.GetContent(_req);
            if (_texture != null)
            {
                // A null texture leaves any previously stored avatar in place.
                GlobalData.FacebookAvatar = _texture;
            }

            _url = "https://graph.facebook.com/" + AccessToken.CurrentAccessToken.UserId + "?fields=name&access_token=" + AccessToken.CurrentAccessToken.TokenString;

            UnityWebRequest _req2 = UnityWebRequest.Get(_url);
            _req2.timeout = 10;
            yield return _req2.SendWebRequest();

            if (_req2.isHttpError || _req2.isNetworkError || _req2.downloadHandler.data == null || _req2.downloadHandler.data.Length == 0)
            {
                UIManager.CloseUI(UIInfo.UILockPanelManual);
                UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString("403"), StringManager.GetString("406")));
                yield break;
            }
            if (!string.IsNullOrEmpty(_req2.downloadHandler.text))
            {
                string jsonData = _req2.downloadHandler.text;
                // The body is parsed as a JSON object, and only its name field is stored.
                var dict = Facebook.MiniJSON.Json.Deserialize(jsonData) as Dictionary<string, object>;
                string _name = dict["name"] as string;
                GlobalData.FacebookUsername = _name;
            }
            else
            {
                // An empty body stores an empty name, so GetData shows a blank title.
                GlobalData.FacebookUsername = "";
            }
        }

        UIManager.CloseUI(UIInfo.UILockPanelManual);
        // The Facebook user ID acts as the account, with an empty password, when upgrading the
        // guest account.
        SingletonTemplate<Client>.Instance.SendPreAccountUpgradeMessage(AccessToken.CurrentAccessToken.UserId, string.Empty, AccountType.Facebook, PlayerPrefData.GuestAccount, Singleton<PlayerManager>.Instance.IP, OperationType.Upgrade);
    }

    private void ShowLog(string arg0)
    {
        // Clears the notice on every keystroke so a stale error disappears while the user edits.
        txt_notice.text = string.Empty;
    }

    private void MesNotice(string arg0)
    {
        // The username rules live in Client.IsAccountValid; this only sets the notice and never
        // blocks input.
        if (!SingletonTemplate<Client>.Instance.IsAccountValid(InputField_UserName.text))
        {
            txt_notice.text = "(20,400)ๆอoแfอ/>evr";
        }
    }

    private void CheckPass(string arg0)
    {
        txt_notice.text = string.Empty;
    }

    private void CheckNotice(string arg0)
    {
        // Same pattern as MesNotice, using the password rule in Client.IsPasswordValid.
        if (!SingletonTemplate<Client>.Instance.IsPasswordValid(InputField_PassWord.text))
        {
            txt_notice.text = "&z̈ukv";
        }

    }

    /// <summary>
    /// The username is checked before the password. The first failure sets its notice and returns,
    /// and the typed values are sent only when both pass.
    /// </summary>
    private void OnClickLogin_SelreZo()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        if (!SingletonTemplate<Client>.Instance.IsAccountValid(InputField_UserName.text))
        {
            txt_notice.text = "(20,400)ๆอoแfอ/>evr";
            return;
        }
        if (!SingletonTemplate<Client>.Instance.IsPasswordValid(InputField_PassWord.text))
        {
            txt_notice.text = "&z̈ukv";
            return;
        }
        SingletonTemplate<Client>.Instance.SendPreAccountUpgradeMessage(InputField_UserName.text, InputField_PassWord.text, AccountType.SelreZo, PlayerPrefData.GuestAccount, Singleton<PlayerManager>.Instance.IP, OperationType.Upgrade);
    }

    private void OnClickLogin()
    {
        UIManager.ShowUI(UIInfo.UILockPanelManual, true);
        // Activate makes Play Games the active Social platform, which the casts in Logout and
        // UpgradAccountSuccess depend on.
        GooglePlayGames.PlayGamesPlatform.Activate();
        if (Social.localUser.authenticated)
        {
            // An already authenticated user only gets the lock closed; no upgrade message is sent
            // on this path.
            UIManager.CloseUI(UIInfo.UILockPanelManual);
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    UIManager.CloseUI(UIInfo.UILockPanelManual);
                    Debug.Log("GPS_LOGIN: " + Social.localUser.id);
                    // The Google Play player ID acts as the account, with an empty password.
                    SingletonTemplate<Client>.Instance.SendPreAccountUpgradeMessage(Social.localUser.id, string.Empty, AccountType.GooglePlay, PlayerPrefData.GuestAccount, Singleton<PlayerManager>.Instance.IP, OperationType.Upgrade);
                }
                else
                {
                    UIManager.CloseUI(UIInfo.UILockPanelManual);
                    // A hint popup filled with string 419, the Google Play button label, reports
                    // the failed authentication.
                    UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString("403"), StringManager.GetString("419")));
                    Debug.Log("CAlled LOGIN_CALLBACK");
                }
            });
        }
        // Plays at once, before the asynchronous Authenticate callback returns.
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Signs out of Play Games and leaves the session. The cast needs PlayGamesPlatform to be
    /// Social.Active, otherwise it throws.
    /// </summary>
    void Logout()
    {
        PlayerPrefData.AccountUserName = string.Empty;
        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
        Singleton<PlayerManager>.Instance.ExitLogin();
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    /// <summary>
    /// Clears the stored username and logs out of the Facebook SDK before leaving the session.
    /// </summary>
    void FacebookLogout()
    {
        PlayerPrefData.AccountUserName = string.Empty;
        FB.LogOut();
        Singleton<PlayerManager>.Instance.ExitLogin();
        GameMain.PlaySound(GlobalVar.AudioId.Disappear);
    }

    /// <summary>
    /// Clears the stored username and leaves the session, with no platform SDK sign-out.
    /// </summary>
    void AppleLogout()
    {
        PlayerPrefData.AccountUserName = string.Empty;
        Singleton<PlayerManager>.Instance.ExitLogin();
        GameMain.PlaySound(GlobalVar.AudioId.Disappear);
    }

    private void OnEnable()
    {
        // Subscribing only while enabled means upgrade replies that arrive while the panel is
        // hidden are ignored and the handler is never added twice.
        SingletonTemplate<Client>.Instance.onAccountUpgradeSuccess.AddListener(UpgradAccountSuccess);
    }

    private void OnDisable()
    {
        SingletonTemplate<Client>.Instance.onAccountUpgradeSuccess.RemoveListener(UpgradAccountSuccess);
    }


    private void UpgradAccountSuccess(AckAccountUpgrade _msg)
    {
        // Only these two codes are handled; any other error code leaves the panel as it is.
        switch (_msg.error_code)
        {
            case AccountUpgradeError.Success_upgrade:
                // Hides the link buttons, then GetData(true) shows the panel for the account type
                // now stored.
                content.gameObject.SetActive(false);
                GetData(true);
                break;

            case AccountUpgradeError.GameExist_upgrade:
                // The game account already exists, so a Play Games session from OnClickLogin is
                // signed out to let the player choose again.
                if (Social.localUser.authenticated)
                {
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
                }
                break;
        }

    }
}
