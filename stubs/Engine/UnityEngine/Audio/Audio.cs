// Stand-in for the engine's audio (AudioClip, AudioSource, AudioListener): playback state kept on the game's clock; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip() { }
		/// <summary>Seconds; 0 for a clip whose sound is not shipped.</summary>
		public float length { get; internal set; }
	}

	public class AudioBehaviour : Behaviour { }

	public class AudioSource : AudioBehaviour
	{
		bool m_playing;
		float m_startTime;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public float spatialBlend { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float dopplerLevel { get; set; } = 1f;
		public bool ignoreListenerVolume { get; set; }

		/// <summary>True from Play until Stop, or until the clip's length has passed (a clip of length 0 plays on only while looping).</summary>
		public bool isPlaying
		{
			get
			{
				if (!m_playing) return false;
				if (loop) return true;
				return clip != null && clip.length > 0f && Time.time - m_startTime < clip.length;
			}
		}

		public void Play() { m_playing = true; m_startTime = Time.time; }
		public void Stop() => m_playing = false;
	}

	public class AudioListener : AudioBehaviour
	{
		static AudioListener() { EngineHost.OnReset += () => { volume = 1f; pause = false; }; }
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
