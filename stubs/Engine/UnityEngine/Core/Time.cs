// Stand-in for the engine's Time: a fixed step per frame (EngineHost.FrameTime), scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_time, s_unscaledTime;
        internal static float s_deltaTime = 1f / 30f, s_unscaledDeltaTime = 1f / 30f, s_timeScale = 1f;
        internal static int s_frameCount;

        /// <summary>Scaled seconds since start.</summary>
        public static float time => (float)s_time;
        public static float unscaledTime => (float)s_unscaledTime;
        public static float deltaTime => s_deltaTime;
        public static float unscaledDeltaTime => s_unscaledDeltaTime;
        /// <summary>The frame step, scaled by timeScale (0 while paused); steps are fixed, so smoothing them over frames leaves them as they are.</summary>
        public static float smoothDeltaTime => s_deltaTime;
        public static float timeScale { get => s_timeScale; set => s_timeScale = value < 0f ? 0f : value; }
        /// <summary>Simulated: advances by the unscaled frame step, so runs are repeatable.</summary>
        public static float realtimeSinceStartup => (float)s_unscaledTime;
        public static int frameCount => s_frameCount;

        internal static void Reset()
        {
            s_time = s_unscaledTime = 0; s_frameCount = 0; s_timeScale = 1f;
            s_unscaledDeltaTime = EngineHost.FrameTime; s_deltaTime = EngineHost.FrameTime;
        }
        internal static void Advance(float step)
        {
            s_frameCount++;
            s_unscaledDeltaTime = step;
            s_deltaTime = step * s_timeScale;
            s_unscaledTime += step;
            s_time += s_deltaTime;
        }
    }
}
