using UnityEngine;
using DG.Tweening;

// The final boss Osa's chicken: Game has it run off once Osa is destroyed, and the level is complete when it is gone.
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
