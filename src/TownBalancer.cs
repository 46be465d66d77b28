/*
 * Trap with two boxes that bob 0.5 units in opposite directions on a ping-pong loop, starting
 * after m_Delay. Release hides the strings, stops both loops and drops both boxes with a short
 * bounce to the same local height, m_RestMoveBy.
 */
using UnityEngine;

public class TownBalancer : LockReleaseObject
{
	public GameObject m_FirstBox;
	public GameObject m_SecondBox;
	public GameObject m_Strings;
	
	public float m_Delay;
	public float m_RestMoveBy= -0.84f;
	public float m_Time = 1f;
	// Use this for initialization
	void Start ()
	{
		iTween.MoveBy(m_FirstBox.gameObject, iTween.Hash("y",0.5f,
		                                                 "time", m_Time, 
		                                                 "easetype", iTween.EaseType.easeInOutExpo,
		                                                 "looptype",iTween.LoopType.pingPong,
		                                                 "islocal", true,
		                                                 "delay", m_Delay
		                                                 ));
		
		iTween.MoveBy(m_SecondBox.gameObject, iTween.Hash("y",-0.5f,
		                                                 "time", m_Time, 
		                                                 "easetype", iTween.EaseType.easeInOutExpo,
		                                                 "looptype",iTween.LoopType.pingPong,
		                                                 "islocal", true,
		                                                 "delay", m_Delay));
	}
	
	public override void Release ()
	{
		m_Strings.SetActive(false);
		iTween.Stop(m_FirstBox.gameObject);
		iTween.Stop(m_SecondBox.gameObject);
		// MoveTo with only y keeps each box's x. Both boxes land at the same height, -0.84 by
		// default, wherever the bob left them.
		iTween.MoveTo(m_FirstBox.gameObject, iTween.Hash("y", m_RestMoveBy, "time", 0.2f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
		iTween.MoveTo(m_SecondBox.gameObject, iTween.Hash("y", m_RestMoveBy, "time", 0.2f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
	}

}
