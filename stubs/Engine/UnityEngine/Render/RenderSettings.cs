// Stand-in for the engine's global render state (RenderSettings, QualitySettings, ScreenCapture, Gizmos): values held; nothing is drawn or captured.
using UnityEngine.Rendering;

namespace UnityEngine
{
	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	public static class RenderSettings
	{
		static RenderSettings() { Defaults(); EngineHost.OnReset += Defaults; }
		static void Defaults()
		{
			fog = false; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); fogDensity = 0.01f; fogMode = FogMode.ExponentialSquared;
			ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f); ambientMode = AmbientMode.Skybox; skybox = null;
		}
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static FogMode fogMode { get; set; }
		public static Color ambientLight { get; set; }
		public static AmbientMode ambientMode { get; set; }
		public static Material skybox { get; set; }
	}

	public static class QualitySettings
	{
		static QualitySettings() { EngineHost.OnReset += () => { antiAliasing = 0; s_level = 0; }; }
		public static int antiAliasing { get; set; }
		static int s_level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => s_level = index;
	}

	public static class ScreenCapture
	{
		/// <summary>Nothing is rendered headless, so no file is written; the request is logged.</summary>
		public static void CaptureScreenshot(string filename) => Debug.Log("ScreenCapture: " + filename + " (headless: not written)");
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
