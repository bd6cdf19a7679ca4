/*
 * Drives the game's scene switching between the login, home and battle scenes, and builds each
 * scene once Unity has loaded it. A Start method (PvP from a server message, PvE from a campaign
 * config) fills the shared map, seed, distance and mode fields and then calls LoadScene, which
 * records the scene types, shows a loading screen, tears down per-scene state and asks Unity to
 * load the scene by name. InitScene is the coroutine that then builds the content: the login UI,
 * the home map and panels, or the full battle map, race path, effects and players, reporting load
 * progress as it goes. The static fields hold the battle's path, managers, cubemap and light data;
 * LoadScene clears them and InitScene fills them again, so Update and LateUpdate tick only what
 * the current battle has created.
 */
using System;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngineExt;
using Protocols;
using DG.Tweening;
using System.Linq;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;



public class MySceneManager:SingletonTemplate<MySceneManager>
{
    /// <summary>
    /// Scene that was current before the last switch; ChangeBattleScene reads it to choose the
    /// loading screen.
    /// </summary>
    public SceneType m_lastType;
    public SceneType m_currentSceneType;
    public static Vector3 MainLightDirection;
    public static float MainLightIntensity;
    public static Transform PathRoot;
    public static RacePathNew RacePath;
    public static PowerUpManager PowerUpManager;
    public static ArmorPackManager ArmorPackManager;
    public static Cubemap Cubemap;
    private string m_sceneName;
    public CampaignConfig m_campaignConfig;
    public MapConfig currentMapConfig;
    public string mapID;
    public string mapName;
    public RepeatedField<PlayerBattleInfo> playerList;
    /// <summary>
    /// Length handed to EndlessTerrain.Mosaic, set by StartPvP from the server or by StartPVE from
    /// the campaign's round time.
    /// </summary>
    private int m_distance;
    /// <summary>
    /// Length of the built race path, truncated to int; it is sent with each PvP load-progress
    /// report.
    /// </summary>
    public int roundDistance;
    /// <summary>
    /// Seed handed to EndlessTerrain.Mosaic. In PvP it comes from the server message, so clients
    /// given the same message pass the same seed.
    /// </summary>
    public int randomSeed;
    public float m_BattleProgress;
    //旋转角度
    public static Quaternion ItemRotation;
    public static Quaternion DiamondRotation;
    public float BaseSpeed;

    /// <summary>
    /// Unity scene name for each scene type. A type missing here leaves m_sceneName at its previous
    /// value when LoadScene runs.
    /// </summary>
    public Dictionary<SceneType, string> sceneTypeDic = new Dictionary<SceneType, string> { { SceneType.Login, "Login" }, { SceneType.Main, "Main" }, { SceneType.Battle, "Battle" } };
    public bool Test;
    public bool TestOver;
    /// <summary>
    /// Time of the last PvP progress report; ReportProgress uses it to send at most one report per
    /// second.
    /// </summary>
    private float m_lastReportTime;
    public Dictionary<string, AssetRequest> m_dicPlanets;
    public GameObject m_planetGameobject;
    public GameObject m_homeMap;
    public bool Reverse;
    private float m_loadStartTime;
    private float m_planetLoadTime;

    /// <summary>
    /// Difficulty level of the AI. In PvE it is the campaign's Difficulty cast to int, or 0 when no
    /// campaign is set; in any other game type it comes from the battle room.
    /// </summary>
    public int AI
    {
        get
        {
            if (GameInfo.gameType == GameType.PVE)
            {
                if (m_campaignConfig != null)
                    return (int)SingletonTemplate<MySceneManager>.Inst().m_campaignConfig.Difficulty;
                return 0;
            }
            return Singleton<BattleRoom>.Instance.PVPAI;
        }
    }

    /// <summary>
    /// Switches to another scene. Reloading the current scene is refused, except for Login and
    /// Battle, which may be entered again from themselves.
    /// </summary>
    public void LoadScene(SceneType sceneType)
    {
        m_loadStartTime = Time.realtimeSinceStartup;

        if (m_currentSceneType == sceneType && sceneType != SceneType.Login && sceneType != SceneType.Battle)
        {
            Debug.LogWarningFormat("在MySceneManager的不存在场景 {0}", sceneType);
            return;
        }

        if (sceneTypeDic.ContainsKey(sceneType))
            m_sceneName = sceneTypeDic[sceneType];

        // A switch from Battle to Battle keeps both type fields unchanged, so after a replayed
        // battle m_lastType still names the scene played before the first battle.
        if (sceneType != SceneType.Battle || m_currentSceneType != SceneType.Battle)
        {
            m_lastType = m_currentSceneType;
            m_currentSceneType = sceneType;
        }

        // Has to run after the type fields are updated, because it picks the loading screen and
        // planet from the new and previous types.
        ChangeBattleScene();

        // Clearing these statics stops Update from ticking the old battle's managers while the new
        // scene loads; InitScene sets them again.
        PathRoot = null;
        RacePath = null;
        PowerUpManager = null;
        ArmorPackManager = null;
        Cubemap = null;

        if (sceneType == SceneType.Login)
            Singleton<PlayerManager>.Instance.LoginAfterDisconnect();

        // Coroutines and UI of the outgoing scene are stopped and destroyed before Unity starts
        // the load.
        GameMain.Instance.StopAllCoroutines();
        UIManager.Instance.DestroyAll();
        Singleton<BattleRoom>.Instance.Clear();
        GlobalData.instance.ClearOnChangeScene();
        UnityEngineExt.ShadowManager.Clear();
        UnityEngineExt.IndirectLightManager.Clear();
        Singleton<EffectManager>.Instance.Clear();
        Debug.Log("InitSCeneTime " + (Time.realtimeSinceStartup - m_loadStartTime));
        SceneManager.LoadScene(m_sceneName);
    }

    /// <summary>
    /// Prepares the loading phase for the new scene: it refreshes the UI language, destroys any
    /// planet kept from a previous load and shows the loading screen that matches the transition,
    /// for example the plain screen from Login to Main and the PvE screen from a battle to Main.
    /// </summary>
    private void ChangeBattleScene()
    {
        StringManager.Language = PlayerPrefData.Language;

        if (m_planetGameobject)
            Destroy(m_planetGameobject);

        if (m_currentSceneType == SceneType.Login)
        {
            if (m_lastType != SceneType.Login)
            {
                UIManager.ShowLoading(LoadingType.Loading);
            }
        }
        else if (m_currentSceneType == SceneType.Main)
        {
            if (m_lastType == SceneType.Login)
                UIManager.ShowLoading(LoadingType.Loading);
            else
                UIManager.ShowLoading(LoadingType.LoadingForPve);

            UIManager.Instance.m_StartUpPanel.gameObject.SetActive(false);
        }
        else if (m_currentSceneType == SceneType.Battle)
        {
            // The planet is built before the scene load so it can be shown during loading;
            // m_planetLoadTime marks this point for the timing log in InitScene.
            LoadPlanet();

            if (GameInfo.gameType == GameType.PVE)
                UIManager.ShowLoading(LoadingType.LoadingForPve);
            else if (GameInfo.gameType == GameType.PVP)
                UIManager.ShowLoading(LoadingType.LoadingForPvp);

            UIManager.Instance.m_StartUpPanel.gameObject.SetActive(false);
            m_planetLoadTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Instantiates the planet prefab of the current mapID and keeps it alive across the scene
    /// load. Its first child, the planet itself, starts hidden at scale 0.8; InitScene later shows
    /// it and tweens it to full size.
    /// </summary>
    private void LoadPlanet()
    {
        float time = Time.realtimeSinceStartup;
        MapConfig mapConfig = ConfigManager.GetMapConfig(mapID);
        GameObject planetPrefab = AssetManager.Load<GameObject>(mapConfig.PlanetPath);
        Debug.Log("Planet " + (Time.realtimeSinceStartup - time));

        m_planetGameobject = Instantiate(planetPrefab);
        m_planetGameobject.transform.GetChild(0).gameObject.SetActive(false);
        DontDestroyOnLoad(m_planetGameobject);
        m_planetGameobject.transform.GetChild(0).localScale = new Vector3(0.8f, 0.8f, 0.8f);

        Camera planetCamera = m_planetGameobject.transform.Find("Camera").GetComponent<Camera>();
        float fieldOfView = 0f;
        Vector3 cameraPosition = planetCamera.transform.position;
        // PvE uses a 50 degree field of view and moves the camera 5 units down along its own Y
        // axis; PvP uses 60 degrees and keeps the prefab's camera position.
        if (GameInfo.gameType == GameType.PVE)
        {
            fieldOfView = 50f;
            cameraPosition = planetCamera.transform.TransformPoint(new Vector3(0f, -5f, 0f));
        }
        else if (GameInfo.gameType == GameType.PVP)
        {
            fieldOfView = 60f;
        }
        planetCamera.fieldOfView = fieldOfView;
        planetCamera.transform.position = cameraPosition;

        Transform planet = m_planetGameobject.transform.GetChild(0);
        // With an incremental loop, each one-second pass adds the same rotation delta again, so
        // the planet turns without stopping at a fixed angle.
        planet.DOLocalRotate(new Vector3(planet.eulerAngles.x, -5f, planet.eulerAngles.z), 1f, RotateMode.Fast)
            .SetEase(Ease.Linear)
            .SetLoops(-1, LoopType.Incremental);
        Debug.Log("PlanetInit " + (Time.realtimeSinceStartup - time));
    }

    /// <summary>
    /// Builds the newly loaded scene; it is meant to run once Unity has loaded the scene named by
    /// LoadScene. It resets the global time, gravity and sleep settings, frees cached assets, and
    /// then runs the branch for the current scene type.
    /// </summary>
    public IEnumerator InitScene()
    {
        if (m_currentSceneType == SceneType.Battle && m_planetGameobject)
        {
            Debug.Log("Planet load cost " + (Time.realtimeSinceStartup - m_planetLoadTime));
            float time = Time.realtimeSinceStartup;
            m_planetGameobject.transform.GetChild(0).gameObject.SetActive(true);
            Debug.Log("Planet show cost " + (Time.realtimeSinceStartup - time));
            // Elastic ease with amplitude 1.1 makes the planet overshoot full size and settle back
            // at scale 1.
            m_planetGameobject.transform.GetChild(0).DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutElastic, 1.1f);
        }

        Debug.Log("Load scene cost " + (Time.realtimeSinceStartup - m_loadStartTime));
        float startTime = Time.realtimeSinceStartup;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        Time.timeScale = 1;
        Physics.gravity = Vector3.down * 10f;
        GC.Collect();
        Singleton<EffectManager>.Instance.Clear();
        GameInfo.PreviewMode = false;

        var progressList = new List<string>();
        // Assets named here, plus the player's aircraft when player info exists, are passed to
        // AssetManager.CleanUp before unused resources are unloaded.
        progressList.AddRange(new string[] { "Asset/Resources/Map/M000/M000_Hexi/Map.prefab", "Asset/Resources/Map/M000/M000_Hexi/M000_Hexi.xml", "Asset/Resources/Map/M000/SkyBox/Skybox.mat", "Asset/Resources/Map/M000/Cubemap/Cubemap.cubemap" });
        if (Singleton<PlayerManager>.Instance.PlayerInfo != null)
            progressList.Add("Aircraft/" + Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id);
        AssetManager.CleanUp(progressList.ToArray(), 0f);
        Resources.UnloadUnusedAssets();

        if (m_currentSceneType == SceneType.Login)
        {
            UIManager.Instance.loadingProgress.Invoke(1f, 0.5f);
            if (SingletonTemplate<Client>.Instance.AutoLogin)
            {
                SingletonTemplate<Client>.Instance.Login();
                SingletonTemplate<Client>.Instance.AutoLogin = false;
            }
            else
            {
                UIManager.ShowUI(UIInfo.LoginPanel, true);
            }
            UIManager.Instance.LoadLoadingPanel();
        }
        else if (m_currentSceneType == SceneType.Battle)
        {
            // When the stored debug setting equals this fixed string, the main camera's FPS
            // display is switched off.
            if (PlayerPrefData.DebugMgr == "DEBUG_KEY_PLACEHOLDER")
            {
                Camera.main.GetComponent<ShowFPS>().enabled = false;
            }
            // The main camera renders nothing while the battle is built; the mask is set back to
            // all layers once progress reaches 1.
            Camera.main.cullingMask = 0;
            CameraControl cameraCtrl = CameraControl.Instance;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            // Backdating the last report by one second lets the first ReportProgress call send a
            // PvP report at once.
            m_lastReportTime = Time.time - 1f;
            yield return ReportProgress(0.1f);

            currentMapConfig = ConfigManager.GetMapConfig(mapID);
            // map asset Name is like  "Map.MAP000 " substring return "MAP000 "
            mapName = mapID.Substring(4);
            // Gravity comes from the map config; the default of 10 set above applies only outside
            // battle.
            Physics.gravity = Vector3.down * (float)currentMapConfig.Gravity;
            LoadEnvironment();
            yield return ReportProgress(0.15f);

            string path = currentMapConfig.MapPath + "/Map.prefab";
            // Load Game Map
            AssetRequest mapRequest = AssetManager.LoadAsync(path);
            while (!mapRequest.isDone)
            {
                yield return new WaitForSeconds(0.1f);
                // Map download progress is mapped onto the 0.15 to 0.3 band, so a half-finished
                // request reports 0.225.
                yield return ReportProgress(Mathf.Lerp(0.15f, 0.3f, mapRequest.progress));
            }
            yield return mapRequest;
            yield return ReportProgress(0.3f);

            GameObject gameMapInstant = Instantiate(mapRequest.asset) as GameObject;
            // Marks each kind of special map object with its collision layer; both SpeedUp and
            // Boost objects go to the speed-up layer.
            UnityEngineExt.EndlessTerrain.SetLayer(gameMapInstant, MapSpecialType.Building, GameLayers.SolidLayer);
            UnityEngineExt.EndlessTerrain.SetLayer(gameMapInstant, MapSpecialType.SpeedUp,
                GameLayers.SpeedUpLayer);
            UnityEngineExt.EndlessTerrain.SetLayer(gameMapInstant, MapSpecialType.Boost,
                GameLayers.SpeedUpLayer);
            UnityEngineExt.EndlessTerrain.SetLayer(gameMapInstant, MapSpecialType.PowerUp,
                GameLayers.PowerUpLayer);
            UnityEngineExt.EndlessTerrain.SetLayer(gameMapInstant, MapSpecialType.Bound, GameLayers.BoundLayer);
            UnityEngineExt.EndlessTerrain.SetLayer(gameMapInstant, MapSpecialType.Turret,
                GameLayers.TurretLayer);
            MapMaterialManager.Init(gameMapInstant.transform);

            TextAsset indirectLightAsset = AssetManager.Load<TextAsset>(currentMapConfig.MapPath + "/IndirectLightData.bytes");
            UnityEngineExt.IndirectLightManager.Load(indirectLightAsset);
            var xmlRequest = AssetManager.Load<TextAsset>(currentMapConfig.MapPath + "/Map.xml");

            // The value before the seed passed here falls as quality rises: quality 0 gives 2.0, 1
            // gives 1.5 and 2 gives 1.0. GetSpecialType limits which special objects the current
            // sub-mode places.
            EndlessTerrain.Mosaic(gameMapInstant, xmlRequest, randomSeed
                , m_distance, 2.0f - (int)PlayerPrefData.Quality * .5f, 1f, GetSpecialType(), Reverse);

            Transform lightTransform = gameMapInstant.transform.Find("Directional Light");
            MainLightDirection = lightTransform.forward;
            Light light = lightTransform.GetComponent<Light>();
            // The map light skips the Terrain layer; its direction and intensity are kept in
            // statics for other code to read.
            light.cullingMask = ~LayerMask.GetMask("Terrain");
            MainLightIntensity = light.intensity;

            PathRoot = gameMapInstant.transform.Find("PathRoot");
            BaseDynamic.SetServerTime(0);
            // The race path is built one frame later, after the map has been laid out.
            yield return new WaitForEndOfFrame();

            MySceneManager.RacePath = new RacePathNew(MySceneManager.PathRoot, null, 1);
            // Path length truncated to int; for example 1234.9 becomes 1234.
            roundDistance = (int)RacePath.MaxDistance;
            Debug.Log("Distance " + roundDistance);
            MySceneManager.PowerUpManager = new PowerUpManager(MySceneManager.RacePath.PowerUps);
            path = currentMapConfig.MapPath + "/Cubemap/Cubemap.cubemap";
            Cubemap = AssetManager.Load<Cubemap>(path);
            yield return ReportProgress(0.5f);

            // The cubemap and the other map assets are loaded before the map bundle is unloaded.
            AssetManager.UnloadBundle(currentMapConfig.MapPath);
            Resources.UnloadUnusedAssets();
            yield return Singleton<EffectManager>.Instance.Init();
            yield return ReportProgress(0.55f);

            MapMaterialManager.Init(gameMapInstant.transform);
            yield return ReportProgress(0.58f);

            yield return Singleton<BattleRoom>.Instance.LoadAssets();
            yield return ReportProgress(0.6f);

            yield return Singleton<BattleRoom>.Instance.CreateTurret();

            // Create Player
            int count = SingletonTemplate<MySceneManager>.Inst().playerList.Count;
            // Camp of the local player. Every player in another camp is created as an opponent; if
            // the local player is not in the list, camp 0 is used for the comparison.
            long ownCamp = 0;
            for (int i = 0; i < count; i++)
            {
                if (SingletonTemplate<MySceneManager>.Inst().playerList[i].id == Singleton<PlayerManager>.Instance.PlayerID)
                {
                    ownCamp = SingletonTemplate<MySceneManager>.Inst().playerList[i].camp;
                    break;
                }
            }

            for (int i = 0; i < count; i++)
            {
                yield return Singleton<BattleRoom>.Instance.CreatePlayers(playerList[i], i, playerList[i].camp != ownCamp);
                Resources.UnloadUnusedAssets();
                // Progress runs from 0.6 to 0.9 over the players; with 4 players it reports 0.675,
                // 0.75, 0.825 and 0.9. An empty list skips the loop.
                yield return ReportProgress(0.6f + 0.3f * (i + 1) / count);
            }

            yield return Singleton<BattleRoom>.Instance.CreateKeeper();

            if (GameInfo.subMode == GameSubMode.GuidanceMode)
            {
                Aircraft.Self.gameObject.AddComponent<BattleGuidance>();
            }
            yield return ReportProgress(1f);

            UnityEngine.Camera.main.cullingMask = ~0;
            yield return UIManager.ShowUI(UIInfo.BattlePanel, true);

            UIManager.ShowUI(UIInfo.MedalTipPopup, true);
            MySceneManager.ArmorPackManager = new ArmorPackManager();
            if (GameInfo.gameType == GameType.PVE)
            {
                SingletonTemplate<PVEGameModeManager>.Inst().Init();
                long ownerCamp = -1;
                // PvE battles start at once from this side, with camp -1, at the server time plus
                // the configured wait; PvP battles are not started in this method.
                Singleton<BattleRoom>.Instance.StartGame(Singleton<PlayerManager>.Instance.ServerTime + GlobalVar.Const.StartWaitTime, ownerCamp);
                GameAnalytics.StartLevel(m_campaignConfig.ID);
            }
            Resources.UnloadUnusedAssets();
        }
        else if (m_currentSceneType == SceneType.Main)
        {
            // The home scene has no fog file, so the shader horizon is set to a fixed 1000 instead
            // of the map value that LoadEnvironment sets.
            Shader.SetGlobalFloat("_Horizon", 1000f);
            yield return LoadHomeScene();
        }

        Debug.LogFormat("SwitchScene {0} {1}", m_currentSceneType.ToString(), Time.realtimeSinceStartup - startTime);
    }

    /// <summary>
    /// Builds the home scene: it loads and spins the home map, opens the title and main panels,
    /// shows a rank award if one is pending, restores the window that was open before the battle,
    /// and raises the loading bar to 1.
    /// </summary>
    private IEnumerator LoadHomeScene()
    {
        float time = Time.realtimeSinceStartup;
        UIManager.Instance.loadingProgress.Invoke(0.3f, 0.5f);
        AssetRequest homeRequest = AssetManager.LoadAsync("Prefabs/Home/HomeMap.prefab");
        while (!homeRequest.isDone)
        {
            yield return new WaitForSeconds(0.1f);
        }
        yield return homeRequest;

        m_homeMap = Instantiate(homeRequest.asset) as GameObject;
        Transform rotateRoot = m_homeMap.transform.Find("Rotate");
        // Sets the z angle to 1 over 30 seconds and repeats that delta each loop, giving a slow
        // continuous turn.
        rotateRoot.DOLocalRotate(new Vector3(rotateRoot.eulerAngles.x, rotateRoot.eulerAngles.y, 1f), 30f, RotateMode.Fast)
            .SetEase(Ease.Linear)
            .SetLoops(-1, LoopType.Incremental);
        Light homeLight = m_homeMap.GetComponentInChildren<Light>();
        homeLight.cullingMask = ~LayerMask.GetMask("Terrain");
        Debug.Log("Home load " + (Time.realtimeSinceStartup - time));

        UIManager.ShowUI(UIInfo.TitlePanel, true);
        // The title panel becomes the first sibling, so it draws beneath the main panel opened
        // next.
        UIManager.Instance.m_currentController.transform.SetAsFirstSibling();
        UIManager.ShowUI(UIInfo.MainPanel, true);

        if (Singleton<PlayerManager>.Instance.RankAwardList.Count > 0)
        {
            UIManager.ShowUI(UIInfo.RankAwardPopup, true);
            // Only the first pending rank award is shown; it is placed at sibling index 1, just
            // above the title panel.
            RankAwardPopup rankAwardPopup = UIManager.Instance.m_currentController.GetComponent<RankAwardPopup>();
            rankAwardPopup.GetData(Singleton<PlayerManager>.Instance.RankAwardList[0].id, Singleton<PlayerManager>.Instance.RankAwardList[0].rating);
            rankAwardPopup.transform.SetSiblingIndex(1);
        }
        UIManager.ShowUI(UIInfo.MedalTipPopup, true);

        switch (GlobalData.windowType)
        {
            case WindowType.MainPanel:
                break;
            case WindowType.PersonalGamePanel:
                // After a win only the personal game panel opens; otherwise the ready panel opens
                // on top of it with the level that was being played.
                if (GlobalData.instance.isWin)
                {
                    UIManager.ShowUI(UIInfo.PersonalGamePanel, false);
                }
                else
                {
                    UIManager.ShowUI(UIInfo.PersonalGamePanel, true);
                    UIManager.ShowUI(UIInfo.PersonalReadyPanel, true);
                    PersonalReadyPanel personalReadyPanel = UIManager.Instance.m_currentController.GetComponent<PersonalReadyPanel>();
                    personalReadyPanel.InitData(GlobalData.instance.currentLevelConfig);
                }
                break;
            case WindowType.MultiplayerReadyPanel:
                // The PvE-to-PvP flag is cleared before the panel opens, so the stored team join
                // is used only once; otherwise the latest team info is used when there is one.
                if (Singleton<PlayerManager>.Instance.IsPVEToPVP)
                {
                    Singleton<PlayerManager>.Instance.IsPVEToPVP = false;
                    AckJoinTeam joinTeamInfo = Singleton<PlayerManager>.Instance.JoinTeamInfo;
                    yield return UIManager.ShowUI(UIInfo.MultiplayerReadyPanel, true);
                    MultiplayerReadyPanel readyPanel = UIManager.Instance.m_currentController.GetComponent<MultiplayerReadyPanel>();
                    readyPanel.GetTeamData(joinTeamInfo.teamID, joinTeamInfo.owner, joinTeamInfo.battle_info, joinTeamInfo.gameSubMode);
                }
                else
                {
                    NtfTeamInfoChange teamInfo = Singleton<PlayerManager>.Instance.TeamInfo;
                    if (teamInfo != null)
                    {
                        yield return UIManager.ShowUI(UIInfo.MultiplayerReadyPanel, true);
                        MultiplayerReadyPanel readyPanel = UIManager.Instance.m_currentController.GetComponent<MultiplayerReadyPanel>();
                        readyPanel.GetTeamData(teamInfo.teamID, teamInfo.owner, teamInfo.battle_info, teamInfo.gameSubMode);
                    }
                }
                break;
        }

        Debug.Log("Home init " + (Time.realtimeSinceStartup - time));
        UIManager.Instance.loadingProgress.Invoke(0.9f, 0.5f);
        GameMain.PlayBackgroundMusic(GlobalVar.AudioId.Intro, true);
        UIManager.Instance.loadingProgress.Invoke(1f, 0.5f);

        // After a disconnect during battle, a new team is requested for the same sub-mode, and
        // OnCreateTeam opens the ready panel when the answer arrives.
        if (GlobalData.isLostConnectinBattle)
        {
            ReqCreateTeam request = new ReqCreateTeam();
            request.gameSubMode = GameInfo.subMode;
            Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqCreateTeam, AckCreateTeam>(request, OnCreateTeam, 5f);
            GlobalData.isLostConnectinBattle = false;
        }
        DeepLink.Instance.InviteStart();
    }

    /// <summary>
    /// Callback for the create-team request; it fills the multiplayer ready panel with the new team
    /// and the current sub-mode.
    /// </summary>
    private static void OnCreateTeam(AckCreateTeam ack)
    {
        UIManager.ShowUI(UIInfo.MultiplayerReadyPanel, true);
        MultiplayerReadyPanel readyPanel = UIManager.Instance.m_NoPopcurrentController.GetComponent<MultiplayerReadyPanel>();
        readyPanel.GetTeamData(ack.teamID, ack.owner, ack.battle_info, GameInfo.subMode);
    }

    /// <summary>
    /// Loads the planet of every map except "M000" into m_dicPlanets. It stops at once when the
    /// dictionary already holds one entry fewer than the map list, which is the count it has after
    /// a full run.
    /// </summary>
    private IEnumerator LoadPlanets()
    {
        string[] mapIds = ConfigManager.GetMapIds();
        if (m_dicPlanets.Count == mapIds.Length - 1)
            yield break;

        for (int i = 0; i < mapIds.Length; i++)
        {
            if (mapIds[i] == "M000")
                continue;

            MapConfig mapConfig = ConfigManager.GetMapConfig(mapIds[i]);
            AssetRequest planetRequest = AssetManager.LoadAsync(mapConfig.PlanetPath);
            while (!planetRequest.isDone)
            {
                yield return new WaitForSeconds(0.1f);
                // Loading runs from 0.5 toward 0.8; with 5 maps, the map at index 2 reports 0.5 +
                // 0.075 * 2 = 0.65. The index also counts the skipped map.
                UIManager.Instance.loadingProgress.Invoke(0.5f + 0.3f / (mapIds.Length - 1) * i, 0.5f);
            }

            if (!m_dicPlanets.ContainsKey(mapIds[i]))
                m_dicPlanets.Add(mapIds[i], planetRequest);
        }
    }

    /// <summary>
    /// Shows progress on the loading bar and waits for the end of the frame. In PvP it also sends
    /// the progress to the battle room, at most once per second, but progress 1 is sent at once
    /// unless 1 was already the last recorded value.
    /// </summary>
    private IEnumerator ReportProgress(float progress)
    {
        if (GameInfo.gameType == GameType.PVP)
        {
            if (Time.time - m_lastReportTime >= 1f || (progress == 1f && m_BattleProgress != progress))
            {
                Singleton<BattleRoom>.Instance.RequireLoad(Singleton<PlayerManager>.Instance.PlayerID, progress, roundDistance);
                m_lastReportTime = Time.time;
            }
        }
        UIManager.Instance.loadingProgress.Invoke(progress, 0.5f);
        m_BattleProgress = progress;
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Applies the map's skybox and, when FogConfig.xml exists, its fog, horizon and flat ambient
    /// light. A missing element or attribute, or a value that does not parse, throws and ends
    /// InitScene.
    /// </summary>
    private void LoadEnvironment()
    {
        var skyBoxPath = string.Format("{0}/SkyBox/Skybox.mat", currentMapConfig.MapPath);
        Material skyBox = AssetManager.Load(skyBoxPath) as Material;
        if(skyBox) RenderSettings.skybox = skyBox;
        else Debug.LogError("Can't find skybox ");
        var path = string.Format("{0}/FogConfig.xml", currentMapConfig.MapPath);
        TextAsset fonTexAsset = AssetManager.Load(path) as TextAsset;

        if (fonTexAsset)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the XML document does not load external resources it refers to.
            doc.XmlResolver = null;
            using (var stream = new MemoryStream())
            {
                stream.Write(fonTexAsset.bytes, 0, fonTexAsset.bytes.Length);
                stream.Position = 0;
                doc.Load(stream);
            }
            XmlElement fogElement = (XmlElement)doc.SelectSingleNode("Environment/Fog");
            RenderSettings.fog = bool.Parse(fogElement.Attributes["Enable"].Value);
            RenderSettings.fogMode = (FogMode)Enum.Parse(typeof(FogMode), fogElement.Attributes["Mode"].Value);
            // The invariant culture makes '.' the decimal separator whatever the device language
            // is.
            RenderSettings.fogDensity = float.Parse(fogElement.Attributes["Density"].Value, CultureInfo.InvariantCulture);
            XmlElement colorElement = (XmlElement)fogElement.SelectSingleNode("Color");
            Color fogColor = new Color();
            fogColor.r = float.Parse(colorElement.Attributes["R"].Value, CultureInfo.InvariantCulture);
            fogColor.g = float.Parse(colorElement.Attributes["G"].Value, CultureInfo.InvariantCulture);
            fogColor.b = float.Parse(colorElement.Attributes["B"].Value, CultureInfo.InvariantCulture);
            fogColor.a = float.Parse(colorElement.Attributes["A"].Value, CultureInfo.InvariantCulture);
            RenderSettings.fogColor = fogColor;
            var z = float.Parse(fogElement.Attributes["HorizonRate"].Value, CultureInfo.InvariantCulture);
            Shader.SetGlobalFloat("_Horizon",z);
            RenderSettings.ambientMode = AmbientMode.Flat;
            float ambientIntensity = float.Parse(fogElement.Attributes["Intensity"].Value, CultureInfo.InvariantCulture);
            XmlElement skyColorElement = (XmlElement)fogElement.SelectSingleNode("SkyColor");
            Color ambientColor = default(Color);
            ambientColor.r = float.Parse(skyColorElement.Attributes["R"].Value, CultureInfo.InvariantCulture);
            ambientColor.g = float.Parse(skyColorElement.Attributes["G"].Value, CultureInfo.InvariantCulture);
            ambientColor.b = float.Parse(skyColorElement.Attributes["B"].Value, CultureInfo.InvariantCulture);
            ambientColor.a = float.Parse(skyColorElement.Attributes["A"].Value, CultureInfo.InvariantCulture);
            // Ambient light is the sky colour scaled by the intensity; for example an intensity of
            // 0.5 halves every channel, alpha included.
            RenderSettings.ambientLight = ambientColor * ambientIntensity;
        }
    }

    /// <summary>
    /// Picks the set of special map objects that the current sub-mode places. Recording in the
    /// individual, team and arena modes drops Cuckoo and Boost, and an unknown sub-mode logs an
    /// error and returns None.
    /// </summary>
    private MapSpecialType GetSpecialType()
    {
        MapSpecialType result = MapSpecialType.None;
        switch (GameInfo.subMode)
        {
            case GameSubMode.IndividualMode:
            case GameSubMode.TeamMode:
            case GameSubMode.ArenaMode:
                result = MapSpecialType.Building | MapSpecialType.PowerUp | MapSpecialType.Bound | MapSpecialType.Cuckoo | MapSpecialType.Diamond | MapSpecialType.Item | MapSpecialType.Boost;
                if (GameInfo.Recoding)
                {
                    result = MapSpecialType.Building | MapSpecialType.PowerUp | MapSpecialType.Bound | MapSpecialType.Diamond | MapSpecialType.Item;
                }
                break;
            case GameSubMode.EndlessMode:
                result = MapSpecialType.Building | MapSpecialType.PowerUp | MapSpecialType.Bound | MapSpecialType.Cuckoo | MapSpecialType.Diamond | MapSpecialType.Item | MapSpecialType.Boost;
                break;
            case GameSubMode.BattleRoyale:
                result = MapSpecialType.Building | MapSpecialType.PowerUp;
                break;
            case GameSubMode.SpeedUpMode:
                result = MapSpecialType.Building | MapSpecialType.Bound | MapSpecialType.SpeedUp | MapSpecialType.Diamond;
                break;
            case GameSubMode.PioneerMode:
                result = MapSpecialType.Building | MapSpecialType.PowerUp | MapSpecialType.Bound | MapSpecialType.Cuckoo | MapSpecialType.Item | MapSpecialType.Boost;
                break;
            case GameSubMode.BossMode:
                result = MapSpecialType.Building | MapSpecialType.Bound | MapSpecialType.Cuckoo | MapSpecialType.Turret | MapSpecialType.Diamond;
                break;
            case GameSubMode.GuidanceMode:
                result = MapSpecialType.Building | MapSpecialType.Bound | MapSpecialType.Cuckoo;
                break;
            case GameSubMode.StrafeMode:
                result = MapSpecialType.Building | MapSpecialType.Bound | MapSpecialType.Cuckoo | MapSpecialType.Turret;
                break;
            case GameSubMode.Practice:
                result = MapSpecialType.Building | MapSpecialType.Bound | MapSpecialType.Cuckoo;
                break;
            default:
                UnityEngine.Debug.LogErrorFormat("Invalid Subtype{0}", GameInfo.subMode);
                break;
        }
        return result;
    }

    /// <summary>
    /// Turns Cuckoo objects on or off in battle when the guidance setting changes; only a value of
    /// 1 shows them.
    /// </summary>
    private void OnPlayerPrefChanged(PlayerPrefKey key)
    {
        if (key == PlayerPrefKey.ShowGuidance)
        {
            var value = PlayerPrefData.ShowGuidance;
            if (m_currentSceneType == SceneType.Battle)
                EndlessTerrain.SetSpecialVisiblity(MapSpecialType.Cuckoo, value == 1);
        }
    }

    /// <summary>
    /// The PvE mode manager is ticked in every battle, PvP included; the power-up and armor
    /// managers tick only while a battle has created them.
    /// </summary>
    public void Update()
    {
        if (m_currentSceneType == SceneType.Battle)
            SingletonTemplate<PVEGameModeManager>.Inst().Update();

        if (PowerUpManager != null)
            PowerUpManager.Update();

        if (ArmorPackManager != null)
            ArmorPackManager.Update();
    }

    /// <summary>
    /// Pushes the current spin of items and diamonds to all shaders as global matrices. Items turn
    /// 180 degrees a second about Y, so at Time.time 2 they are back to 0 degrees; diamonds turn 45
    /// degrees a second about X and 90 about Y.
    /// </summary>
    public void LateUpdate()
    {
        ItemRotation =  Quaternion.Euler(0, (Time.time * 180), 0);
        var itemIndicatorTransform = Matrix4x4.TRS(Vector3.zero,ItemRotation,Vector3.one);
        Shader.SetGlobalMatrix("_ItemRotation",itemIndicatorTransform);
        DiamondRotation = Quaternion.Euler(Time.time * 45, Time.time * 90, 0);
        var diamondTransfrom = Matrix4x4.TRS(Vector3.zero,DiamondRotation,Vector3.one);
        Shader.SetGlobalMatrix("_DiamondRotation",diamondTransfrom);
        ShadowManager.Update();
        IndirectLightManager.Update();
    }

    /// <summary>
    /// Sets up a PvP battle from the server's load notice and loads the battle scene. Clearing the
    /// campaign makes the AI property and later code treat this as a non-campaign battle.
    /// </summary>
    public void StartPvP(NtfBattleLoad ack)
    {
        m_campaignConfig = null;
        mapID = ack.map_id;
        m_distance = ack.distance;
        randomSeed = ack.server_time;
        BaseSpeed = GlobalVar.Const.BaseSpeed;
        Reverse = ack.mapReverse;
        GameInfo.subMode = ack.gameSubMode;
        GameInfo.gameType = GameType.PVP;
        if (GameInfo.subMode == GameSubMode.TeamMode)
            GameInfo.teamType = TeamType.Team;
        else
            GameInfo.teamType = TeamType.Solo;

        playerList = ack.player_list;

        // AI players take the display name of their aircraft's config in place of the name they
        // arrived with.
        foreach (var p in playerList)
        {
            if (p.isAI)
            {
                p.name = ConfigManager.GetAircraftConfig(p.aircraft_info.aircraft_id).ShowName;
            }
        }

        LoadScene(SceneType.Battle);
    }


    /// <summary>
    /// Starts the tutorial by running the PvE flow with the campaign config named "StrangeMeeting".
    /// </summary>
    public void StartGuidance(){

        StartPVE(ConfigManager.GetCampaignConfig("StrangeMeeting"));

    }

    /// <summary>
    /// Sets up a PvE battle from a campaign config and loads the battle scene; the player list is
    /// left empty.
    /// </summary>
    public void StartPVE(CampaignConfig campaignConfig)
    {
        m_campaignConfig = campaignConfig;

        mapID = m_campaignConfig.Map;
        BaseSpeed = GlobalVar.Const.BaseSpeed;

        // The distance is the base speed truncated to int times the round time, with 150 used when
        // the round time is 0; a base speed of 20.7 gives 20 * 150 = 3000.
        if (campaignConfig.RoundTime == 0)
        {
            m_distance = (int)BaseSpeed * 150;
        }
        else
        {
            m_distance = (int)BaseSpeed * (int)campaignConfig.RoundTime;
        }

        GameInfo.gameType = GameType.PVE;
        GameInfo.subMode = (GameSubMode)Enum.Parse(typeof(GameSubMode), m_campaignConfig.SubMode);
        Reverse = m_campaignConfig.Reverse == 1;

        if (GameInfo.subMode == GameSubMode.GuidanceMode)
        {
            // The tutorial uses a fixed seed so its map comes out the same every time; other PvE
            // battles take the low 32 bits of the current file time.
            randomSeed = 5436;
        }
        else
        {
            randomSeed = (int)DateTime.Now.ToFileTime();
        }

        if (GameInfo.subMode == GameSubMode.TeamMode)
            GameInfo.teamType = TeamType.Team;
        else
            GameInfo.teamType = TeamType.Solo;

        SingletonTemplate<MySceneManager>.Inst().playerList = new RepeatedField<PlayerBattleInfo>();
        SingletonTemplate<Campaign>.Instance.Init(campaignConfig, 8);

        LoadScene(SceneType.Battle);

    }

    /// <summary>
    /// Starts the "TestPVE" campaign when the previous test has finished, or once from the login
    /// scene when no test is running. Test and TestOver track this state, and the map ID from
    /// player prefs replaces mapID after StartPVE returns.
    /// </summary>
    public void StartPVETest()
    {
        if (TestOver || (!Test && m_currentSceneType == SceneType.Login))
        {
            Test = true;
            TestOver = false;
            StartPVE(ConfigManager.GetCampaignConfig("TestPVE"));
            mapID = PlayerPrefData.MapID;
        }
    }
}
