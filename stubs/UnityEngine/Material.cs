// Stand-in for UnityEngine.Material (Unity engine): shader property values kept by name.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Property values kept by name with no shader behind them; a colour never set reads back as
	/// white.
	/// </summary>
	public class Material : Object
	{
		internal Renderer m_Owner;
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		Vector2 m_MainTextureScale = new Vector2(1f, 1f);

		internal Material() { }
		public Material(Material source)
		{
			name = source.name + " (Instance)";
			m_Colors = new Dictionary<string, Color>(source.m_Colors);
			m_Floats = new Dictionary<string, float>(source.m_Floats);
			m_MainTextureScale = source.m_MainTextureScale;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Vector2 mainTextureScale { get { return m_MainTextureScale; } set { m_MainTextureScale = value; } }

		public Color GetColor(string name) { Color c; return m_Colors.TryGetValue(name, out c) ? c : new Color(1f, 1f, 1f, 1f); }
		public void SetColor(string name, Color value) { m_Colors[name] = value; }
		public void SetFloat(string name, float value) { m_Floats[name] = value; }
	}
}
