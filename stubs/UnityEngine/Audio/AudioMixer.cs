// Stand-in for UnityEngine.Audio's mixer groups and snapshots (Unity engine): placeholders; the last snapshot transitioned to is kept.
namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
		AudioMixerGroup() { }
	}

	public class AudioMixerSnapshot : Object
	{
		internal static AudioMixerSnapshot s_Current;

		AudioMixerSnapshot() { }

		public void TransitionTo(float timeToReach) { s_Current = this; }
	}
}
