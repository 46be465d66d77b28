// Stand-in for MovingJoystick (EasyTouch asset's EasyJoystick): the joystick state an EasyJoystick event reports.
using UnityEngine;

public class MovingJoystick
{
	public Vector2 joystickAxis;

	// Angle of the axis from straight up, clockwise.
	public float Axis2Angle(bool inDegree)
	{
		float a = (float)System.Math.Atan2(joystickAxis.x, joystickAxis.y);
		return inDegree ? a * (float)(180.0 / System.Math.PI) : a;
	}
}
