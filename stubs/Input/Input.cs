// Stand-in for UnityEngine.Input (Unity engine): keys, mouse button and one touch fed by the host, updated once a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
		static List<KeyCode> s_Pressed = new List<KeyCode>(), s_Releasing = new List<KeyCode>();
		static Queue<KeyValuePair<bool, Vector2>> s_TouchQueue = new Queue<KeyValuePair<bool, Vector2>>();
		static bool s_FingerDown;
		static int s_TouchCount;
		static Touch s_Touch;

		// Raised each frame after the bookkeeping, before any Update: EasyTouch and EasyJoystick read the touch here.
		internal static event Action Updated;

		static Input() { Engine.EarlyUpdate += Frame; }

		// Host API. One finger: down at screenPos (pixels, origin bottom-left), moved by calling again, lifted with down = false
		// (screenPos is then ignored). Each call is one frame's state, applied in order at the next frames.
		public static void SetTouch(bool down, Vector2 screenPos) { s_TouchQueue.Enqueue(new KeyValuePair<bool, Vector2>(down, screenPos)); }
		// Host API: the key is down from the next frame on, and up the frame after.
		public static void PressKey(KeyCode key) { s_Pressed.Add(key); }
		// Host API: forget all input state (between tests).
		public static void Reset()
		{
			s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Pressed.Clear(); s_Releasing.Clear(); s_TouchQueue.Clear();
			s_FingerDown = false; s_TouchCount = 0; s_Touch = new Touch();
		}

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
		public static Vector3 mousePosition { get { return s_Touch.position; } }
		public static int touchCount { get { return s_TouchCount; } }
		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= s_TouchCount) throw new ArgumentException("Index out of bounds.");
			return s_Touch;
		}

		static void Frame()
		{
			s_Down.Clear(); s_Up.Clear();
			foreach (KeyCode k in s_Releasing) { s_Held.Remove(k); s_Up.Add(k); }
			s_Releasing.Clear();
			foreach (KeyCode k in s_Pressed) { s_Held.Add(k); s_Down.Add(k); s_Releasing.Add(k); }
			s_Pressed.Clear();

			bool down = s_FingerDown;
			Vector2 pos = s_Touch.position;
			if (s_TouchQueue.Count > 0)
			{
				KeyValuePair<bool, Vector2> e = s_TouchQueue.Dequeue();
				down = e.Key;
				if (down) pos = e.Value;
			}
			Touch t = s_Touch;
			t.deltaPosition = Vector2.zero;
			if (down && !s_FingerDown) { t.phase = TouchPhase.Began; s_Held.Add(KeyCode.Mouse0); s_Down.Add(KeyCode.Mouse0); }
			else if (down) { t.deltaPosition = pos - t.position; t.phase = t.deltaPosition.sqrMagnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary; }
			else if (s_FingerDown) { t.phase = TouchPhase.Ended; s_Held.Remove(KeyCode.Mouse0); s_Up.Add(KeyCode.Mouse0); }
			t.position = pos;
			s_TouchCount = down || s_FingerDown ? 1 : 0;
			s_FingerDown = down;
			s_Touch = t;
			Updated?.Invoke();
		}
	}
}
