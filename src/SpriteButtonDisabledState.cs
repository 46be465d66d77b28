/*
 * A SpriteButton variant with a disabled state shown at 30% alpha. While disabled, presses and
 * releases only reapply that alpha and send nothing. When normal, it sends on release like the
 * base, but without playing the click clip and ignoring m_Down.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteButtonDisabledState : SpriteButton
{
	public enum eButtonState
	{
		STATE_DISABLED,
		STATE_NORMAL
	}

	public eButtonState m_ButtonState = eButtonState.STATE_NORMAL;


	public void SetState(eButtonState state)
	{
		m_ButtonState = state;
		if (state == eButtonState.STATE_DISABLED)
		{
			m_Image.color = new Color(1, 1, 1, 0.3f);
		}
		else
		{
			// Re-enabling restores the normal sprite and full alpha in case the button was left
			// pressed.
			m_Image.sprite = m_NormalSprite;
			m_Image.color = new Color(1, 1, 1, 1);
		}
	}

	public override void Start()
	{
		base.Start();
		if (m_ButtonState == eButtonState.STATE_DISABLED)
		{
			m_Image.color = new Color(1, 1, 1, 0.3f);
		}
	}

	public override void OnMouseDown()
	{
		if (m_ButtonState == eButtonState.STATE_NORMAL)
		{
			if (m_DownSprite != null)
			{
				m_Image.sprite = m_DownSprite;
			}
		}
		else
		{
			m_Image.color = new Color(1, 1, 1, 0.3f);
		}
	}

	public override void OnMouseUp()
	{
		base.OnMouseUp();
	}

	/// <summary>
	/// Fetching the renderer in Awake lets SetState work before Start runs.
	/// </summary>
	void Awake()
	{
		m_Image = GetComponent<SpriteRenderer>();
	}
	public override void OnMouseUpAsButton()
	{
		if (m_ButtonState == eButtonState.STATE_NORMAL)
		{
			if (m_NormalSprite != null)
			{
				m_Image.sprite = m_NormalSprite;
			}

			if (m_TargetFunctionName.Length > 0 && m_TargetObject != null)
			{
				m_TargetObject.SendMessage(m_TargetFunctionName);
			}
		}
		else
		{
			m_Image.color = new Color(1, 1, 1, 0.3f);
		}
	}


}
