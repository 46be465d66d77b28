/*
 * A SpriteButton that acts on press. It sends the message on mouse down when m_Down is false, and
 * the base sends it when m_Down is true. Release-as-button does nothing, and plain OnMouseUp still
 * restores the normal sprite.
 */
using UnityEngine;

public class SpriteButtonDown : SpriteButton
{

	public override void OnMouseDown()
	{
		base.OnMouseDown();

		if (!m_Down && m_TargetFunctionName.Length > 0 && m_TargetObject != null)
		{
			m_TargetObject.SendMessage(m_TargetFunctionName);
		}
		
	}

    public override void OnMouseUp()
    {
		base.OnMouseUp();
    }

	public override void OnMouseUpAsButton()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}
}
