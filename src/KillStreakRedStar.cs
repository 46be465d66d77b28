/*
 * Animates a star in and out. StartMoving records the start x, the duration and the exit easing,
 * pulses the scale endlessly, and moves and fades the star in after moveInDelay. MoveOut moves it
 * to the mirrored x, fades it out and destroys it when it arrives. StartMoving must run first,
 * because MoveOut uses what it saved.
 */
using UnityEngine;

public class KillStreakRedStar : MonoBehaviour {

    float m_StartX;

    public SpriteRenderer m_Image;

	void Start () {
	}

    public void StartMoving(float targetX, float time, iTween.EaseType moveInEaseType, iTween.EaseType moveOutEaseType, 
        float moveInDelay, float moveOutDelay,float blinkTime)
    {
        m_StartX = transform.localPosition.x;
        m_MoveOutEaseType = moveOutEaseType;
        m_Time = time;

        Color col = m_Image.color;
        // A copy of the current colour with zero alpha serves as the fade-in start.
        col.a = 0.0f;
        
        // Pingpong looping grows the star to 1.3 times its size over blinkTime and back again,
        // indefinitely.
        iTween.ScaleBy(this.gameObject, iTween.Hash("x", 1.3f, "y", 1.3f, "time", blinkTime, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutSine));
        iTween.MoveTo(this.gameObject, iTween.Hash("x", targetX, "time", time, "easetype", moveInEaseType, "islocal", true, "delay", moveInDelay));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", col, "to", Color.white, "time", time, "easetype", moveInEaseType, "onupdate", "ColorChange", "delay", moveInDelay));
    }

    iTween.EaseType m_MoveOutEaseType;
    float m_Time;

    public void MoveOut()
    {
        // Targets the negated start x, so a star that started at -8 leaves toward 8; the "Destroy"
        // completion callback calls the private method below.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -m_StartX, "time", m_Time, "easetype", m_MoveOutEaseType, "islocal", true, "oncomplete","Destroy"));

        Color col = m_Image.color;
        col.a = 0.0f;
        iTween.ValueTo(this.gameObject, iTween.Hash("from", m_Image.color, "to", col, "time", m_Time, "easetype", m_MoveOutEaseType, "onupdate", "ColorChange"));
    }

    public void ColorChange(Color color)
    {
        m_Image.color = color;
    }

    void Destroy()
    {
        Destroy(this.gameObject);
    }
}
