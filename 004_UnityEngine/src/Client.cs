/*
 * Drives the client side of account handling against an account server: version check, register,
 * login, guest-to-account upgrade, password change and verification-code requests. Each public
 * entry point stores its arguments and an operation type in fields, checks network reachability,
 * and connects first if there is no open peer; the Connect peer event then replays the stored
 * operation through SendOperationMessage. Every operation is a two-step exchange: a pre-request
 * returns a server salt (and for login a timestamp), and the follow-up request carries a BCrypt
 * hash built from it. Replies arrive as callbacks only while Update pumps the connection each
 * frame, and results are reported through the public UnityEvents, popups and PlayerPrefData.
 */
using UnityEngine;
using System;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;
using BCrypt.Net;
using SharpServer;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Protocols;
using UnityEngine.Events;

partial class Client : SingletonTemplate<Client>
{
    /// <summary>
    /// UI code subscribes to these events to learn the outcome of each step. Several are raised for
    /// every reply code, success included, whatever the event's name says, so listeners must check
    /// the code they receive.
    /// </summary>
    public class AccountErrorEvent : UnityEvent<AccountError> { }
    public AccountErrorEvent onPreRegisteredFaield = new AccountErrorEvent();

    public class AckPreRegisterEvent : UnityEvent<AckPreRegister> { }
    public AckPreRegisterEvent onPreRegisterSuccess = new AckPreRegisterEvent();

    public class LoginErrorEvent : UnityEvent<LoginError> { }
    public LoginErrorEvent onLoginError = new LoginErrorEvent();

    public class AckPreLoginEvent : UnityEvent<AckPreLogin> { }
    public AckPreLoginEvent onPreLoginSuccess = new AckPreLoginEvent();

    public class ChangePasswordErrorEvent : UnityEvent<ChangePasswordError> { }
    public ChangePasswordErrorEvent onChangePasswordError = new ChangePasswordErrorEvent();

    public class PreChangePasswordErrorEvent : UnityEvent<ChangePasswordError> { }
    public PreChangePasswordErrorEvent onPreChangePasswordError = new PreChangePasswordErrorEvent();

    public class VerifyCodeErrorEvent : UnityEvent<VerifyCodeError> { }
    public VerifyCodeErrorEvent onGetVerifyCodeError = new VerifyCodeErrorEvent();

    public class AckPreAccountUpgradeEvent : UnityEvent<AckPreAccountUpgrade> { }
    public AckPreAccountUpgradeEvent onPreAccountUpgradeSuccess = new AckPreAccountUpgradeEvent();

    public class AckAccountUpgradeEvent : UnityEvent<AckAccountUpgrade> { }
    public AckAccountUpgradeEvent onAccountUpgradeSuccess = new AckAccountUpgradeEvent();

    /// <summary>
    /// The pending operation and its SMS template. They are written by the public entry points and
    /// read by SendOperationMessage, which may run later, once the connection comes up.
    /// </summary>
    private OperationType opType;
    private TemplateEnum templateEnum;

    //connection info
    SharpServer.Client mainClient;
    /// <summary>
    /// Null means there is no open account connection. It is set by the Connect peer event and
    /// cleared by the Close event, and every send path checks it before deciding whether to connect
    /// first.
    /// </summary>
    IPeer mainPeer = null;

    //account info
    string account;
    /// <summary>
    /// These fields hold the arguments of the pending request so they survive the wait for a
    /// connection. Each new request overwrites them, so only the latest operation is replayed on
    /// connect.
    /// </summary>
    string password;
    AccountType accountType;
    string personID;
    string personName;
    string verifycode;
    string serverIP;
    /// <summary>
    /// Only the public SendPreAccountUpgradeMessage writes this field. An Upgrade started through
    /// SendRegisterAccountMessage reuses whatever value was stored last.
    /// </summary>
    string guestID;

    /// <summary>
    /// Set by Init(true); the login scene then logs in again with the saved account instead of
    /// showing the login panel.
    /// </summary>
    public bool AutoLogin;

    /// <summary>
    /// 初始化，添加消息监听
    /// </summary>
    public void Init()
    {
        // This must run before ConnectServer or any send, since mainClient is created only here.
        // Peer state changes reach OnAccountPeerEvent, and the version-check reply is the only
        // message with a standing handler; every other reply is routed to the callback given to
        // SendAndRecieve.
        mainClient = new SharpServer.Client(ProtocolManager.Instance.Register_Packet(), 65536, 65536, 32000, OnAccountPeerEvent);
        mainClient.AddHandler<AckCheckVersion>(AckCheckVersionHandler);
    }

    /// <summary>
    /// Starts the login over again: with autoLogin the login scene logs in with the saved account.
    /// </summary>
    public void Init(bool autoLogin)
    {
        AutoLogin = autoLogin;
        SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Login);
    }

    /// <summary>
    /// Logs in with the account saved by the last login, the way the login panel's quick start
    /// does for each account type.
    /// </summary>
    public void Login()
    {
        // The saved type picks where the account name comes from. The default is the stored guest
        // account with an empty password, which is the value saved at guest login success.
        AccountType type = (AccountType)PlayerPrefData.AccountType;
        string account = PlayerPrefData.GuestAccount;
        string password = string.Empty;
        if (type == AccountType.SelreZo)
        {
            account = PlayerPrefData.SelreZoAccount;
            password = PlayerPrefData.SelreZoPassword;
        }
        else if (type == AccountType.GooglePlay || type == AccountType.GameCenter)
        {
            // Platform accounts send the local user id with no password; the server checks them by
            // id.
            account = UnityEngine.Social.localUser.id;
        }
        else if (type == AccountType.Facebook)
        {
            account = AccessToken.CurrentAccessToken.UserId;
        }
        // The login is routed through SendRegisterAccountMessage so that a missing connection is
        // opened first. The template value is unused for a login.
        SendRegisterAccountMessage(PlayerPrefData.Ip, account, password, type, OperationType.Login, default(TemplateEnum));
    }

    /// <summary>
    /// Called each frame by GameMain.Update: raises the connection's events and callbacks.
    /// </summary>
    public void Update()
    {
        // Without this per-frame pump no peer events or reply callbacks fire. The null check
        // covers frames before Init has run.
        if (mainClient != null) mainClient.Update();
    }

    private void AckCheckVersionHandler(AckCheckVersion ack)
    {
        // Only a forced update reacts. It shows the same string 117 used for the version-rejected
        // login error, and every other code is ignored.
        if (ack.error_code == VersionError.ForcedUpdate)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(117), null, null, false);
        }
    }

    /// <summary>
    /// 连接主界面服务器
    /// </summary>
    public void ConnectServer(string ip)
    {
        Debug.Log("connect IP : " + ip);
        // Any existing peer is closed first so that only one account connection is live. Its Close
        // event clears mainPeer.
        if (mainPeer != null)
        {
            mainPeer.Close(true);
        }
        // The lock panel blocks input until the Connect, final ConnectRefuse or InvokeTimeout
        // event closes it.
        UIManager.ShowUI(UIInfo.UILockPanel);
        mainClient.Connect(ip, 20010, 3, 3.0f);
    }

    /// <summary>
    /// This is the common entry point: it records everything the chosen operation needs, then
    /// either sends now or connects and lets the Connect event send. For a ChangePassword
    /// operation, password is used as the new password.
    /// </summary>
    public void SendRegisterAccountMessage(string serverIP, string account, string password, AccountType accountType, OperationType op, TemplateEnum tmp, string _personID = "", string _personName = "", string _veirfycode = "")
    {
        this.account = account;
        this.password = password;
        this.accountType = accountType;
        this.personID = _personID;
        this.personName = _personName;
        this.verifycode = _veirfycode;
        this.opType = op;
        templateEnum = tmp;
        this.serverIP = serverIP;
        // When offline, the fields are still updated, but nothing is sent and no connection is
        // attempted.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(102), null, null, false);
            return;
        }
        if (mainPeer == null)
        {
            // The return here matters: the operation is sent later by OnAccountPeerEvent, after
            // mainPeer is set.
            ConnectServer(serverIP);
            return;
        }

        SendOperationMessage();
    }

    private void SendOperationMessage()
    {
        // The dispatch reads only the stored fields, so it gives the same result whether it is
        // called directly or after a connect. VerifyCode passes account as both the account and
        // the phone number, and an operation type with no case sends nothing.
        switch (opType)
        {
            case OperationType.ChangePassword:
                SendPreChangePasswordMessage(account, verifycode, password);
                break;
            case OperationType.VerifyCode:
                EmailSendSMKSFourCode(account, account, templateEnum);
                break;
            case OperationType.Register:
                SendPreRegisterAccountMessage(account, password, personID, personName, verifycode, accountType);
                break;
            case OperationType.Upgrade:
                SendPreAccountUpgradeMessage(account, password, accountType, guestID);
                break;
            case OperationType.Login:
                SendPreLoginMessage(account, password, accountType);
                break;
            case OperationType.RegisterUpgrade:
                SendRegisterUpgradeMessage(account, password, personID, personName, verifycode, accountType);
                break;
        }
    }

    /// <summary>
    /// 第一步申请注册服务器
    /// </summary>
    public void SendPreRegisterAccountMessage(string account, string password, string personID, string personName, string verifycode, AccountType accountType)
    {
        ReqPreRegister req = new ReqPreRegister();
        req.account = account;
        Debug.Log("SendPreRegisterAccountMessage account: " + req.account);
        // The salt returned by the pre-register step is needed to hash the password. Without it
        // the register request cannot be built, so only Success continues.
        SendAndRecieve<ReqPreRegister, AckPreRegister>(req, (ack) =>
        {
            if (ack.error_code == AccountError.AccountExist_Account)
            {
                Debug.Log("账户存在");
            }
            else if (ack.error_code == AccountError.Success_Account)
            {
                ReqRegister reqRegister = new ReqRegister();
                reqRegister.account = account;
                reqRegister.accountType = accountType;
                // Only the BCrypt hash made with the server's salt leaves the client; the plain
                // password stays local.
                reqRegister.password = BCrypt.Net.BCrypt.HashPassword(password, ack.salt);
                reqRegister.personID = personID;
                reqRegister.personName = personName;
                reqRegister.verifycode = verifycode;
                Debug.Log("SendRegisterReqMessage account: " + reqRegister.account + ", accountType: " + reqRegister.accountType
                    + ", personID: " + reqRegister.personID + ", personName: " + reqRegister.personName + ", verifycode: " + reqRegister.verifycode);
                SendAndRecieve<ReqRegister, AckRegister>(reqRegister, (ackRegister) =>
                {
                    Debug.Log("ackRegister: " + ackRegister.error_code);
                    onPreRegisteredFaield.Invoke(ackRegister.error_code);
                    switch (ackRegister.error_code)
                    {
                        case AccountError.Success_Account:
                            // A successful register goes straight into the login exchange with the
                            // same plain password. It always uses type SelreZo, whatever
                            // accountType was registered.
                            SendPreLoginMessage(account, password, AccountType.SelreZo);
                            break;
                        case AccountError.AccountExist_Account:
                            Debug.Log("账户存在");
                            break;
                        case AccountError.AccountIllegal_Account:
                            Debug.Log("非法账户");
                            break;
                        case AccountError.IDcardError_Account:
                            Debug.Log("账户信息错误");
                            break;
                        case AccountError.AccountNotExist:
                            Debug.Log("账户不存在");
                            break;
                        case AccountError.AccountDisabled:
                            Debug.Log("账户无效");
                            break;
                        case AccountError.AccountDBError:
                            Debug.Log("数据库错误");
                            break;
                    }
                });
            }
            else if (ack.error_code == AccountError.AccountIllegal_Account)
            {
                UIManager.ShowPopup(PopupType.HintPopup, "非法账户", null, null, false);
            }

            // This event is raised for every pre-register reply, after the branch above has run.
            // On success it fires right after the register request is sent, before that request's
            // reply arrives.
            onPreRegisterSuccess.Invoke(ack);
        });
    }

    /// <summary>
    /// This mirrors SendPreRegisterAccountMessage, but it reports register errors with popups and,
    /// on success, moves on to upgrade the locally saved guest account into the new account.
    /// </summary>
    private void SendRegisterUpgradeMessage(string account, string password, string personID, string personName, string verifycode, AccountType accountType)
    {
        ReqPreRegister req = new ReqPreRegister();
        req.account = account;
        Debug.Log("SendPreRegisterAccountMessage account: " + req.account);
        SendAndRecieve<ReqPreRegister, AckPreRegister>(req, (ack) =>
        {
            if (ack.error_code == AccountError.AccountExist_Account)
            {
                Debug.Log("账户存在");
            }
            else if (ack.error_code == AccountError.Success_Account)
            {
                ReqRegister reqRegister = new ReqRegister();
                reqRegister.account = account;
                reqRegister.accountType = accountType;
                reqRegister.password = BCrypt.Net.BCrypt.HashPassword(password, ack.salt);
                reqRegister.personID = personID;
                reqRegister.personName = personName;
                reqRegister.verifycode = verifycode;
                Debug.Log("SendRegisterReqMessage account: " + reqRegister.account + ", accountType: " + reqRegister.accountType
                    + ", personID: " + reqRegister.personID + ", personName: " + reqRegister.personName + ", verifycode: " + reqRegister.verifycode);
                SendAndRecieve<ReqRegister, AckRegister>(reqRegister, (ackRegister) =>
                {
                    Debug.Log("ackRegister: " + ackRegister.error_code);
                    switch (ackRegister.error_code)
                    {
                        case AccountError.Success_Account:
                            // The stored fields hold the same values as this method's arguments,
                            // because SendOperationMessage passed them in. The peer is connected
                            // at this point, so the call sends the upgrade at once. The guest
                            // account saved in PlayerPrefData is the one being upgraded.
                            SendPreAccountUpgradeMessage(this.account, this.password, this.accountType, PlayerPrefData.GuestAccount, this.serverIP, OperationType.RegisterUpgrade);
                            break;
                        case AccountError.AccountExist_Account:
                            UIManager.ShowPopup(PopupType.HintPopup, "账户存在", null, null, false);
                            break;
                        case AccountError.AccountIllegal_Account:
                            UIManager.ShowPopup(PopupType.HintPopup, "非法账户", null, null, false);
                            break;
                        case AccountError.IDcardError_Account:
                            UIManager.ShowPopup(PopupType.HintPopup, "账户信息错误", null, null, false);
                            break;
                        case AccountError.AccountNotExist:
                            UIManager.ShowPopup(PopupType.HintPopup, "账户不存在", null, null, false);
                            break;
                        case AccountError.AccountDisabled:
                            UIManager.ShowPopup(PopupType.HintPopup, "账户无效", null, null, false);
                            break;
                        case AccountError.AccountDBError:
                            UIManager.ShowPopup(PopupType.HintPopup, "数据库错误", null, null, false);
                            break;
                    }
                    onPreRegisteredFaield.Invoke(ackRegister.error_code);
                });
            }
            else if (ack.error_code == AccountError.AccountIllegal_Account)
            {
                UIManager.ShowPopup(PopupType.HintPopup, "非法账户", null, null, false);
            }

            onPreRegisterSuccess.Invoke(ack);
        });
    }

    /// <summary>
    /// 将帐户升级为亲友账户
    /// </summary>
    public void SendPreAccountUpgradeMessage(string account, string password, AccountType accountType, string guestID, string serverIP, OperationType op)
    {
        // The upgrade arguments are stored so the Connect event can replay them. serverIP is used
        // only to connect and is not kept.
        this.opType = op;
        this.account = account;
        this.password = password;
        this.guestID = guestID;
        this.accountType = accountType;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(102), null, null, false);
            return;
        }

        if (mainPeer != null)
        {
            SendPreAccountUpgradeMessage(account, password, accountType, guestID);
        }
        else
        {
            ConnectServer(serverIP);
        }
    }

    /// <summary>
    /// This two-step upgrade first asks the server for a salt for the account, then sends the
    /// salted BCrypt digest with the guest id to upgrade. Codes other than Success and
    /// AccountDBError reach only the listeners of onPreAccountUpgradeSuccess.
    /// </summary>
    private void SendPreAccountUpgradeMessage(string accountID, string password, AccountType accountType, string guestID)
    {
        ReqPreAccountUpgrade req = new ReqPreAccountUpgrade();
        req.account_id = accountID;
        req.accountType = accountType;
        Debug.Log("SendPreAccountUpgradeMessage info  account_id: " + req.account_id);
        SendAndRecieve<ReqPreAccountUpgrade, AckPreAccountUpgrade>(req, (ack) =>
        {
            // The event fires first, with every pre-upgrade reply, before the popups below.
            onPreAccountUpgradeSuccess.Invoke(ack);
            Debug.Log("账户升级响应：" + ack.error_code);
            switch (ack.error_code)
            {
                //账户升级
                case AccountUpgradeError.Success_upgrade:
                    ReqAccountUpgrade reqAccountUpgrade = new ReqAccountUpgrade();
                    reqAccountUpgrade.account_id = accountID;
                    reqAccountUpgrade.account_digest = BCrypt.Net.BCrypt.HashPassword(password, ack.salt);
                    reqAccountUpgrade.accountType = accountType;
                    reqAccountUpgrade.guest_id = guestID;
                    Debug.Log("账户升级请求 account_id: " + reqAccountUpgrade.account_id
                        + ", accountType: " + reqAccountUpgrade.accountType + ", guestID: " + reqAccountUpgrade.guest_id);
                    SendAndRecieve<ReqAccountUpgrade, AckAccountUpgrade>(reqAccountUpgrade, (ackAccountUpgrade) =>
                    {
                        Debug.Log("AckAccountUpgrade: " + ackAccountUpgrade.error_code);
                        if (ackAccountUpgrade.error_code == AccountUpgradeError.Success_upgrade)
                        {
                            //账户升级成功
                            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(509), null, null, false);
                            // Clearing the guest account and recording the new type makes the next
                            // Login() use the upgraded account instead of the guest.
                            PlayerPrefData.GuestAccount = string.Empty;
                            PlayerPrefData.AccountType = (int)accountType;
                            if (accountType == AccountType.SelreZo)
                            {
                                PlayerPrefData.SelreZoAccount = accountID;
                                // The plain password is kept for SelreZo accounts because Login()
                                // reads it back to rehash against the next salt.
                                PlayerPrefData.SelreZoPassword = password;
                                PlayerPrefData.AccountUserName = accountID;
                            }
                            else if (accountType == AccountType.GameCenter || accountType == AccountType.GameCenter)
                            {
                                PlayerPrefData.AccountUserName = UnityEngine.Social.localUser.userName;
                            }
                            else if (accountType == AccountType.Facebook)
                            {
                                PlayerPrefData.AccountUserName = GlobalData.FacebookUsername;
                            }
                        }
                        else if (ackAccountUpgrade.error_code == AccountUpgradeError.AccountDBError)
                        {
                            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(113), null, null, false);
                        }
                        // This fires for every upgrade reply code, after any popup and preference
                        // change above.
                        onAccountUpgradeSuccess.Invoke(ackAccountUpgrade);
                    });
                    break;
                //账户升级失败
                case AccountUpgradeError.AccountDBError:
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(113), null, null, false);
                    break;
            }
        });
    }

    /// <summary>
    /// 修改密码模块
    /// </summary>
    /// <param name="accountID"></param>
    /// <param name="verifycode"></param>
    /// <param name="newPassword"></param>
    /// <param name="serverIP"></param>
    public void SendPreChangePasswordMessage(string accountID, string verifycode, string newPassword, string serverIP)
    {
        // These fields are stored so the change can be replayed after a connect. Here password
        // holds the new password.
        this.account = accountID;
        this.verifycode = verifycode;
        this.password = newPassword;
        this.opType = OperationType.ChangePassword;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(102), null, null, false);
            return;
        }
        if (mainPeer != null)
        {
            SendPreChangePasswordMessage(accountID, verifycode, newPassword);
        }
        else
        {
            ConnectServer(serverIP);
        }
    }

    private void SendPreChangePasswordMessage(string accountID, string verifycode, string newPassword)
    {
        // The pre-step sends the account and the verification code. The server's reply carries the
        // salt the new password must be hashed with.
        ReqPreChangePassword req = new ReqPreChangePassword
        {
            account_id = accountID,
            verifycode = verifycode
        };

        Debug.Log("SendPreChangePasswordMessage info: " + req.account_id + " v: " + req.verifycode);
        SendAndRecieve<ReqPreChangePassword, AckPreChangePassword>(req, (ackPreChangePassword) =>
        {
            Debug.Log("ackPreChangePassword: " + ackPreChangePassword.error_code);
            if (ackPreChangePassword.error_code == ChangePasswordError.Success_ChangePwd)
            {
                ReqChangePassword reqChangePassword = new ReqChangePassword();
                reqChangePassword.account_id = accountID;
                // Only the salted hash of the new password is sent.
                reqChangePassword.newPassword = BCrypt.Net.BCrypt.HashPassword(newPassword, ackPreChangePassword.salt);
                Debug.Log("SendChangePasswordMessage info: " + reqChangePassword.account_id);

                SendAndRecieve<ReqChangePassword, AckChangePassword>(reqChangePassword, (ackChangePassword) =>
                {
                    Debug.Log("ackChangePassword: " + ackChangePassword.error_code);
                    if (ackChangePassword.error_code == ChangePasswordError.Success_ChangePwd)
                    {
                        // The saved SelreZo credentials are updated so that a later Login() uses
                        // the new password.
                        PlayerPrefData.SelreZoAccount = accountID;
                        PlayerPrefData.SelreZoPassword = newPassword;  // when the password is changed, the password will be saved.
                        UIManager.ShowPopup(PopupType.HintPopup, "修改密码成功", null, null, false);
                    }
                    // This fires for every reply code of the second step, success included.
                    onChangePasswordError.Invoke(ackChangePassword.error_code);
                });
            }
            // This fires for every pre-step reply. On success it runs right after the change
            // request is sent, before that request's reply arrives.
            onPreChangePasswordError.Invoke(ackPreChangePassword.error_code);
        });
    }

    // 向服务器验证帐户，看服务器账户是否有效
    void SendPreLoginMessage(string account, string password, AccountType lastType)
    {
        ReqPreLogin req = new ReqPreLogin();
        req.account = account;
        req.accountType = lastType;
        Debug.Log("SendPreLoginMessage info" + req.account + " : " + req.accountType);
        // The pre-login reply supplies the salt, a timestamp and the account type the server
        // holds. The login request proves the password through ComputeDigest without sending it.
        this.SendAndRecieve<ReqPreLogin, AckPreLogin>(req, (ackPreLogin) =>
        {
            onPreLoginSuccess.Invoke(ackPreLogin);
            if (ackPreLogin.error_code == LoginError.Success_Login)
            {
                ReqLogin reqLogin = new ReqLogin();
                if (ackPreLogin.accountType == AccountType.Guest || ackPreLogin.accountType == AccountType.Test)
                {
                    // For Guest and Test types the server-assigned guest id replaces the account
                    // name. A guest logging in with an empty account name therefore gets an id,
                    // and that id is also what is saved as the user name below.
                    account = ackPreLogin.guest_id;
                    Debug.Log("guest_id: " + ackPreLogin.guest_id);
                }
                reqLogin.account = account;
                // The digest depends on the server's timestamp, so a digest captured from one
                // login does not match the next pre-login's timestamp.
                reqLogin.digest = ComputeDigest(password, ackPreLogin.timestamp, ackPreLogin.salt);
                reqLogin.deviceModel = SystemInfo.deviceModel;
                reqLogin.version = Utility.GetClientVersion();
                Debug.Log("SendPreLogin req: account" + reqLogin.account + ", deviceModel: " + reqLogin.deviceModel);
                SendAndRecieve<ReqLogin, AckLogin>(reqLogin, (ack) =>
                {
                    Debug.Log("ackLogin: " + ack.error_code);
                    onLoginError.Invoke(ack.error_code);
                    switch (ack.error_code)
                    {
                        //游戏登陆
                        case LoginError.Success_Login:
                            // The world server address, the id and the token from the reply hand
                            // the session over to PlayerManager.
                            Singleton<PlayerManager>.Instance.Connect(ack.worldsvr_ip, ack.worldsvr_port, ack.id, ack.token, ackPreLogin.accountType);
                            Debug.Log("账户升级响应：OK,  waldIp : " + ack.worldsvr_ip + "   port : " + ack.worldsvr_port);
                            PlayerPrefData.AccountType = (int)ackPreLogin.accountType;
                            PlayerPrefData.AccountUserName = account;
                            if (ackPreLogin.accountType == AccountType.SelreZo)
                            {
                                PlayerPrefData.SelreZoAccount = account;
                                PlayerPrefData.SelreZoPassword = password;
                            }
                            else if (ackPreLogin.accountType == AccountType.GameCenter || ackPreLogin.accountType == AccountType.GameCenter)
                            {
                                PlayerPrefData.AccountUserName = UnityEngine.Social.localUser.userName;
                            }
                            else if (ackPreLogin.accountType == AccountType.Facebook)
                            {
                                PlayerPrefData.AccountUserName = GlobalData.FacebookUsername;
                            }
                            else if (ackPreLogin.accountType == AccountType.Guest)
                            {
                                // Saving the guest id lets Login() reuse it on the next quick
                                // start.
                                PlayerPrefData.GuestAccount = ackPreLogin.guest_id;
                            }
                            // After the hand-off the account connection is no longer needed.
                            // Closing it raises Close, which clears mainPeer, so the next account
                            // operation reconnects.
                            mainPeer.Close(true);
                            break;
                        case LoginError.AccountNotExist_Login:
                            Debug.Log("账户不存在");
                            break;
                        //账号已经被禁用
                        case LoginError.Disable:
                            Debug.Log("账号已经被禁用");
                            break;
                        case LoginError.AccountOrPasswordError_Login:
                            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(108), null, null, false);
                            break;
                        //系统错误
                        case LoginError.NoneWorldServer_Login:
                            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(107), null, null, false);
                            break;
                        //无效的版本号
                        case LoginError.Version_Login:
                            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(117), null, null, false);
                            break;
                    }
                });
            }
            else if (ackPreLogin.error_code == LoginError.AccountNotExist_Login)
            {
                Debug.Log("账户不存在");
            }
        });
    }

    /// <summary>
    /// This asks the server to send a verification code for the template. Every reply code, success
    /// included, is passed to onGetVerifyCodeError, and the switch only logs it.
    /// </summary>
    public void EmailSendSMKSFourCode(string account, string phone, TemplateEnum templateEnum)
    {
        Protocols.ReqGetVerifycode req = new ReqGetVerifycode();
        req.account = account;
        req.phoneNumber = phone;
        req.templateEnum = templateEnum;
        Debug.Log("EmailSendSMKSFourCode:" + req.account + "; phonenumber: " + req.phoneNumber + "; templateEnum:" + req.templateEnum);
        this.SendAndRecieve<ReqGetVerifycode, AckGetVerifycode>(req, (ack) =>
        {
            this.onGetVerifyCodeError.Invoke(ack.error_code);
            switch (ack.error_code)
            {
                case VerifyCodeError.Success_VerifyCode:
                    Debug.Log("error_code" + ack.error_code);
                    break;
                case VerifyCodeError.NoParam:
                    Debug.Log("error_code" + ack.error_code);
                    break;
                case VerifyCodeError.Fault:
                    Debug.Log("error_code" + ack.error_code);
                    break;
                case VerifyCodeError.Notime_VerifyCode:
                    Debug.Log("error_code" + ack.error_code);
                    break;
            }
        });
    }

    public bool IsAccountValid(string account)
    {
        // The local part allows letters, digits, underscore and hyphen, but no dot. The domain
        // needs a first label followed by at least one dot segment. So a local part containing a
        // dot fails, and so does a domain with no dot.
        Regex regex = new Regex(@"^([_a-zA-Z0-9]|\-)+@([a-zA-Z0-9]|\-)+(\.[a-zA-Z0-9]+)+$");
        return regex.IsMatch(account);
    }

    public bool IsPasswordValid(string password)
    {
        Regex regex = null;
        bool result = false;
        // Worked cases: a 5-character password returns false here; "abc123" matches the pattern
        // and returns true; a 17-character password or one with a symbol fails the 6 to 16
        // letters-and-digits pattern.
        if (password.Length < 6)
        {
            result = false;
        }
        else
        {
            regex = new Regex(@"^[a-zA-Z0-9]{6,16}$");
            result = regex.IsMatch(password); return result;

        }
        if (password.Length > 16)
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// True when the text holds only English letters and digits (the register form's ID and
    /// nickname).
    /// </summary>
    public bool IsOnlyEnglish(string text)
    {
        // An empty string fails, because the pattern needs at least one character.
        return Regex.IsMatch(text, @"^[a-zA-Z0-9]+$");
    }

    private string ComputeDigest(string password, long timestamp, string salt)
    {
        // The first round reproduces the stored server-side hash from the server's salt. The
        // second round hashes that result with the timestamp appended under a freshly generated
        // salt. For timestamp 12345 the input is the first hash followed by "12345", so each login
        // yields a different digest.
        string hashed = BCrypt.Net.BCrypt.HashPassword(password, salt);
        return BCrypt.Net.BCrypt.HashPassword(hashed + timestamp);
    }

    /// <summary>
    /// When no peer is open this returns false and the callback never runs, so the calling flow
    /// stops with only a log entry. Otherwise the callback runs from Update when the matching reply
    /// arrives.
    /// </summary>
    public bool SendAndRecieve<TRequest, TResponse>(TRequest request, Action<TResponse> callback) where TRequest : IMessage where TResponse : IMessage<TResponse>, new()
    {
        if (mainPeer == null)
        {
            Debug.LogError("mainPeer is null");
            return false;
        }
        return mainPeer.RequestAndReceive<TRequest, TResponse>(request, callback, 10.0f);
    }

    private void OnAccountPeerEvent(PeerEventType type, IPeer peer)
    {
        if (type == PeerEventType.Connect)
        {
            // mainPeer must be set before the pending operation is replayed, because
            // SendAndRecieve refuses to send while it is null.
            mainPeer = peer;
            SendOperationMessage();
            UIManager.CloseUI(UIInfo.UILockPanel);
        }
        else if (type == PeerEventType.ConnectRefuse)
        {
            // A refusal is reported only once the client has stopped retrying, so one popup
            // appears after the last attempt and the lock panel stays up until then.
            if (!mainClient.IsRetrying())
            {
                UIManager.CloseUI(UIInfo.UILockPanel);
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(100), null, null, false);
            }
        }
        else if (type == PeerEventType.Close)
        {
            // Clearing the peer makes the next request open a new connection instead of sending on
            // a dead one.
            mainPeer = null;
        }
        else if (type == PeerEventType.Reconnecting)
        {
            UIManager.ShowUI(UIInfo.UILockPanel);
        }
        else if (type == PeerEventType.Reconnected)
        {
            UIManager.CloseUI(UIInfo.UILockPanel);
        }
        else if (type == PeerEventType.InvokeTimeout)
        {
            // On a reply timeout the lock panel is released and a popup is shown; the pending
            // callback's result is not delivered.
            UIManager.CloseUI(UIInfo.UILockPanel);
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString(109), null, null, false);
        }
    }
}
