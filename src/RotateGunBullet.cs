/*
 * An enemy bullet moved only by iTween; its Update has an empty body.
 */
using UnityEngine;

public class RotateGunBullet : EnemyBullet
{
    public override void Respawn()
    {
        iTween.Stop(gameObject);
        base.Respawn();
    }

    public override void Fire(Vector3 dir)
    {
        // Detached so the 2 s ease-in move of 50 units along -up is not carried along by its
        // former parent.
        transform.parent = null;
        
        iTween.Stop(gameObject);

        iTween.MoveBy(gameObject, iTween.Hash(
            "amount", transform.up * -50f,
            "time", 2f,
            "easetype", iTween.EaseType.easeInQuart,
            "islocal", true));
    }
    public override void Update()
    {
    }
}
