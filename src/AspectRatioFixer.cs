/*
 * Sets an orthographic camera's size from its aspect ratio on wake, then zooms it between a base
 * size and that base plus two while a game runs. After StartIntroMove finds a running game, a
 * check every 0.03 s starts a tween toward full size while the left mouse button is held and back
 * toward the base when it is released. Each tween drives ZoomUpdate. The two tweening flags keep
 * the same tween from restarting on every check, and Pause/Resume freeze both the check and this
 * object's tweens.
 */
using UnityEngine;

public class AspectRatioFixer : MonoBehaviour {
	private Camera m_Camera;
	private bool m_InGame = false;
	private bool m_Tweening = false;
	private bool m_TweeningOut = false;

	public bool m_Pause;

	public float m_MinSize = 9;
	public float m_MaxSize = 11;

	private float m_CameraOrthoSize = 13;
	private float m_StartOrthoSize = 13;
	private float m_ZoomRatio = 1;

	public float m_ZoomInSpeed = 10;
	public float m_ZoomOutSpeed = 10;
	public iTween.EaseType m_ZoomInEase = iTween.EaseType.easeInOutQuad;
	public iTween.EaseType m_ZoomOutEase = iTween.EaseType.easeOutBack;

	public static AspectRatioFixer Instance = null;

	public float GetStartOrthoSize(){
		return m_StartOrthoSize;
	}

	void OnDestroy()
	{
		Instance = null;
	}

	void Awake () {
		if (AspectRatioFixer.Instance == null)
			Instance = this;


		m_Camera 				= GetComponent<Camera>();
		// Maps aspect 1.3 to 0 and 1.8 to 1, then inverts it. For example, 16:9 (about 1.78) gives
		// about 0.96, inverted to 0.04, so the size is about 9.07 with the default 9 and 11;
		// Mathf.Lerp clamps, so other aspects stop at those limits.
		float l_InvAspect 		= ( m_Camera.aspect - 1.3f ) / 0.5f;

		l_InvAspect = 1-l_InvAspect;

		m_CameraOrthoSize 		= Mathf.Lerp(m_MinSize, m_MaxSize, l_InvAspect);
		m_Camera.orthographicSize = m_CameraOrthoSize;

		// ZoomUpdate lerps from this base to base plus two, so a ratio of 1 (the starting
		// m_ZoomRatio) gives back the size set above.
		m_StartOrthoSize = m_CameraOrthoSize-2;
	}

	// Use this for initialization
	void Start () {
	
	}

	public void StartIntroMove(){
		m_InGame = Game.Instance!=null;
		if(m_InGame){
			// Cancelling first stops a second call from stacking a second repeating check.
			CancelInvoke("CameraMatter");

			InvokeRepeating("CameraMatter", 0.03f, 0.03f);
		}
	}

	public void Pause(){
		m_Pause = true;
		iTween.Pause(gameObject);
	}

	public void Resume(){
		m_Pause = false;
		iTween.Resume(gameObject);
	}

	void ZoomUpdate(float zoomRatio){
		m_ZoomRatio = zoomRatio;

		m_CameraOrthoSize = Mathf.Lerp(m_StartOrthoSize, m_StartOrthoSize+2, m_ZoomRatio);
		m_Camera.orthographicSize = m_CameraOrthoSize;
	}

	public void Tween(){
		StopTween();
		// Starting from the current ratio lets a reversed zoom continue from where the interrupted
		// one stopped.
		iTween.ValueTo(gameObject, iTween.Hash("from", m_ZoomRatio, "to", 1.0f, "speed", m_ZoomOutSpeed, "easetype", m_ZoomOutEase, "onupdate", "ZoomUpdate", "onupdatetarget", gameObject, "name", "TweenIn" ));

		m_Tweening = true;
	}

	public void StopTween(){
		m_Tweening = false;
		m_TweeningOut = false;
		// Stopping all of this object's tweens ends the opposite zoom before a new one starts;
		// clearing both flags lets the next check start either direction.
		iTween.Stop(gameObject);
	}

	public void TweenOut() {
		StopTween();
		iTween.ValueTo(gameObject, iTween.Hash("from", m_ZoomRatio, "to", 0.0f, "speed", m_ZoomInSpeed, "easetype", m_ZoomInEase, "onupdate", "ZoomUpdate", "onupdatetarget", gameObject, "name", "TweenOut" ));

		m_TweeningOut = true;
	}

	void CameraMatter(){
		if(m_Pause)
			return;
		
		// The flags stay set after a tween finishes, so each press or release starts only one
		// tween.
		if(Input.GetKey(KeyCode.Mouse0)){
				if(!m_Tweening){
					Tween();
				}
		}else{
			if(!m_TweeningOut)
				TweenOut();
		}
	}
}
