// Stand-in for UnityEngine.UI.Selectable (Unity UI): interactable state, target image, selection on press.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour, IPointerDownHandler
	{
		bool m_Interactable = true;
		Graphic m_TargetGraphic;

		public bool interactable
		{
			get { return m_Interactable; }
			set
			{
				m_Interactable = value;
				EventSystem es = EventSystem.current;
				if (!value && es != null && es.currentSelectedGameObject == gameObject) es.SetSelectedGameObject(null);
			}
		}
		/// <summary>
		/// With no target graphic set, this falls back to the object's own Graphic, while Unity
		/// returns only the target graphic as an Image.
		/// </summary>
		public Image image { get { return (m_TargetGraphic != null ? m_TargetGraphic : GetComponent<Graphic>()) as Image; } set { m_TargetGraphic = value; } }

		protected bool Usable { get { return isActiveAndEnabled && m_Interactable; } }

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (Usable && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
		}
	}
}
