/*
 * Makes a clapper's lower part recoil with iTween when the top part hits it: it drops by m_MoveBy,
 * then rises by the same amount. Rest eases it back to a fixed local height.
 */
using UnityEngine;

public class TownClapperBottom : MonoBehaviour
{
	/// <summary>
	/// True from a hit until MoveUpComplete runs, so further hits during one drop-and-rise cycle
	/// are ignored.
	/// </summary>
	private bool m_MovingDown;

	public float m_MoveBy = -3f;

	public float m_Time = 0.5f;

	public float m_RestPosition;

	public void Rest()
	{
		// Stopping first cancels a recoil in progress so it does not fight the rest move.
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("y", m_RestPosition, "time", m_Time, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("ClapperTop") && !m_MovingDown)
		{
			MoveDown();
			m_MovingDown = true;
		}
	}

	private void MoveDown()
	{
		// iTween calls MoveDownComplete by name when done, which chains into MoveUp; with m_MoveBy
		// = -3 the part drops 3 units and then rises 3.
		iTween.MoveBy(gameObject, iTween.Hash("y", m_MoveBy, "time", m_Time, "easetype", iTween.EaseType.easeOutQuint, "oncomplete", "MoveDownComplete"));
	}

	private void MoveUp()
	{
		iTween.MoveBy(gameObject, iTween.Hash("y", -m_MoveBy, "time", m_Time, "easetype", iTween.EaseType.easeInOutQuint, "oncomplete", "MoveUpComplete"));
	}

	private void MoveUpComplete()
	{
		m_MovingDown = false;
	}

	private void MoveDownComplete()
	{
		MoveUp();
	}
}
