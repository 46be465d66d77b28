// Stand-in for the Unity UI input module: the host's presses on UI objects, sent to their pointer handlers as the event system does.
using System;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	public static class PointerInput
	{
		static GameObject s_Pressed;

		// A press and release on go (a Button runs its onClick, a Toggle flips). Whether any handler received it.
		public static bool Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			Vector2 at = go.transform.position;
			bool down = Down(go, at);
			return Up(go, at) | down;
		}

		// A press on go (null: on no UI object, which clears the selection).
		public static bool Down(GameObject go, Vector2 screenPos)
		{
			if (go != null && !go.activeInHierarchy) go = null;
			EventSystem es = EventSystem.current;
			Selectable selectable = go == null ? null : go.GetComponentInParent<Selectable>();
			if (es != null && es.currentSelectedGameObject != (selectable == null ? null : selectable.gameObject)) es.SetSelectedGameObject(null);
			PointerEventData e = new PointerEventData(es) { position = screenPos };
			GameObject target = Handler<IPointerDownHandler>(go);
			Execute<IPointerDownHandler>(target, h => h.OnPointerDown(e));
			s_Pressed = target ?? Handler<IPointerClickHandler>(go);
			return s_Pressed != null;
		}

		// The release of the last press, over go; a click when go leads to the pressed object.
		public static bool Up(GameObject go, Vector2 screenPos)
		{
			GameObject pressed = s_Pressed;
			s_Pressed = null;
			if (pressed == null) return false;
			PointerEventData e = new PointerEventData(EventSystem.current) { position = screenPos };
			bool received = Execute<IPointerUpHandler>(pressed, h => h.OnPointerUp(e));
			if (go != null && go.activeInHierarchy && Handler<IPointerClickHandler>(go) == pressed)
				received |= Execute<IPointerClickHandler>(pressed, h => h.OnPointerClick(e));
			return received;
		}

		static bool Receives(Component c) { return !(c is Behaviour b) || b.isActiveAndEnabled; }

		static GameObject Handler<T>(GameObject go)
		{
			for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
				foreach (T h in t.gameObject.GetComponents<T>())
					if (Receives((Component)(object)h)) return t.gameObject;
			return null;
		}

		static bool Execute<T>(GameObject target, Action<T> send)
		{
			if (target == null) return false;
			bool received = false;
			foreach (T h in target.GetComponents<T>())
			{
				if (!Receives((Component)(object)h)) continue;
				received = true;
				try { send(h); }
				catch (Exception ex) { Debug.LogException(ex); }
			}
			return received;
		}
	}
}
