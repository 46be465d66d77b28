// Stand-in for EasyJoystick (EasyTouch asset): a virtual joystick on a screen area, raising its static events from the stand-in Input.
using UnityEngine;

public static class EasyJoystick
{
	public delegate void JoystickHandler(MovingJoystick move);

	public static event JoystickHandler On_JoystickTouchStart;
	public static event JoystickHandler On_JoystickTouchUp;
	public static event JoystickHandler On_JoystickTap;
	public static event JoystickHandler On_JoystickMoveStart;
	public static event JoystickHandler On_JoystickMove;
	public static event JoystickHandler On_JoystickMoveEnd;

	// Host API: the joystick's screen rect in pixels; its centre is the rest position, half its smaller side a full tilt.
	// Width 0 means the lower-left quarter of the screen.
	public static Rect area;

	const float k_TapMaxTime = 0.5f;
	static bool s_Active, s_Moving, s_Moved;
	static float s_StartTime;

	static EasyJoystick() { Input.Updated += Frame; }

	static void Frame()
	{
		if (Input.touchCount == 0) return;
		Touch t = Input.GetTouch(0);
		Rect r = area.width > 0f ? area : new Rect(0f, 0f, Screen.width / 2f, Screen.height / 2f);
		if (t.phase == TouchPhase.Began)
		{
			s_Active = t.position.x >= r.x && t.position.x < r.x + r.width && t.position.y >= r.y && t.position.y < r.y + r.height;
			if (!s_Active) return;
			s_Moving = s_Moved = false;
			s_StartTime = Time.realtimeSinceStartup;
			On_JoystickTouchStart?.Invoke(new MovingJoystick());
		}
		if (!s_Active) return;
		MovingJoystick move = new MovingJoystick();
		if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
		{
			s_Active = false;
			if (s_Moving) On_JoystickMoveEnd?.Invoke(move);
			On_JoystickTouchUp?.Invoke(move);
			if (!s_Moved && Time.realtimeSinceStartup - s_StartTime <= k_TapMaxTime) On_JoystickTap?.Invoke(move);
			return;
		}
		Vector2 axis = (t.position - new Vector2(r.x + r.width / 2f, r.y + r.height / 2f)) * (2f / System.Math.Min(r.width, r.height));
		if (axis.magnitude > 1f) axis = axis * (1f / axis.magnitude);
		move.joystickAxis = axis;
		if (axis.sqrMagnitude > 0f)
		{
			if (!s_Moving) { s_Moving = s_Moved = true; On_JoystickMoveStart?.Invoke(move); }
			On_JoystickMove?.Invoke(move);
		}
		else if (s_Moving) { s_Moving = false; On_JoystickMoveEnd?.Invoke(move); }
	}
}
