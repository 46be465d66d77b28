/*
 * Bullet that moves itself 30 units left over 0.6 s with iTween and ignores the fire direction.
 * The empty Update override keeps the base per-frame code from running.
 */
using UnityEngine;
using DG.Tweening;

public class CityCreatureCabinBullet : EnemyBullet
{
	public override void Respawn()
	{
		iTween.Stop(gameObject);
		base.Respawn();
	}

	public override void Fire(Vector3 dir)
	{
		iTween.Stop(gameObject);
		iTween.MoveBy(gameObject, iTween.Hash("x", -30f, "time", 0.6f, "easetype", iTween.EaseType.easeInCirc));
	}

	public override void Update()
	{
	}

}
