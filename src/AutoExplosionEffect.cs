/*
 * Plays the vehicle's crash effect. Explode moves this object onto the player vehicle, plays the
 * crash sound, and activates and plays every child particle system, including inactive ones.
 * Implode only stops the systems and leaves them active.
 */
using UnityEngine;

public class AutoExplosionEffect : MonoBehaviour
{
	public static AutoExplosionEffect Instance = null;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	public void Explode()
	{
		transform.position = Game.Instance.m_PlayerVehicle.transform.position;
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_AUTO_CRASH);

		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < systems.Length; i++)
		{
			systems[i].gameObject.SetActive(true);
			systems[i].Play();
		}
	}

	public void Implode()
	{
		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < systems.Length; i++)
		{
			systems[i].Stop();
		}
	}
}
