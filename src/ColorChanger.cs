/*
 * Drives the color of this object's SpriteRenderer from m_FromColor to m_ToColor with iTween,
 * optionally from Start. A negative time stops the tween and leaves the sprite transparent.
 */
using UnityEngine;
using DG.Tweening;

public class ColorChanger : MonoBehaviour {
    public Color m_FromColor;
    public Color m_ToColor;

    public Ease m_EaseType;

    public SpriteRenderer m_GlowSprite;

    public bool m_AutoStart;

    public LoopType m_LoopType = LoopType.Incremental;

    public float m_Time = 0.5f;

	// Use this for initialization
	void Start () {
        // Overwrites any inspector value with the sprite on this object, so StartGlow does nothing
        // if there is none.
        m_GlowSprite = GetComponent<SpriteRenderer>();
        if (m_AutoStart) {
            StartGlow(m_Time);
        }
	}
	
	public void StartGlow(float time) {
	    if (m_GlowSprite == null) {
            return;
        }

        if (time < 0) {
            iTween.Stop(this.gameObject);
            
            Color c = m_GlowSprite.color;
            c.a = 0;
         
            m_GlowSprite.color = c;
        } else {
            // "onupdate" names ColorChange, which iTween calls by message on each step, so that
            // method's name must stay in sync.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", m_FromColor, "to", m_ToColor, "time", time, "easetype", m_EaseType, "onupdate", "ColorChange", "looptype", m_LoopType));
        }
	}

    void ColorChange(Color color) {
        m_GlowSprite.color = color;
    }
}
