// Stand-in for UnityEngine.AudioListener (Unity engine): the global volume; hears nothing.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		static float s_Volume = 1f;

		public static float volume { get { return s_Volume; } set { s_Volume = value; } }
	}
}
