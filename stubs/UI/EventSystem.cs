// Stand-in for UnityEngine.EventSystems.EventSystem (Unity UI): the current event system and its selected object.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		static List<EventSystem> s_Enabled = new List<EventSystem>();
		GameObject m_CurrentSelected;

		public static EventSystem current { get { return s_Enabled.Count > 0 ? s_Enabled[0] : null; } }

		public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
		/// <summary>
		/// Unlike Unity, this sends no deselect or select events and only stores the object.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected) { m_CurrentSelected = selected; }

		void OnEnable() { s_Enabled.Remove(this); s_Enabled.Insert(0, this); }
		void OnDisable() { s_Enabled.Remove(this); }
	}
}
