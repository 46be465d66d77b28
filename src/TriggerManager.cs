/*
 * Fires once when a collider tagged StartAction enters: if a target script and function name are
 * both set, it sends that name as a message, then starts a coroutine that waits m_Delay seconds
 * before branching on m_TriggerAction.
 */
using System.Collections;
using UnityEngine;

public class TriggerManager : MonoBehaviour
{
	public enum eTriggerAction
	{
		ACTION_ACTIVATE_SPELL,
		ACTION_DEACTIVATE_SPELL,
		SHOW_NOTIFICATION,
		ACTION_UNLOCK_SPELL,
		ACTION_CALIBRATION,
		ACTION_ACTIVATE_ENEMY
	}

	public eTriggerAction m_TriggerAction;

	public float m_Delay;

	/// <summary>
	/// Acts as a once-only latch; setting it true in the Inspector keeps the trigger from ever
	/// firing.
	/// </summary>
	public bool m_Activate;

	public int m_AddOil;

	public MonoBehaviour m_MonoBehaviour;

	public string m_FunctionName = string.Empty;

	private void Start()
	{
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (!m_Activate && other.CompareTag("StartAction"))
		{
			if (m_MonoBehaviour != null && m_FunctionName.Length > 0)
			{
				// SendMessage calls the method by name on every script of that component's
				// GameObject.
				m_MonoBehaviour.SendMessage(m_FunctionName);
			}
			m_Activate = true;
			StartCoroutine(Activate());
		}
	}

	private IEnumerator Activate()
	{
		yield return new WaitForSeconds(m_Delay);
		switch (m_TriggerAction)
		{
		}
	}

	private void Update()
	{
	}
}
