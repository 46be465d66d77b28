// Stand-in for UnityEngine.UI.Text (Unity UI): a UI label's string.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		string m_Text = string.Empty;

		public string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
	}
}
