// Stand-in for UnityEngine.Gizmos (Unity engine): editor drawing; keeps the colour, draws nothing.
namespace UnityEngine
{
	public static class Gizmos
	{
		static Color s_Color = new Color(1f, 1f, 1f, 1f);

		public static Color color { get { return s_Color; } set { s_Color = value; } }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
