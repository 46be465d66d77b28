// Stand-in for UnityEngine.TextMesh (Unity engine): the text and colour it would draw.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		string m_Text = string.Empty;
		Color m_Color = new Color(1f, 1f, 1f, 1f);

		public string text { get { return m_Text; } set { m_Text = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}
}
