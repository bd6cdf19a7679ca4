// Stand-in for the engine's UnityEngine.Rendering enums that the game sets on renderers, materials and render settings.
namespace UnityEngine.Rendering
{
	public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
	public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
	public enum CullMode { Off, Front, Back }
	public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
}
