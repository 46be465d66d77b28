/*
 * A clickable world sprite that swaps between its pressed and normal sprites on mouse events. It
 * fires an action by sending a method name to a target component. m_Down chooses whether the
 * action fires on press or on release over the button. DoAction sends the message and then plays
 * an optional click clip. Unity's OnMouse events need a collider on this object.
 */
using UnityEngine;
using UnityEngine.UI;


public class SpriteButton : MonoBehaviour
{
	public Sprite m_DownSprite;
	public Sprite m_NormalSprite;
	public AudioSource m_AudioSource;
	public AudioClip m_AudioClip;
	public bool m_Down;

	protected SpriteRenderer m_Image;

	public MonoBehaviour m_TargetObject;
	/// <summary>
	/// An empty name turns the action off.
	/// </summary>
	public string m_TargetFunctionName = string.Empty;

	// Use this for initialization
	public virtual void Start()
	{
		m_Image = GetComponent<SpriteRenderer>();
	}

	public virtual void SetColor(Color color) 
	{
		m_Image.color = color;
	}

    public virtual void OnMouseDown()
    {
        if (m_DownSprite != null)
        {
            m_Image.sprite = m_DownSprite;
        }

        if (m_Down)
        {
            DoAction();
        }
    }



    public virtual void OnMouseUp()
    {
        if (m_NormalSprite != null)
        {
            m_Image.sprite = m_NormalSprite;
        }
    }

    /// <summary>
    /// Unity calls this only when the release happens over the collider that was pressed, so
    /// dragging off cancels the action.
    /// </summary>
    public virtual void OnMouseUpAsButton()
    {
        if (m_NormalSprite != null)
        {
            m_Image.sprite = m_NormalSprite;
        }

        if (!m_Down)
        {
            DoAction();
        }
    }

    public void DoAction()
    {
        // The click clip plays only when a message is actually sent.
        if (m_TargetFunctionName.Length > 0 && m_TargetObject != null)
        {
            m_TargetObject.SendMessage(m_TargetFunctionName);
            if (m_AudioSource != null && m_AudioClip != null)
            {
                m_AudioSource.clip = m_AudioClip;
                m_AudioSource.Play();
            }
        }
    }


	// Update is called once per frame
	void Update()
	{

	}
}
