// Stand-in for the engine's Application: paths set by the host (EngineHost.SetPaths), platform facts, Quit/OpenURL that only log.
namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German,
        Greek, Hebrew, Hungarian = 18, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian,
        Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        internal static string s_dataPath = "", s_streamingAssetsPath = "", s_persistentDataPath = "";
        public static string dataPath => s_dataPath;
        public static string streamingAssetsPath => s_streamingAssetsPath;
        public static string persistentDataPath => s_persistentDataPath;

        public static string identifier => EngineHost.Identifier;
        public static string version => EngineHost.Version;
        public static RuntimePlatform platform => EngineHost.Platform;
        public static NetworkReachability internetReachability => EngineHost.Reachability;
        public static SystemLanguage systemLanguage => EngineHost.Language;
        /// <summary>
        /// Always true here, while Unity reports false in the Editor outside Play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Logs and records the request; the host reads EngineHost.QuitRequested.</summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.QuitRequested = true;
        }
        /// <summary>Logs the address; nothing is opened.</summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }
}
