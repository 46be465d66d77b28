// Stand-in for UnityEngine.AudioClip (Unity engine): placeholder sound with a length; holds no samples.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		int m_Samples;
		int m_Frequency = 44100;

		AudioClip() { }

		public float length { get { return (float)m_Samples / m_Frequency; } }
	}
}
