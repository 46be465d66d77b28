// Part of the Unity engine stand-in: the host's clicks on colliders, sending the OnMouse* messages as the engine does.
namespace UnityEngine
{
	public static class MouseInput
	{
		public static bool Click(GameObject go) { return Send(go, "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton"); }

		// Sends the messages in order to go's scripts when go is active, not on Ignore Raycast and has an enabled Collider2D.
		public static bool Send(GameObject go, params string[] messages)
		{
			if (go == null || !go.activeInHierarchy || go.layer == 2) return false;
			bool hasCollider = false;
			foreach (Collider2D c in go.GetComponents<Collider2D>()) hasCollider |= c.enabled;
			if (!hasCollider) return false;
			bool received = false;
			foreach (string message in messages) received |= Physics2D.SendTo(go, message, null);
			return received;
		}
	}
}
