/*
 * Slides a kill-streak text label. StartMoving moves it to targetX and saves the start x, the
 * duration and the exit easing. MoveOut then slides it to the negated start x and destroys it on
 * arrival.
 */
using UnityEngine;

public class KillStreakText : MonoBehaviour {

    float m_StartX;

    TextMesh m_TextMesh;

    void Start()
    {
        m_TextMesh = GetComponent<TextMesh>();
    }

    public void SetText(string text)
    {
        // Fetches the TextMesh here as well, so SetText works even when it is called before Start.
        m_TextMesh = GetComponent<TextMesh>();
        m_TextMesh.text = text;
    }

    public void StartMoving(float targetX, float time, iTween.EaseType moveInEaseType, iTween.EaseType moveOutEaseType, float moveOutDelay)
    {
        m_StartX = transform.localPosition.x;
        m_MoveOutEaseType = moveOutEaseType;
        m_Time = time;
        iTween.MoveTo(this.gameObject, iTween.Hash("x", targetX, "time", time, "easetype", moveInEaseType, "islocal", true));
    }

    iTween.EaseType m_MoveOutEaseType;
    float m_Time;

    public void MoveOut()
    {
        // m_StartX and m_Time come from StartMoving; before that call both are 0.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -m_StartX, "time", m_Time, "easetype", m_MoveOutEaseType, "islocal", true, "oncomplete", "Destroy"));
    }

    void Destroy()
    {
        Destroy(this.gameObject);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
