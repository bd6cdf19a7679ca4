// Stand-in for the engine's SystemInfo: fixed facts about a headless device; the device id comes from EngineHost.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => EngineHost.DeviceId;
        public static string deviceModel => "Headless";
        public static int graphicsMemorySize => 1024;
        public static int graphicsShaderLevel => 50;
        public static int systemMemorySize => 4096;
        public static int processorFrequency => 2000;
    }
}
