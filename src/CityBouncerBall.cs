/*
 * Enemy bullet that ignores the fire direction and bobs 4 units down and back in a ping-pong
 * iTween loop. Respawn and Destroy stop that tween first.
 */
using UnityEngine;
using DG.Tweening;

public class CityBouncerBall : EnemyBullet
{
	public override void Respawn()
	{
		iTween.Stop(gameObject);
		base.Respawn();
	}

	public override void Destroy()
	{
		iTween.Stop(gameObject);
		base.Destroy();
	}
	
	public override void Fire(Vector3 dir)
	{
		iTween.Stop(gameObject);
		iTween.MoveBy(gameObject, iTween.Hash("y", -4f, "islocal", true, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "time", 0.5f));
	}
}
