/*
 * Slows game time for the slow-motion spell only. StartCameraAction sets Time.timeScale to
 * m_SlowMotionTimeScale. StopCameraAction restores 1 unless the game is paused, so ending slow
 * motion never unpauses.
 */
using UnityEngine;

public class CameraEffectsSpell : MonoBehaviour
{
	public static CameraEffectsSpell Instance = null;

	public float m_SlowMotionTimeScale = 0.5f;

	private bool m_SlowMotion;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void StartCameraAction(SpellManager.eSpells spell)
	{
		if (spell == SpellManager.eSpells.SPELL_SLOW_MOTION)
		{
			m_SlowMotion = true;
			Time.timeScale = m_SlowMotionTimeScale;
		}
	}

	public void StopCameraAction()
	{
		if (!m_SlowMotion)
		{
			return;
		}

		m_SlowMotion = false;

		if (Game.Instance == null || !Game.Instance.m_Paused)
		{
			Time.timeScale = 1f;
		}
	}
}
