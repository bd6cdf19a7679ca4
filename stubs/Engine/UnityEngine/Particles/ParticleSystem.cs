// Stand-in for the engine's ParticleSystem and ParticleSystemRenderer: play state and settings held (modules write through to their system); no particles are simulated.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_playing;
		MinMaxCurve m_startLifetime = 5f;
		MinMaxCurve m_gravityModifier = 0f;
		float m_shapeArc = 360f, m_shapeAngle = 25f, m_shapeLength = 5f;

		public struct MinMaxCurve
		{
			internal float m_min, m_max;
			public MinMaxCurve(float constant) { m_min = m_max = constant; }
			public MinMaxCurve(float min, float max) { m_min = min; m_max = max; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}

		public struct MainModule
		{
			readonly ParticleSystem m_system;
			internal MainModule(ParticleSystem system) { m_system = system; }
			public MinMaxCurve startLifetime { get => m_system.m_startLifetime; set => m_system.m_startLifetime = value; }
			public MinMaxCurve gravityModifier { get => m_system.m_gravityModifier; set => m_system.m_gravityModifier = value; }
		}

		public struct ShapeModule
		{
			readonly ParticleSystem m_system;
			internal ShapeModule(ParticleSystem system) { m_system = system; }
			public float arc { get => m_system.m_shapeArc; set => m_system.m_shapeArc = value; }
			public float angle { get => m_system.m_shapeAngle; set => m_system.m_shapeAngle = value; }
			public float length { get => m_system.m_shapeLength; set => m_system.m_shapeLength = value; }
		}

		public MainModule main => new MainModule(this);
		public ShapeModule shape => new ShapeModule(this);

		public bool isPlaying => m_playing;
		public float startLifetime { get => m_startLifetime.m_max; set => m_startLifetime = value; }
		public float startSpeed { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;

		/// <summary>Plays this system and the systems below it, as the engine does by default.</summary>
		public void Play() { foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) ps.m_playing = true; }
		public void Stop() { foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) ps.m_playing = false; }
		/// <summary>
		/// This is empty because no particles exist here. In Unity, Clear removes the live
		/// particles of this system and, by default, those of the systems below it.
		/// </summary>
		public void Clear() { }
	}

	public class ParticleSystemRenderer : Renderer { }
}
