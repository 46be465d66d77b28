/*
 * Drives a clapper's top part with DOTween: while active it bobs up and down in an endless yoyo,
 * and on release it makes one final upward move. Every state change first kills running tweens on
 * the top part, so two moves never fight over its position. A collider tagged Auto touching it
 * damages the player's vehicle.
 */
using DG.Tweening;
using UnityEngine;

public class TownClapper : LockReleaseObject
{
	public Transform m_ClapperTop;

	public Ease m_EaseType = Ease.InOutExpo;

	public override void Activate()
	{
		base.Activate();
		m_ClapperTop.DOKill();
		// The target is the current height plus 7, so from y = 2 the top swings between 2 and 9
		// every 0.3 s; a loop count of -1 repeats forever.
		m_ClapperTop.DOMoveY(m_ClapperTop.transform.position.y + 7f, 0.3f).SetEase(m_EaseType).SetLoops(-1, LoopType.Yoyo);
	}

	public override void Release()
	{
		m_ClapperTop.DOKill();
		// Measured from wherever the yoyo left the top, so the final height depends on when
		// release happens.
		m_ClapperTop.DOMoveY(m_ClapperTop.transform.position.y + 4f, 0.3f).SetEase(Ease.InExpo);
		base.Release();
	}

	public override void OnDestroy()
	{
		m_ClapperTop.DOKill();
	}

	public override void Deactivate()
	{
		m_ClapperTop.DOKill();
		base.Deactivate();
	}

	public override void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Auto"))
		{
			// The ID card is looked up on this object first and then on its parents, so the damage
			// is credited to an object ID found on either.
			ObjectIDCard objectIDCard = GetComponent<ObjectIDCard>();
			if (objectIDCard == null)
			{
				objectIDCard = GetComponentInParent<ObjectIDCard>();
			}
			Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, objectIDCard.m_ObjectID);
		}
	}
}
