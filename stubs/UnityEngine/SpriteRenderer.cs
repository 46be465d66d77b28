// Stand-in for UnityEngine.SpriteRenderer (Unity engine): the sprite and tint it would draw.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		Sprite m_Sprite;
		Color m_Color = new Color(1f, 1f, 1f, 1f);

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}
}
