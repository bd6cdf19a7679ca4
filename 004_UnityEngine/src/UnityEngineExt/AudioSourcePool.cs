using DG.Tweening;
using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>
    /// A fixed set of AudioSources on one object. Play takes a source that is not playing (else the
    /// one that started longest ago), loads the clip by path and returns an id for the sound; Stop
    /// and IsSoundPlaying act only while that sound still holds its source.
    /// </summary>
    public class AudioSourcePool
    {
        readonly AudioSource[] m_sources;
        readonly int[] m_ids;
        readonly Tween[] m_fades;
        int m_lastId;

        /// <param name="count">sources in the pool</param>
        /// <param name="spatial">3D sound placed at the object (true) or plain 2D sound (false)</param>
        /// <param name="owner">object the sources are added to</param>
        public AudioSourcePool(int count, bool spatial, GameObject owner)
        {
            m_sources = new AudioSource[count];
            m_ids = new int[count];
            m_fades = new Tween[count];
            for (int i = 0; i < count; i++)
            {
                m_sources[i] = owner.AddComponent<AudioSource>();
                m_sources[i].spatialBlend = spatial ? 1f : 0f;
            }
        }

        public int Play(string soundPath, bool loop)
        {
            int slot = 0;
            for (int i = 0; i < m_sources.Length; i++)
            {
                if (!m_sources[i].isPlaying)
                {
                    slot = i;
                    break;
                }
                if (m_ids[i] < m_ids[slot])
                    slot = i;
            }
            AudioSource source = m_sources[slot];
            m_fades[slot].Kill();
            source.Stop();
            source.clip = AssetManager.Load<AudioClip>(soundPath);
            source.loop = loop;
            source.volume = 1f;
            source.Play();
            m_ids[slot] = ++m_lastId;
            return m_lastId;
        }

        /// <summary>Stops the sound, fading its volume to 0 over fadeTime seconds first when given.</summary>
        public void Stop(int id, float fadeTime)
        {
            int slot = System.Array.IndexOf(m_ids, id);
            if (slot < 0 || id == 0)
                return;
            AudioSource source = m_sources[slot];
            if (fadeTime <= 0f)
            {
                source.Stop();
                return;
            }
            m_fades[slot].Kill();
            m_fades[slot] = DOTween.To(() => source.volume, v => source.volume = v, 0f, fadeTime).OnComplete(source.Stop);
        }

        public void StopAll()
        {
            for (int i = 0; i < m_sources.Length; i++)
            {
                m_fades[i].Kill();
                m_sources[i].Stop();
            }
        }

        public bool IsSoundPlaying(int id)
        {
            int slot = System.Array.IndexOf(m_ids, id);
            return slot >= 0 && id != 0 && m_sources[slot].isPlaying;
        }
    }
}
