/*
 * Flashes a muzzle effect: it plays the child particles on activation and hides m_Time later, and
 * each shot restarts the timer.
 */
using UnityEngine;

public class MuzzleFire : MonoBehaviour
{
	public float m_Time = 0.1f;

	public void Muzzle()
	{
		gameObject.SetActive(true);

		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < systems.Length; i++)
		{
			systems[i].Play();
		}

		CancelInvoke("Hide");
		Invoke("Hide", m_Time);
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}
}
