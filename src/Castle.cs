/*
 * Moves the castle up by m_MoveAmount and back, looping forever, taking m_Time seconds each way
 * with sine easing.
 */
using UnityEngine;

public class Castle : MonoBehaviour {

    public float m_Time = 1f;
    public float m_MoveAmount = 1f;

    void Start () {
        iTween.MoveBy(gameObject, iTween.Hash("y", m_MoveAmount, "time", m_Time, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInSine));
    }

    void Update () {
	}
}
