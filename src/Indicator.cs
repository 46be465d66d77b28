/*
 * Spawns a fading, shrinking marker. Start fades the sprite colour toward m_TargetColor over 8
 * seconds, moves the object to local x 12 over 6 seconds and scales it toward zero. Completing the
 * move destroys the object.
 */
using UnityEngine;

public class Indicator : MonoBehaviour {

    private SpriteRenderer m_Image;

    public Color m_TargetColor = new Color(1,1,1,0);

    public Vector3 m_StartPosition = Vector3.zero;

    public void SetColor(Color color)
    {
        m_Image = GetComponent<SpriteRenderer>();
        m_Image.color = color;
    }

    void Start()
    {
        m_Image = GetComponent<SpriteRenderer>();

        // iTween calls OnColorUpdated on each step with the interpolated colour, since ValueTo
        // does not apply the value itself.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", m_Image.color, "to", m_TargetColor,
            "time", 8f,
            "onupdate", "OnColorUpdated"));

        iTween.MoveTo(gameObject, iTween.Hash("x", 12.0f, "islocal", true, "time",6.0f, "easetype", iTween.EaseType.linear, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));

        iTween.ScaleTo(gameObject, iTween.Hash("x",0.0f,"y",0.0f, "speed", 0.05f, "easetype", iTween.EaseType.linear));

    }

    void OnColorUpdated(Color color)
    {
        m_Image.color = color;
    }

    void MoveComplete()
    {
		Destroy(gameObject);
    }
}
