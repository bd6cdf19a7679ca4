// Stand-in for the engine's Screen, Resolution and SleepTimeout: a fixed-size headless screen the host may resize.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        internal static int s_width = 1280, s_height = 720;
        public static int width => s_width;
        public static int height => s_height;
        public static float dpi => 96f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static Resolution currentResolution => new Resolution { width = s_width, height = s_height, refreshRate = 60 };
        /// <summary>
        /// Ignores fullscreen, unlike Unity, which also switches fullscreen mode; only the stored
        /// width and height change.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width; s_height = height;
        }
    }
}
