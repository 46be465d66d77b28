// Stand-in for UnityEngine.LayerMask (Unity engine): a bit mask of layers; each layer name gets a stable index within a run.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static Dictionary<string, int> s_Layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
		static int s_Next = 8;

		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }

		/// <summary>
		/// An unknown name is given the next free index, unlike Unity, which returns -1 for an
		/// undefined layer.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			int layer;
			if (s_Layers.TryGetValue(layerName, out layer)) return layer;
			if (s_Next > 31) return -1;
			s_Layers[layerName] = s_Next;
			return s_Next++;
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
			{
				int layer = NameToLayer(name);
				if (layer >= 0) mask |= 1 << layer;
			}
			return mask;
		}
	}
}
