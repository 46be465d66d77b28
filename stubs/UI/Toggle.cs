// Stand-in for UnityEngine.UI.Toggle (Unity UI): isOn flips on a click and each change raises onValueChanged.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Toggle : Selectable, IPointerClickHandler
	{
		bool m_IsOn = true;

		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				onValueChanged.Invoke(value);
			}
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (Usable) isOn = !isOn;
		}
	}
}
