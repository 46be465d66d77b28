/*
 * A player bullet that holds laser effects and ignores Zoom calls.
 */
using UnityEngine;

public class PlayerBullet : Bullet
{
	public LaserEffect[] m_LaserEffects;

	public override void Zoom(Vector3 dir)
	{
	}
}
