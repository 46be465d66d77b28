/*
 * Teaches joystick movement. Once activated, it waits 1 s, fades its message in and polls every
 * 0.1 s until the joystick event reports a move. It then fades the message out and marks the level
 * complete 1 s later.
 */
using UnityEngine;
using System.Collections;

public class TutorialLevel1 : TutorialLevel
{
	// Use this for initialization
	private void Start()
	{
		if (m_MessageBox != null)
		{
			m_MessageBox.Hide();
		}
	}

	private bool m_JoystickMoved;

	private void OnEnable()
	{
		EasyJoystick.On_JoystickMove += On_JoystickMove;
	}

	private void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
	}

	private void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
	}

	private void On_JoystickMove(MovingJoystick move)
	{
		if (m_JoystickMoved)
		{
			return;
		}

		// The move counts once the absolute Axis2Angle value is above 50; the early return above
		// then keeps the flag true.
		m_JoystickMoved = Mathf.Abs(move.Axis2Angle(true)) > 50f;
	}

	public override void Activate()
	{
		base.Activate();

		StartCoroutine(Action());
	}

	private IEnumerator Action()
	{
		yield return new WaitForSeconds(1f);

		if (m_MessageBox != null)
		{
			m_MessageBox.FadeIn(1f);
		}

		while (m_JoystickMoved == false)
		{
			yield return new WaitForSeconds(0.1f);
		}

		m_MessageBox.FadeOut(1f);

		yield return new WaitForSeconds(1f);

		Complete();
	}
}
