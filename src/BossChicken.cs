using UnityEngine;
using DG.Tweening;

public class BossChicken : MonoBehaviour
{
	public float m_FinalMoveDistance = 30f;
	public float m_FinalMoveTime = 2f;

	void FinalChickenMove()
	{
		transform.DOKill();
		transform.DOMoveX(transform.position.x + m_FinalMoveDistance, m_FinalMoveTime).OnComplete(Game.Instance.LateGameOver);
	}
}
