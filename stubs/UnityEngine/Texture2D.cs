// Stand-in for UnityEngine.Texture2D (Unity engine): a pixel array read and written by coordinates (repeat wrap).
namespace UnityEngine
{
	public class Texture2D : Object
	{
		const int k_PlaceholderSize = 100;
		int m_Width, m_Height;
		Color[] m_Pixels;

		internal Texture2D() : this(k_PlaceholderSize, k_PlaceholderSize) { }
		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }

		int Index(int x, int y)
		{
			x %= m_Width; if (x < 0) x += m_Width;
			y %= m_Height; if (y < 0) y += m_Height;
			return y * m_Width + x;
		}

		public Color GetPixel(int x, int y) { return m_Pixels == null ? new Color(0f, 0f, 0f, 0f) : m_Pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color)
		{
			if (m_Pixels == null) m_Pixels = new Color[m_Width * m_Height];
			m_Pixels[Index(x, y)] = color;
		}
		/// <summary>
		/// Does nothing here, where Unity uploads the pixel changes to the GPU.
		/// </summary>
		public void Apply() { }
	}
}
