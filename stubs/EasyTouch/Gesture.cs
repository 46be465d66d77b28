// Stand-in for Gesture (EasyTouch asset): what an EasyTouch event reports about the finger.
using UnityEngine;

public class Gesture
{
	public Vector2 position;
	public Vector2 swipeVector;
}
