// Stand-in for UnityEngine.Camera (Unity engine): an orthographic view over the whole screen; converts between world and screen points.
namespace UnityEngine
{
	/// <summary>
	/// Always orthographic over the full screen, unlike Unity's camera with its projection modes
	/// and viewport rect; the screen size comes from Screen.
	/// </summary>
	public class Camera : Behaviour
	{
		float m_OrthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					foreach (Camera c in go.GetComponents<Camera>())
						if (c.enabled) return c;
				return null;
			}
		}

		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public float aspect { get { return (float)pixelWidth / pixelHeight; } }

		float PixelsPerUnit { get { return pixelHeight / (2f * m_OrthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 d = position - t.position;
			return new Vector3(pixelWidth * 0.5f + Vector3.Dot(d, t.right) * PixelsPerUnit,
				pixelHeight * 0.5f + Vector3.Dot(d, t.up) * PixelsPerUnit, Vector3.Dot(d, t.forward));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Transform t = transform;
			return t.position + t.right * ((position.x - pixelWidth * 0.5f) / PixelsPerUnit)
				+ t.up * ((position.y - pixelHeight * 0.5f) / PixelsPerUnit) + t.forward * position.z;
		}
	}
}
