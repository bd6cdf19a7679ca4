/*
 * Boots the game client as one persistent MonoBehaviour that later code reaches through the static
 * Instance. Awake reads the distribution channel, initialises the asset manager, player
 * preferences, the debug overlay, audio and the startup panel, then listens for preference
 * changes. The UpdataAssets coroutine runs its body once. For asset-bundle sources it downloads
 * updates while driving the startup panel's widgets, then reloads config and creates the UI, data
 * and network singletons before loading the login scene. Each frame, Update ticks the scene
 * manager, client and version-check client and handles the Android back key. Static helpers play
 * sound effects through a pool and background music through one AudioSource.
 */
using System;
using System.Collections;
using NFCoreEx;
using Protocols;
using SharpServer;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngineExt;
using UnityEngine.SceneManagement;

public class GameMain : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; PlayBackgroundMusic starts its coroutine on this instance, so it needs
	/// Awake to have run first.
	/// </summary>
	public static GameMain Instance = null;
	/// <summary>
	/// Sound effects go through this pool, while au carries only background music, so the two have
	/// separate volume paths.
	/// </summary>
	static AudioSourcePool m_soundPool;
	static AudioSource au;
	[HideInInspector]
	public long m_maintainingTime;
	[HideInInspector]
	public int m_durationTime;
	[HideInInspector]
	public bool m_isForeshow = false;
	[HideInInspector]
	public bool m_startcountDown = false;
	[HideInInspector]
	public Transform m_startUpPanel;
	/// <summary>
	/// Stays true until UpdataAssets has reloaded the element config after any asset update.
	/// </summary>
	[HideInInspector]
	public bool m_nullOfConfig = true;
	public static string Channel
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return channel;
		}
	}
	DebugMgr debugMgr;
	ModeSwitch modeSwitch;
	Resolution m_currentResolution;

	/// <summary>
	/// InitAssetManager overwrites this with AssetBundle, so the download branch of UpdataAssets is
	/// taken.
	/// </summary>
	AssetManager.Source m_assetSource = AssetManager.Source.Resource;
	/// <summary>
	/// This is the subfolder under StreamingAssets and the last segment of the update URL. With
	/// "1", the database path is &lt;streamingAssets&gt;/1/AssetDatabase.bytes.
	/// </summary>
	string m_streamingassetsversion = "1";

	static string channel;
	/// <summary>
	/// Makes UpdataAssets do its work only on the first call; later calls end at once.
	/// </summary>
	bool handshaked = false;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Awake()
	{
		// The channel decides the analytics setup and, in UpdataAssets, which update domain is
		// used; any non-Android platform gets "local".
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass unityPlayer = new AndroidJavaClass("wbwktLv");
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("0Hvo3k");
			AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("PACKAGE_MANAGER_METHOD");
			AndroidJavaObject applicationInfo = packageManager.Call<AndroidJavaObject>("APPLICATION_INFO_METHOD", Application.identifier, 128);
			AndroidJavaObject metaData = applicationInfo.Get<AndroidJavaObject>("META_DATA_FIELD");
			channel = metaData.Call<string>("GET_STRING_METHOD", "CHANNEL_KEY");
		}
		else
		{
			channel = "local";
		}

		// The asset manager must exist before element config is loaded, because LoadElementText
		// reads through AssetManager.Load.
		InitAssetManager();
		PlayerPrefData.Init();

		debugMgr = GetComponentInChildren<DebugMgr>();
		if (debugMgr)
		{
			// The overlay is hidden only when the preference is exactly "Off"; any other value
			// shows it fully opaque.
			if (PlayerPrefData.DebugMgr == "Off")
			{
				debugMgr.gameObject.SetActive(false);
			}
			else
			{
				debugMgr.gameObject.SetActive(true);
				debugMgr.GetComponent<CanvasGroup>().alpha = 1f;
			}
		}
		modeSwitch = GetComponentInChildren<ModeSwitch>();
		if (modeSwitch && debugMgr)
		{
			modeSwitch.GetData(debugMgr.transform);
		}
		Debug.Log("MyDeviceId is:" + SystemInfo.deviceUniqueIdentifier);

		Debug.Log("graphicsShaderLevel " + SystemInfo.graphicsShaderLevel);
		Debug.Log("processorFrequency " + Utility.GetprocessorFrequency());
		Debug.Log("graphicsMemorySize " + SystemInfo.graphicsMemorySize);
		Debug.Log("systemMemorySize " + SystemInfo.systemMemorySize);

		GameAnalytics.Init(channel);
		Debug.Log("channel " + channel);

		Application.targetFrameRate = 60;
		// Captured once as the base for resolution scaling, so each preference change divides the
		// startup size instead of the already-reduced one and scaling never compounds.
		m_currentResolution = Screen.currentResolution;

		Instance = this;
		DontDestroyOnLoad(gameObject);

		SharpServer.SharpServerConfig.MessageTable = Protocols.MessageTable.Get();
		SingletonTemplate<MySceneManager>.Inst();

		// The music source is 2D and ignores listener volume, so the effects volume set on
		// AudioListener never scales the music. Preferences are stored as 0–100 and divided by
		// 100; a stored 80 gives 0.8.
		m_soundPool = new AudioSourcePool(20, false, gameObject);
		au = gameObject.AddComponent<AudioSource>();
		au.spatialBlend = 0f;
		au.ignoreListenerVolume = true;
		au.volume = PlayerPrefData.BackgroundMusicVolume / 100f;
		AudioListener.volume = PlayerPrefData.SoundEffetVolume / 100f;

		// The listener fires only on later changes, so the saved resolution and quality are
		// applied once here by hand.
		OnPlayerPrefChanged(PlayerPrefKey.Resolution);
		OnPlayerPrefChanged(PlayerPrefKey.Quality);
		PlayerPrefData.onChanged.AddListener(OnPlayerPrefChanged);

		StringManager.Language = PlayerPrefData.Language;

		// Needs a child "StartUpPanel" with an "Image" child. The sprite key is localized after
		// the language is set above, so the picture matches that language.
		m_startUpPanel = transform.Find("StartUpPanel");
		Image img = m_startUpPanel.Find("Image").GetComponent<Image>();
		img.overrideSprite = Resources.Load<Sprite>(StringManager.GetString("STARTUP_IMAGE_KEY"));
		img.type = Image.Type.Simple;
		img.SetNativeSize();
	}

	void InitAssetManager()
	{
		string databasePath = Application.streamingAssetsPath + "/" + m_streamingassetsversion + "/AssetDatabase.bytes";
		string config = "AssetDatabase";
		AssetManager.AssetDatabaseLoader loader = null;
		m_assetSource = AssetManager.Source.AssetBundle;
		AssetManager.Init(m_assetSource, config, databasePath, loader);
		NFCElementManager.Instance.Load(string.Empty, LoadElementText);
	}

	/// <summary>
	/// Returns empty text for any path containing '#' after its first character; a '#' at index 0
	/// is not caught, because the check is &gt; 0.
	/// </summary>
	static string LoadElementText(string path)
	{
		if (path.IndexOf("#") > 0)
		{
			return string.Empty;
		}
		TextAsset textAsset = AssetManager.Load(path) as TextAsset;
		return textAsset.text;
	}

	void Start()
	{
		SingletonTemplate<CSharpCommandRegister>.Instance.Register(false);
	}

	// Update is called once per frame
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update()
	{
		// F6 starts the PVE test on every platform, not only in debug builds.
		if (Input.GetKeyDown(KeyCode.F6))
		{
			SingletonTemplate<MySceneManager>.Inst().StartPVETest();
		}
		SingletonTemplate<MySceneManager>.Inst().Update();
		SingletonTemplate<Client>.Instance.Update();
		SingletonTemplate<Modules.Network.VersionCheckClient>.Instance.Update();
		InputKey();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void FixedUpdate()
	{

	}

	public IEnumerator UpdataAssets()
	{
		if (handshaked)
			yield break;
		handshaked = true;

		if (m_assetSource == AssetManager.Source.AssetBundle)
		{
			string dataPath = Application.persistentDataPath + "/";
			string streamingPath = Application.streamingAssetsPath + "/" + m_streamingassetsversion + "/AssetDatabase.bytes";
			// The URL is the channel's update domain plus the version segment, for example domain
			// + "/1".
			string URL = string.Format(ConfigManager.GetChannelConfig(channel).UpdateDomain + "/{0}", m_streamingassetsversion);

			Slider slider = m_startUpPanel.Find("Slider").GetComponent<Slider>();
			Text lab_checkupdate = m_startUpPanel.Find("Text_updatecheck").GetComponent<Text>();
			Text lab_updating = m_startUpPanel.Find("Text_updating").GetComponent<Text>();
			Text lab_version = m_startUpPanel.Find("Text_Hotfix").GetComponent<Text>();

			lab_checkupdate.gameObject.SetActive(true);
			slider.gameObject.SetActive(true);
			lab_updating.gameObject.SetActive(true);
			lab_version.gameObject.SetActive(true);

			AssetUpdateRequest current = AssetUpdater.Update(streamingPath, dataPath, URL, StringManager.GetString);
			// Polls the request once per frame. Progress runs from 0 to 1 and is shown as a whole
			// percent, so 0.537 shows "53%".
			while (!current.isDone)
			{
				lab_version.text = current.version;
				slider.value = current.progress;
				lab_updating.text = (int)(slider.value * 100f) + "%";
				lab_checkupdate.text = current.message;
				yield return new WaitForEndOfFrame();
			}
			// The loop exits before showing the final state, so the last values are written here.
			slider.value = current.progress;
			lab_updating.text = (int)(slider.value * 100f) + "%";
			lab_checkupdate.text = current.message;
			lab_version.text = current.version;

			// On failure the message turns red and the coroutine ends. Config, UI and the login
			// scene are never loaded, and the panel stays visible.
			if (!current.success)
			{
				lab_checkupdate.color = Color.red;
				yield break;
			}
			yield return new WaitForEndOfFrame();

			lab_checkupdate.gameObject.SetActive(false);
			slider.gameObject.SetActive(false);
			lab_updating.gameObject.SetActive(false);
			lab_version.gameObject.SetActive(false);
			// Points the asset manager at the persistent data folder so the freshly downloaded
			// files are used.
			AssetManager.Reinit(dataPath);
		}

		// Element config is loaded again so it reflects the updated assets; only after that is the
		// config flag cleared.
		NFCElementManager.Instance.Load(string.Empty, LoadElementText);
		m_nullOfConfig = false;

		GlobalVar.Init();
		ShaderVariantCollection shaderVariants = AssetManager.Load<ShaderVariantCollection>("ShaderVariants");
		shaderVariants.WarmUp();

		// UIManager and GlobalData are added before config data and the client are initialised.
		// The login scene is requested last, and DeepLink is added after it.
		gameObject.AddComponent<UIManager>();
		gameObject.AddComponent<GlobalData>();
		SingletonTemplate<ConfigDataManager>.Instance.LoadAll();
		SingletonTemplate<Client>.Instance.Init();
		Singleton<PlayerManager>.Instance.Init();
		Singleton<BattleRoom>.Instance.Init();
		SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Login);
		gameObject.AddComponent<DeepLink>();
	}

	void OnEnable()
	{
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		// On every scene load, all pooled effects stop, the music factor goes back to 1 and the
		// scene manager's init coroutine starts.
		m_soundPool.StopAll();
		SetBackgroundMusicVolume(1);
		StartCoroutine(SingletonTemplate<MySceneManager>.Inst().InitScene());
	}

	public static int PlaySound(string soundPath, bool loop = false)
	{
		return m_soundPool.Play(soundPath, loop);
	}

	public static void StopSound(int id, float fadetime = 0)
	{
		m_soundPool.Stop(id, fadetime);
	}

	public static void PlayBackgroundMusic(string soundPath, bool loop = false)
	{
		// While recording, music is stopped instead of started.
		if (!GameInfo.Recoding)
			Instance.StartCoroutine(PlayBackgroundMusicRoutine(soundPath, loop));
		else
			au.Stop();
	}

	public static void SetBackgroundMusicVolume(float vol)
	{
		// The factor is clamped to 0..1 and multiplied by the preference; 0.5 with a preference of
		// 80 gives 0.4.
		vol = Mathf.Clamp01(vol);
		au.volume = vol * PlayerPrefData.BackgroundMusicVolume / 100f;
	}

	static IEnumerator PlayBackgroundMusicRoutine(string soundPath, bool loop)
	{
		AssetRequest ar = AssetManager.LoadAsync(soundPath);
		yield return ar;
		// The clip loads first, so old music keeps playing meanwhile. Then it fades out over 0.3
		// s, with volume falling linearly from MaxVol to 0, so at 0.15 s remaining it is half.
		// MaxVol is restored so the new clip starts at the earlier level.
		if (au.isPlaying)
		{
			float fadeTime = 0.3f;
			float ToggleTime = Time.time + fadeTime;
			float MaxVol = au.volume;
			while (Time.time <= ToggleTime)
			{
				au.volume = Mathf.Lerp(0, MaxVol, (ToggleTime - Time.time) / fadeTime);
				yield return new WaitForEndOfFrame();
			}
			au.Stop();
			au.volume = MaxVol;
		}
		// If the loaded asset is not an AudioClip, the cast yields null and Play gets no clip.
		au.clip = ar.asset as AudioClip;
		au.loop = loop;
		au.Play();
	}

	void OnPlayerPrefChanged(PlayerPrefKey key)
	{
		if (key == PlayerPrefKey.BackgroundMusicVolume)
		{
			// Sets the preference volume directly, dropping any factor from
			// SetBackgroundMusicVolume until the next call.
			au.volume = PlayerPrefData.BackgroundMusicVolume / 100f;
		}
		else if (key == PlayerPrefKey.SoundEffectVolume)
		{
			AudioListener.volume = PlayerPrefData.SoundEffetVolume / 100f;
		}
		else if (key == PlayerPrefKey.Resolution)
		{
			ResolutionLevel resolution = PlayerPrefData.Resolution;
			Resolution resolutionCache = m_currentResolution;
			// Div1_5 turns 1920x1080 into 1280x720 and Div1_25 turns it into 1536x864; any other
			// level keeps the native size. The Windows player is never resized.
			if (resolution == ResolutionLevel.Div1_5)
			{
				resolutionCache.width = Mathf.RoundToInt(resolutionCache.width / 1.5f);
				resolutionCache.height = Mathf.RoundToInt(resolutionCache.height / 1.5f);
			}
			else if (resolution == ResolutionLevel.Div1_25)
			{
				resolutionCache.width = Mathf.RoundToInt(resolutionCache.width / 1.25f);
				resolutionCache.height = Mathf.RoundToInt(resolutionCache.height / 1.25f);
			}
			Debug.LogFormat("Resolution Current:{0}, {1}", m_currentResolution.width, m_currentResolution.height);
			Debug.LogFormat("Resolution Target:{0}, {1}", resolutionCache.width, resolutionCache.height);
			if (Application.platform != RuntimePlatform.WindowsPlayer)
			{
				Screen.SetResolution(resolutionCache.width, resolutionCache.height, true);
			}
		}
		else if (key == PlayerPrefKey.Quality)
		{
			QualityLevel quality = PlayerPrefData.Quality;
			// Needs Camera.main to exist. Below Good, the depth texture and the GAME_GRADE keyword
			// are off. Self-shadow strength is 8 for Fantastic, 6 for Good and 3 otherwise.
			QualitySettings.SetQualityLevel((int)quality, true);
			if (quality < QualityLevel.Good)
			{
				Camera.main.depthTextureMode = DepthTextureMode.None;
				Shader.DisableKeyword("GAME_GRADE");
			}
			else
			{
				Camera.main.depthTextureMode = DepthTextureMode.Depth;
				Shader.EnableKeyword("GAME_GRADE");
			}
			if (quality == QualityLevel.Fantastic)
			{
				Shader.SetGlobalInt("_CustomSelfShadowStrength", 8);
			}
			else if (quality == QualityLevel.Good)
			{
				Shader.SetGlobalInt("_CustomSelfShadowStrength", 6);
			}
			else
			{
				Shader.SetGlobalInt("_CustomSelfShadowStrength", 3);
			}
		}
	}

	public static void OnPauseGame()
	{
		// Resume always sets timeScale back to 1, not to any value in use before the pause.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}

	public static void OnResumeGame()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
	}

	/// <summary>
	/// Back-key state: after the first press, timer counts down one second before pressTimes
	/// resets.
	/// </summary>
	float timer = 1;
	int pressTimes = 0;

	void InputKey()
	{
		// When the second runs out, ReInitTime sets pressTimes to 0, so a later press shows the
		// quit popup again.
		if (pressTimes == 1)
		{
			if (timer > 0)
			{
				timer -= Time.smoothDeltaTime;
			}
			else ReInitTime();
		}
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			// The back key is ignored in battle scenes.
			if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType != SceneType.Battle)
			{
				pressTimes++;
				if (pressTimes == 1)
				{
					ReInitTime();

					// Confirming the popup calls QuitApplication.
					UIManager.ShowPopup(PopupType.Info, StringManager.GetString("10139"), QuitApplication, null, true);
				}
			}
		}
	}

	void ReInitTime()
	{
		timer = 1;
		pressTimes = 0;
	}

	static void QuitApplication()
	{
		Application.Quit();
	}

	void LateUpdate()
	{
		// Forwards LateUpdate to the scene manager each frame after all Update calls.
		SingletonTemplate<MySceneManager>.Inst().LateUpdate();
	}
}
