// Stand-in for EasyTouch (EasyTouch asset): raises its static touch, tap, double-tap and swipe events from the stand-in Input.
using UnityEngine;

public static class EasyTouch
{
	public delegate void TouchDownHandler(Gesture gesture);
	public delegate void TouchUpHandler(Gesture gesture);
	public delegate void SimpleTapHandler(Gesture gesture);
	public delegate void DoubleTapHandler(Gesture gesture);
	public delegate void SwipeStartHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);
	public delegate void SwipeEndHandler(Gesture gesture);

	// Raised every frame while the finger is down, as the real asset does.
	public static event TouchDownHandler On_TouchDown;
	public static event TouchUpHandler On_TouchUp;
	public static event SimpleTapHandler On_SimpleTap;
	public static event DoubleTapHandler On_DoubleTap;
	public static event SwipeStartHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeEndHandler On_SwipeEnd;

	const float k_SwipeThreshold = 5f, k_TapMaxTime = 0.5f, k_DoubleTapTime = 0.3f;
	static Vector2 s_Start;
	static float s_StartTime, s_LastTapTime = float.NegativeInfinity;
	static bool s_Swiping;

	static EasyTouch() { Input.Updated += Frame; }

	static void Frame()
	{
		if (Input.touchCount == 0) return;
		// Only the first touch is read and every gesture follows it, unlike the asset, which
		// tracks each finger on its own.
		Touch t = Input.GetTouch(0);
		float now = Time.realtimeSinceStartup;
		if (t.phase == TouchPhase.Began) { s_Start = t.position; s_StartTime = now; s_Swiping = false; }
		Gesture g = new Gesture { position = t.position, swipeVector = t.position - s_Start };
		if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
		{
			if (s_Swiping) On_SwipeEnd?.Invoke(g);
			On_TouchUp?.Invoke(g);
			if (!s_Swiping && now - s_StartTime <= k_TapMaxTime)
			{
				On_SimpleTap?.Invoke(g);
				float since = now - s_LastTapTime;
				s_LastTapTime = now;
				if (since >= 0f && since <= k_DoubleTapTime) { s_LastTapTime = float.NegativeInfinity; On_DoubleTap?.Invoke(g); }
			}
			s_Swiping = false;
			return;
		}
		On_TouchDown?.Invoke(g);
		if (!s_Swiping && g.swipeVector.magnitude > k_SwipeThreshold) { s_Swiping = true; On_SwipeStart?.Invoke(g); }
		if (s_Swiping && t.phase == TouchPhase.Moved) On_Swipe?.Invoke(g);
	}
}
