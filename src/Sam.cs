/*
 * Drives a character rig with DOTween. SamStarterAnimate plays a timed starter pull, and the
 * Hand1/Hand2 callbacks swap which hand object is active mid-pull. SamDown starts a looping slump,
 * SamUp stops it, and SamAnimateLoop runs an idle bob. SetUpdate(true) on every tween makes them
 * ignore Time.timeScale.
 */
using UnityEngine;
using System;
using System.Collections;
using DG.Tweening;

public class Sam : MonoBehaviour
{
    public Vehicle m_Auto;
    public GameObject m_Head;
    public GameObject m_Body;
    public GameObject m_Hand1;
    public GameObject m_Hand2;
    public GameObject m_Starter;
    public GameObject m_Leg;

    Vector3 m_Hand2LocalRotate = new Vector3(0, 0, 60);

    public void SamStarterAnimate()
    {
        m_Auto.StopAnimate();

        // Rotations are reset to identity so the tweens start from a known pose, whatever ran
        // before.
        m_Hand2.transform.localRotation = Quaternion.identity;
        m_Hand1.transform.localRotation = Quaternion.identity;
        m_Head.transform.localRotation = Quaternion.identity;
        m_Body.transform.localRotation = Quaternion.identity;
        m_Leg.transform.localRotation = Quaternion.identity;

        float timeTaken = 0.2f;
        Ease ease = Ease.InBack;

        Vector3 newRotation = Vector3.zero;
        newRotation.z = -40;
        // Phase one runs from 0 to 0.2 s: the hand goes to -40, the head to -15, the body to y
        // 0.26 and the leg to -5. Vector3 is a value type, so reusing newRotation does not change
        // tweens already created.
        m_Hand1.transform.DOLocalRotate(newRotation, timeTaken).SetEase(ease).OnComplete(Hand1Complete).SetUpdate(true);

        newRotation.z = -15;
        m_Head.transform.DOLocalRotate(newRotation, timeTaken).SetEase(ease).SetUpdate(true);

        m_Body.transform.DOLocalMoveY(0.26f, timeTaken).SetEase(ease).SetUpdate(true);

        newRotation.z = -5;
        m_Leg.transform.DOLocalRotate(newRotation, timeTaken).SetEase(ease).SetUpdate(true);

        float timeTakenStarter = 0.2f;

        newRotation.z = 30;
        // Phase two starts at 0.4 s: the starter goes to 30, the head and leg return to 0, and the
        // body moves to y 0.34 over 0.2 s. The starter then returns to 0 between 0.6 s and 0.8 s.
        m_Starter.transform.DOLocalRotate(newRotation, timeTakenStarter).SetEase(ease).SetDelay(timeTaken + timeTaken).SetUpdate(true);

        newRotation.z = 0;
        m_Head.transform.DOLocalRotate(newRotation, timeTakenStarter).SetEase(ease).SetDelay(timeTaken + timeTaken).SetUpdate(true);
        m_Body.transform.DOLocalMoveY(0.34f, timeTakenStarter).SetEase(ease).SetDelay(timeTaken + timeTaken).SetUpdate(true);
        m_Leg.transform.DOLocalRotate(newRotation, timeTakenStarter).SetEase(ease).SetDelay(timeTaken + timeTaken).SetUpdate(true);
        m_Starter.transform.DOLocalRotate(newRotation, timeTakenStarter).SetEase(ease).SetDelay(timeTaken + timeTaken + timeTakenStarter).SetUpdate(true);
    }

    public void Hand1Complete()
    {
        m_Hand1.SetActive(false);
        m_Hand2.SetActive(true);
        m_Hand2.transform.localRotation = Quaternion.identity;
        // This starts after a 0.1 s delay and takes 0.2 s, so from the 0.2 s mark hand 2 is shown
        // until about 0.5 s, when Hand2Complete restores hand 1.
        m_Hand2.transform.DOLocalRotate(m_Hand2LocalRotate, 0.2f).SetEase(Ease.InQuad).SetDelay(0.1f).OnComplete(Hand2Complete).SetUpdate(true);
    }

    public void Hand2Complete()
    {
        m_Hand1.SetActive(true);
        m_Hand2.SetActive(false);
        m_Hand1.transform.localRotation = Quaternion.identity;
    }

    public void SamDown()
    {
        Vector3 newRotation = Vector3.zero;

        // DOKill(false) stops existing tweens without jumping them to their end values.
        m_Body.transform.DOKill(false);
        newRotation.z = -15;
        m_Body.transform.DOLocalRotate(newRotation, 0.3f).SetEase(Ease.OutElastic).SetUpdate(true);

        m_Hand1.transform.DOKill(false);
        m_Hand1.transform.localRotation = Quaternion.identity;
        newRotation.z = 40;
        // A loop count of -1 repeats forever, swinging back and forth between identity and 40.
        m_Hand1.transform.DOLocalRotate(newRotation, 0.3f).SetEase(Ease.InOutCubic).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);

        m_Head.transform.DOKill(false);
        m_Head.transform.localRotation = Quaternion.identity;
        newRotation.z = -20;
        m_Head.transform.DOLocalRotate(newRotation, 0.3f).SetEase(Ease.InOutCubic).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);

        // newRotation.z is still -20 here. The 0.3 s delay lets the elastic tilt to -15 finish
        // before the body starts its own endless yoyo.
        m_Body.transform.DOLocalRotate(newRotation, 0.3f).SetEase(Ease.InOutCubic).SetLoops(-1, LoopType.Yoyo).SetDelay(0.3f).SetUpdate(true);
    }

    public void SamUp()
    {
        // This kills the loops that SamDown started; the leg and hand 2 are left untouched.
        m_Body.transform.DOKill(false);
        m_Hand1.transform.DOKill(false);
        m_Head.transform.DOKill(false);

        m_Body.transform.localRotation = Quaternion.identity;
        m_Hand1.transform.localRotation = Quaternion.identity;
        m_Head.transform.localRotation = Quaternion.identity;
    }


    public void SamAnimateLoop(float timeScale = 1)
    {
        Vector3 angleInDegree = Vector3.zero;
        float time = 0.1f;
        Ease easeMethod = Ease.Linear;

        m_Head.transform.DOKill(false);
        angleInDegree.z = -5;
        // Each half-cycle takes 0.1 s times timeScale, so a timeScale of 2 gives 0.2 s each way.
        m_Head.transform.DOLocalRotate(angleInDegree, time * timeScale).SetEase(easeMethod).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);

        m_Body.transform.DOKill(false);
        m_Body.transform.DOLocalMoveY(0.31f, time * timeScale).SetEase(easeMethod).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);

        m_Leg.transform.DOKill(false);
        angleInDegree.z = -1;
        m_Leg.transform.DOLocalRotate(angleInDegree, time * timeScale).SetEase(easeMethod).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);

    }
}
