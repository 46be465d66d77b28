// Stand-in for UnityEngine.LineRenderer (Unity engine): the points and widths of the line it would draw.
namespace UnityEngine
{
	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[2];
		float m_StartWidth = 1f, m_EndWidth = 1f;

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= m_Positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
			m_Positions[index] = position;
		}
		public void SetWidth(float start, float end) { m_StartWidth = start; m_EndWidth = end; }
	}
}
