// Stand-in for UnityEngine.Renderer (Unity engine): enabled flag and materials; draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material m_Material;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Material material
		{
			get
			{
				if (m_Material == null || m_Material.m_Owner != this)
				{
					m_Material = m_Material != null ? new Material(m_Material) : new Material();
					m_Material.m_Owner = this;
				}
				return m_Material;
			}
		}

		/// <summary>
		/// Always exactly one element, the instanced material, where Unity gives one instanced copy
		/// for each material slot of the renderer.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } }
	}
}
