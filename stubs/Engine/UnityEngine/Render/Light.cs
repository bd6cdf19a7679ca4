// Stand-in for the engine's lights (Light, LensFlare, FlareLayer): settings held as state; nothing is lit.
namespace UnityEngine
{
	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public float intensity { get; set; } = 1f;
		public int cullingMask { get; set; } = -1;
		public LightShadows shadows { get; set; } = LightShadows.None;
		public float shadowBias { get; set; } = 0.05f;
		public float shadowNormalBias { get; set; } = 0.4f;
	}

	public class LensFlare : Behaviour
	{
		public float brightness { get; set; } = 1f;
	}

	public class FlareLayer : Behaviour { }
}
