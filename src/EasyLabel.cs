/*
 * Keeps a string and copies every assignment onto a sibling UI Text when there is one.
 */
using UnityEngine;
using UnityEngine.UI;

public class EasyLabel : MonoBehaviour
{
	private string m_Text = string.Empty;

	public string text
	{
		get { return m_Text; }
		set
		{
			m_Text = value;
			Text label = GetComponent<Text>();
			if (label != null)
			{
				label.text = value;
			}
		}
	}
}
