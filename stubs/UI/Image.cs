// Stand-in for UnityEngine.UI.Image (Unity UI): a sprite shown on the UI, with its fill amount.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		Sprite m_Sprite;
		float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

		public void SetNativeSize()
		{
			if (m_Sprite != null) rectTransform.sizeDelta = new Vector2(m_Sprite.texture.width, m_Sprite.texture.height);
		}
	}
}
