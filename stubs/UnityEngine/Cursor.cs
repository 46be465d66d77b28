// Stand-in for UnityEngine.Cursor (Unity engine): whether the mouse pointer would be shown.
namespace UnityEngine
{
	public static class Cursor
	{
		static bool s_Visible = true;

		public static bool visible { get { return s_Visible; } set { s_Visible = value; } }
	}
}
