/*
 * Shows a pooled effect: Emit activates it, plays its child particle systems and hides it
 * m_Duration later; emitting again restarts that timer.
 */
using UnityEngine;

public class ExplosionEffect : MonoBehaviour
{
	public enum eExplosionEffect
	{
		EFFECT_VULCAN_BULLET_BURST,
		EFFECT_BEE_IMPACT,
		EFFECT_COLLECTABLE_COLLECTED,
		EFFECT_DYNAMITE_EXPLOSION,
		EFFECT_EGG_SHELL_BREAK
	}

	public eExplosionEffect m_EffectType;
	public float m_Duration = 1f;

	public void Emit(int count)
	{
		gameObject.SetActive(true);

		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < systems.Length; i++)
		{
			systems[i].Play();
		}

		CancelInvoke("Finish");
		Invoke("Finish", m_Duration);
	}

	void Finish()
	{
		gameObject.SetActive(false);
	}
}
