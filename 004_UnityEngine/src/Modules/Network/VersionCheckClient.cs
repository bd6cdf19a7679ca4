/*
 * Runs the version check at startup and decides whether the game updates assets, asks the player
 * to update or quit, shows a maintenance notice, or loads the Login scene. StartConnect prepares
 * the popup, creates the client and calls ConnectTo, which shows a cover and starts connecting.
 * Update must run every frame so the client raises its events into OnPeerEvent. On Connect the
 * peer is stored and CheckVersion sends its request through Request, and the reply callback
 * chooses the outcome. The fields _peer, _maskObj and parent are shared by these steps.
 */
using Protocols;
using SharpServer;
using System;
using UnityEngine;
using Google.Protobuf;
using UnityEngine.UI;

namespace Modules.Network
{
    /// <summary>
    /// Lives as one shared instance through SingletonTemplate, so its fields carry over between
    /// StartConnect calls.
    /// </summary>
    class VersionCheckClient: SingletonTemplate<VersionCheckClient>
    {
        private SharpServer.Client _client;
        /// <summary>
        /// Set by the Connect event and cleared by Close; Request refuses to send while it is null.
        /// </summary>
        private IPeer _peer;
        /// <summary>
        /// The loaded prefab, not an instance; ShowServerHint makes a new copy from it for each
        /// hint.
        /// </summary>
        GameObject _versionHintPopup;
        GameObject _versionHintObj;
        private VersionHintPopup versionHintPopup;
        /// <summary>
        /// True in autorun mode; then every reply ends by loading the Login scene.
        /// </summary>
        private bool m_active;
        /// <summary>
        /// Set only when the server reports maintenance in autorun mode, where the message text
        /// stays hidden.
        /// </summary>
        public bool m_versionErr = false;
        GameObject _maskObj;
        /// <summary>
        /// Assigned only in the interactive path; ShowMask uses it as the cover's parent.
        /// </summary>
        Transform parent;
        public void StartConnect(bool autorun = false)
        {
            m_active = autorun;
            _versionHintPopup = Resources.Load<GameObject>("Prefabs/Popups/VersionHintPopup");
            // The popup is created only in the interactive path, and it needs StartUpPanel in the
            // scene. In autorun mode versionHintPopup stays null: the update branches offer
            // nothing and the Login scene loads.
            if (!autorun)
            {
                parent = GameObject.Find("StartUpPanel").transform;
                _versionHintObj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Popups/VersionHintPopup"));
                _versionHintObj.transform.SetParent(parent, false);
                _versionHintObj.gameObject.SetActive(false);
                versionHintPopup = _versionHintObj.GetComponent<VersionHintPopup>();
            }
            // The client is created before the IP check, so Update still pumps it even when no
            // connection is attempted.
            _client = new SharpServer.Client(PlayerPrefData.Ip, 65536, 65536, 32000, OnPeerEvent);
            // With no stored IP nothing is sent, so no reply arrives and nothing here loads the
            // Login scene.
            if (string.IsNullOrEmpty(PlayerPrefData.Ip)) {
                return;
            }
            // Without network access a hint is shown and no connection is attempted.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                ShowServerHint(StringManager.GetString("7210008"));
                return;
            }
            Debug.Log("NotReachable:" + PlayerPrefData.Ip);
            ConnectTo(PlayerPrefData.Ip);
        }

        /// <summary>
        /// Called each frame by GameMain.Update: raises the connection's events and callbacks.
        /// </summary>
        public void Update()
        {
            if (_client != null) _client.Update();
        }

        /// <summary>
        /// Shows a hint under Canvas2; the local parent shadows the field, so the cover's parent is
        /// not changed.
        /// </summary>
        private void ShowServerHint(string str)
        {
            GameObject prefabs = UnityEngine.Object.Instantiate(_versionHintPopup);
            Transform parent = GameObject.Find("Canvas2").transform;
            prefabs.transform.SetParent(parent, false);
            VersionServerHint error = prefabs.GetComponent<VersionServerHint>();
            error.Hint(str);
        }

        /// <summary>
        /// Closes any earlier peer first, so a second call does not leave two connections open.
        /// </summary>
        private void ConnectTo(string ip)
        {
            if (_peer != null)
                _peer.Close(true);
            ShowMask();
            _client.Connect(ip, 20000, 3, 3f);
        }

        private void ShowMask()
        {
            // The mask is created at most once while it exists. Repeated Receive events then do
            // not stack covers, and Destroy clears the reference test so the next ShowMask builds
            // a new one.
            if (!_maskObj)
            {
                var resources = Resources.Load<GameObject>("Prefabs/Utils/Cover_Normal");
                _maskObj = UnityEngine.Object.Instantiate(resources);
                _maskObj.transform.SetParent(parent, false);
                _maskObj.transform.SetAsLastSibling();
            }
        }

        private void HideMask()
        {
            if (_maskObj)
            {
                UnityEngine.Object.Destroy(_maskObj);
            }
        }

        /// <summary>
        /// Runs from inside _client.Update, so these handlers execute on the frame loop.
        /// </summary>
        private  void OnPeerEvent(PeerEventType type, IPeer peer)
        {
            Debug.Log(type.ToString());
            switch (type)
            {
                case PeerEventType.Connect:
                    HideMask();
                    // The peer must be stored before CheckVersion, because Request checks _peer
                    // and would send nothing otherwise.
                    _peer = peer;
                    CheckVersion();
                    break;
                case PeerEventType.Close:
                    // Later calls to Request return false until a new Connect event arrives.
                    _peer = null;
                    break;
                case PeerEventType.Created:
                case PeerEventType.Reconnecting:
                case PeerEventType.Reconnected:
                    break;
                case PeerEventType.ConnectRefuse:
                    // Refusals during retries are ignored, so the cover stays up; the hint appears
                    // only once the client has stopped retrying.
                    if (!_client.IsRetrying())
                    { 
                        HideMask();
                        ShowServerHint(StringManager.GetString("7210005"));
                    }
                    break;
                case PeerEventType.Receive:
                    // A received message ends the wait, so the mask goes and the popup that the
                    // reply may show can be used.
                    HideMask();
                    break;
                case PeerEventType.EncryptionFailed:
                    HideMask();
                    ShowServerHint(StringManager.GetString("7202008"));
                    break;
                case PeerEventType.ExceptionCaught:
                    // Removes the cover but shows no hint, so the player sees no message for this
                    // case.
                    HideMask();
                    break;
                default:
                    break;
            }
        }

        private void CheckVersion()
        {
            var clientVersion = Utility.GetClientVersion();
            var req = new ReqCheckVersion();
            req.clientVersion = clientVersion;
            // This callback runs only while _peer is set, because Request returns false without a
            // connection and nothing is sent. Every outcome, including an error code other than
            // Success_Version or Maintaining, then reaches the Login load at the end when m_active is set.
            Request<ReqCheckVersion, AckCheckVersion>(req, new Action<AckCheckVersion>(ack =>
            {
                Debug.LogFormat("", ack.oldestVersion, ack.currentVersion, ack.error_code, ack.maintainingTime, ack.durationTime);
                if (ack.error_code == VersionError.Success_Version)
                {
                    GameMain.Instance.m_maintainingTime = ack.maintainingTime;
                    GameMain.Instance.m_durationTime = ack.durationTime;
                    // When CompareVersion(clientVersion, currentVersion) returns true, the unused
                    // popup is destroyed and the asset update starts.
                    if (Utility.CompareVersion(clientVersion, ack.currentVersion))
                    {
                        UnityEngine.Object.Destroy(_versionHintObj);
                        GameMain.Instance.StartCoroutine(GameMain.Instance.UpdataAssets());
                    }
                    else if (Utility.CompareVersion(clientVersion, ack.oldestVersion))
                    {
                        // The stored service version starts as the client's own version the first
                        // time this branch is reached.
                        if (string.IsNullOrEmpty(PlayerPrefData.ServiceVersion))
                        {
                            PlayerPrefData.ServiceVersion = clientVersion;
                        }
                        // After the player has chosen the callback below, ServiceVersion holds the
                        // server's current version, so a later check compares that value instead
                        // of the client's and can go straight to the asset update.
                        if (Utility.CompareVersion(PlayerPrefData.ServiceVersion, ack.currentVersion))
                        {
                            UnityEngine.Object.Destroy(_versionHintObj);
                            GameMain.Instance.StartCoroutine(GameMain.Instance.UpdataAssets());
                        }
                        else
                        {
                            // The popup gets OpenMarket and a callback that records the server's
                            // current version and starts the asset update; in autorun mode
                            // versionHintPopup is null and nothing is offered.
                            versionHintPopup?.GetInfo(StringManager.GetString("20080"), OpenMarket, () =>
                            {
                                PlayerPrefData.ServiceVersion = ack.currentVersion;
                                GameMain.Instance.StartCoroutine(GameMain.Instance.UpdataAssets());
                            }, false);
                            _versionHintObj?.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        // The remaining case offers only OpenMarket or quitting the application.
                        versionHintPopup?.GetInfo(StringManager.GetString("20019"), OpenMarket, () => Application.Quit(), false);
                        _versionHintObj?.gameObject.SetActive(true);
                    }
                }
                else if (ack.error_code == VersionError.Maintaining)
                {
                    var hours = Utility.GetHoursOrMinutes(ack.durationTime);
                    // The message text is looked up by name under the start-up panel and hidden
                    // while its content is rebuilt.
                    var msg = GameMain.Instance.m_startUpPanel.Find("(15,38)---Rect(0)").GetComponent<Text>();
                    msg.gameObject.SetActive(false);
                    string time;
                    // Picks the format by duration: 90 takes the format under id 7042155, while 45
                    // takes the other branch; both receive the value from GetHoursOrMinutes.
                    if (ack.durationTime >= 60)
                    {
                        time = string.Format(StringManager.GetString("7042155"), hours);
                    }
                    else
                    {
                        time = string.Format(StringManager.GetString(""), hours);
                    }
                    // The time text is placed inside a second format, and the whole message is
                    // assigned before the visibility choice below.
                    string cont = string.Format(StringManager.GetString("7209003"), time);
                    msg.text = cont;
                    if (m_active)
                    {
                        m_versionErr = true;
                    }
                    else
                    {
                        msg.gameObject.SetActive(true);
                    }
                }

                // This runs after every branch, including after an asset update has been started.
                if (m_active)
                {
                    SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Login);
                }
            }));
        }

        /// <summary>
        /// Reads the market entry from the channel config for GameMain.Channel; one branch opens it
        /// with Application.OpenURL, the other builds Java objects through AndroidJavaClass and
        /// AndroidJavaObject and passes them to an activity.
        /// </summary>
        private static void OpenMarket()
        {
            string market = ConfigManager.GetChannelConfig(GameMain.Channel).Market;
            if (market.StartsWith(""))
            {
                Application.OpenURL(market);
                return;
            }
            var intentClass = new AndroidJavaClass("");
            var intent = new AndroidJavaObject("", new object[0]);
            intent.Call<AndroidJavaObject>("", intentClass.GetStatic<string>(""));
            var uriClass = new AndroidJavaClass("");
            var uri = uriClass.CallStatic<AndroidJavaObject>("", "" + Application.identifier);
            intent.Call<AndroidJavaObject>("", uri);
            intent.Call<AndroidJavaObject>("", market);
            var playerClass = new AndroidJavaClass("");
            var activity = playerClass.GetStatic<AndroidJavaObject>("");
            activity.Call("", intent);
        }

        /// <summary>
        /// Shows the start-up panel, hides three children, sets the sprite named by string 20089 at
        /// its native size, and turns on the child with the same name as the maintenance text.
        /// </summary>
        public void ShowStartUpPanel()
        {
            var parent = UIManager.Instance.m_StartUpPanel;
            parent.gameObject.SetActive(true);
            parent.Find("nr").gameObject.SetActive(false);
            parent.Find("(15,38)---Rect").gameObject.SetActive(false);
            parent.Find("FmKhSGHMMcNbm").gameObject.SetActive(false);
            var view = parent.Find("UZR").GetComponent<Image>();
            view.overrideSprite = Resources.Load<Sprite>(StringManager.GetString("20089"));
            view.type = Image.Type.Simple;
            view.SetNativeSize();
            parent.Find("(15,38)---Rect(0)").gameObject.SetActive(true);
        }

        /// <summary>
        /// TAck must be a protobuf message with a public constructor so the reply can be built
        /// before the callback receives it.
        /// </summary>
        public bool Request<TReq, TAck>(TReq req, Action<TAck> a) where TReq : IMessage where TAck : IMessage<TAck>, new()
        {
            if (_peer == null)
            {
                Debug.LogError("Request failed, no connection!");
                return false;
            }
            // Returns whatever RequestAndReceive reports; the callback runs later, when the reply
            // comes in through Update.
            var success = _peer.RequestAndReceive(req, a, 20f, null);
            return success;
        }
    }
}
