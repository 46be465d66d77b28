/*
 * Subscribes tap and touch-down handlers to EasyTouch while enabled and removes them on disable or
 * destroy. The handlers and Update are empty, so its effects are the m_Run flag set by Run and
 * Stop, and finding a GunConnector at Start.
 */
using UnityEngine;

public class AutoTouchArea : MonoBehaviour {
	public bool 			m_Run;
	public GunConnector		m_GunConnector;
	public Camera 			m_MainCamera;


	void OnEnable()
	{
		EasyTouch.On_SimpleTap += new EasyTouch.SimpleTapHandler(On_SimpleTap);
		EasyTouch.On_TouchDown += new EasyTouch.TouchDownHandler(On_TouchDown);

	}

	void OnDisable()
	{
		UnsubscribeEvent();
	}


	void OnDestroy()
	{
		UnsubscribeEvent();
	}

	void UnsubscribeEvent()
	{
		EasyTouch.On_SimpleTap -= new EasyTouch.SimpleTapHandler(On_SimpleTap);
		EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(On_TouchDown);
	}

	public void Run(){
		m_Run = true;
	}

	public void Stop(){
		m_Run = false;
	}
	
	void Update()
	{
	}

	void On_TouchDown(Gesture gesture)
	{
	}
	
	void On_SimpleTap (Gesture gesture)
	{
	}


	void Start () {
		m_GunConnector = FindObjectOfType<GunConnector>();
	}

}
