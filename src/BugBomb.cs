/*
 * Bomb bullet that grows in with an expo-eased scale tween when respawned. When fired, it falls
 * ten units over two seconds and shows its trail a tenth of a second later.
 */
using UnityEngine;
using DG.Tweening;

public class BugBomb : EnemyBullet
{
    public GameObject m_TrailEffect;

    private Vector3 m_SpawnScale = new Vector3(0.5f, 0.5f, 0.5f);
    private Vector3 m_TargetScale = new Vector3(2f, 2f, 2f);

    public override void Respawn()
    {
     base.Respawn();
     m_TrailEffect.gameObject.SetActive(false);
     // Kills leftover tweens before resetting the scale, so a previous fall or grow can't keep
     // moving the reused bomb.
     transform.DOKill();
     transform.localScale = m_SpawnScale;
     Spawn();
    }

    private void ActivateTrail()
    {
     m_TrailEffect.gameObject.SetActive(true);
    }

    public override void Fire(Vector3 dir)
    {
	    transform.DOKill();
     Invoke("ActivateTrail", 0.1f);
     transform.DOMoveY(transform.position.y - 10.0f, 2f).SetEase(Ease.InSine);
    }

    public override void Destroy()
    {
     CancelInvoke("ActivateTrail");
     iTween.Stop(this.gameObject);
     base.Destroy();

    }

    public void Spawn()
    {
	    transform.localScale = Vector3.zero;
	    transform.DOScale(m_TargetScale, 0.5f).SetEase(Ease.OutExpo);
    }
}
