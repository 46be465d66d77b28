// Stand-in for UnityEngine.AudioSource (Unity engine): tracks what it plays and for how long (unscaled time); makes no sound.
using UnityEngine.Audio;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		const float k_SampleRate = 44100f;
		AudioClip m_Clip;
		float m_Volume = 1f;
		bool m_Loop;
		bool m_Playing;
		float m_StartTime;
		AudioMixerGroup m_Output;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public AudioMixerGroup outputAudioMixerGroup { get { return m_Output; } set { m_Output = value; } }

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Clip == null || !isActiveAndEnabled) return false;
				float elapsed = Time.unscaledTime - m_StartTime;
				return m_Loop || elapsed <= 0f || elapsed < m_Clip.length;
			}
		}

		public void Play() { Begin(0f); }
		public void Play(ulong delay) { Begin(delay / k_SampleRate); }
		void Begin(float delaySeconds)
		{
			// This returns silently here, while Unity logs a warning when asked to play a disabled
			// source.
			if (m_Clip == null || !isActiveAndEnabled) return;
			m_Playing = true;
			m_StartTime = Time.unscaledTime + delaySeconds;
		}
	}
}
