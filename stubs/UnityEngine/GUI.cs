// Stand-in for UnityEngine.GUI and GUIStyle (Unity engine): immediate-mode GUI that draws nothing.
namespace UnityEngine
{
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public class GUIStyle
	{
	}
}
