/*
 * An enemy that bobs 0.4 units up and down forever and, half a second after each respawn, turns
 * once toward the player and then fires a bullet every 0.6 s along its negative x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SkyAlienCabin : EnemyBullet
{
    private Vector3       m_LocalMoveBy = new Vector3(0f, 0.4f, 0f);
    public  MuzzleFire    m_MuzzleFire;
    public  Transform     m_GunFirePosition;
    public  EnemyBullet   m_GunFireBulletPrefab;
    public  SoundManager.eSounds m_FireSound;
    public override void Respawn()
    {
        base.Respawn();

        transform.DOKill(false);

        transform.DOBlendableLocalMoveBy(m_LocalMoveBy, 1f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo).SetDelay(0.6f);

        // Started by name so it can be stopped by name; the restart leaves one firing loop per
        // respawn.
        StopCoroutine("Fire");
        StartCoroutine("Fire");
    }

    private bool RotatetoFacePlayer()
    {
        Vector3 playerDir = (Game.Instance.m_PlayerVehicle.transform.position -
            transform.position).normalized;

        // The unsigned angle from the current facing is signed by the cross product's z and
        // written as the absolute rotation; from rotation 0 with the player straight below, angle
        // 90 and cross z +1 turn -right to point down.
        float angle = Vector2.Angle(-transform.right, playerDir);
        float crossProduct = Vector3.Cross(-transform.right, playerDir).z;
        transform.rotation = Quaternion.Euler(0f, 0f, angle * Mathf.Sign(crossProduct));
        return true;
    }

    private IEnumerator Fire()
    {
        yield return new WaitForSeconds(0.5f);
        RotatetoFacePlayer();
        while(true)
        {
            EnemyBullet bullet = Instantiate(m_GunFireBulletPrefab);
            Destroy(bullet.gameObject, 2f);
            bullet.transform.parent = m_GunFirePosition;
            bullet.transform.localPosition = Vector3.zero;
            float angle = transform.rotation.eulerAngles.z + 180f;
            bullet.transform.rotation = Quaternion.Euler(0f, 0f, angle); 
            bullet.transform.parent = null;
            bullet.Fire(-transform.right);
            m_MuzzleFire.Muzzle();

            yield return new WaitForSeconds(0.6f);
        }
    }
}
