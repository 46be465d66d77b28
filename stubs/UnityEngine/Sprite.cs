// Stand-in for UnityEngine.Sprite (Unity engine): placeholder art backed by a texture.
namespace UnityEngine
{
	public class Sprite : Object
	{
		Texture2D m_Texture;

		Sprite() { m_Texture = new Texture2D(); }

		public Texture2D texture { get { return m_Texture; } }
	}
}
