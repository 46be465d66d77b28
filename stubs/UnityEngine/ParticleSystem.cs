// Stand-in for UnityEngine.ParticleSystem (Unity engine): whether it plays and emits; simulates nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_Playing;
		bool m_EnableEmission = true;

		public bool enableEmission { get { return m_EnableEmission; } set { m_EnableEmission = value; } }

		public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = true; }
		public void Stop(bool withChildren = true) { foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) p.m_Playing = false; }
	}
}
