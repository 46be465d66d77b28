/*
 * Radar spell. Start shows an outgoing beam briefly through FireAnimation, then subscribes
 * NewObject to the static EnemyDetector.On_ObjectAddNew event and grows the detector. Each
 * reported object gets a short-lived incoming beam aimed at it and is either damaged or released.
 * PackUp removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Radar : Spells
{
    public GameObject m_OutGoingBeam;
    public F3DBeam m_IncomingBeamPrefab;
    public EnemyDetector m_EnemyDetector;

    private Vector3 m_NewBeamLocalPosition = new Vector3(10, 20, 0);

    public override void Start()
    {
        base.Start();
        m_OutGoingBeam.SetActive(false);
        StartCoroutine("FireAnimation");
    }

    public void NewObject(ObjectIDCard newObject)
    {
        F3DBeam newBeam = Instantiate(m_IncomingBeamPrefab);
        // The beam lives for 0.2 s. Its parent and offset are set before aiming, so the direction
        // below starts from its final world position.
        Destroy(newBeam.gameObject, 0.2f);
        newBeam.transform.parent = transform;
        newBeam.transform.localPosition = m_NewBeamLocalPosition;

        // Update rotation
        Vector3 normal = (newObject.transform.position - newBeam.transform.position).normalized;
        // Gives a signed angle from +x: Angle alone is 0–180, so the z sign of the cross product
        // flips it. A target straight above gives 90, cross z 1, so -90.
        float newBeamAngle = Vector3.Angle(Vector3.right, normal);
        newBeamAngle *= -Mathf.Sign(Vector3.Cross(Vector3.right, normal).z);
        newBeam.transform.rotation = Quaternion.Euler(newBeamAngle, 90, 0);

        // Update Beam Length
        float newBeamLength = Vector3.Distance(newBeam.transform.position, newObject.transform.position);
        newBeam.SetBeamLength(newBeamLength);
        newBeam.SetRayImpactPosition(newObject.transform.position);

        Enemy enemy = newObject.GetComponent<Enemy>();
        if (enemy != null)
        {
            enemy.RadarBeamHit();
            enemy.TakeDamage(500);
        }
        else
        {
            LockReleaseObject lockReleaseObject = newObject.GetComponent<LockReleaseObject>();
            if (lockReleaseObject != null)
            {
                lockReleaseObject.RadarBeamHit();
                lockReleaseObject.Release();
            }
        }
    }

    IEnumerator FireAnimation()
    {
        yield return new WaitForSeconds(0.6f);
        m_OutGoingBeam.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_OutGoingBeam.SetActive(false);

        // Subscribing only here means no object is handled during the first 1.1 s of waits.
        EnemyDetector.On_ObjectAddNew += new EnemyDetector.ObjectAddHandler(NewObject);
        m_EnemyDetector.ScaleUp();
    }


    public override void PackUp()
    {
        // A freshly built delegate still removes the earlier one, because delegates compare equal
        // by target and method; this drops the static event's reference to this radar.
        EnemyDetector.On_ObjectAddNew -= new EnemyDetector.ObjectAddHandler(NewObject);
        base.PackUp();
    }
}
