/*
 * Sets up a floating TextMesh label, then lets iTween move it, fade it and destroy it when the
 * move ends. Each Set method writes the text and scales relative to the current x scale. SetText
 * and SetScore colour through ColorChange, which writes m_Text rather than the fetched component,
 * so that field must be assigned.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour
{
    public TextMesh m_Text;
    // Use this for initialization
    private void Start()
    {
    }

    public void SetMinusScore(int score, float median, float height)
    {
        TextMesh text = GetComponent<TextMesh>();
        StringBuilder sb = new StringBuilder();
        sb.Append("-");
        sb.Append(score);
        text.text = sb.ToString();
        // score/median is float division; e.g. score 50 and median 100 give 0.8 before multiplying
        // by the current x scale.
        float size = (score/median)+0.3f;
        size *= transform.localScale.x;
        transform.localScale = new Vector3(size, size, size);
        iTween.MoveBy(gameObject, iTween.Hash("y", 1f, "easetype", iTween.EaseType.easeOutSine, "time", 1.0f,
        "oncomplete", "SelfDestroy"));

        // The fade starts 0.2 s in and lasts 0.8 s, so it ends with the 1 s move that destroys the
        // object.
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 0.8f, "delay", 0.2f));
    }

    public void SetText(string text, float scale, Vector3 moveDir, float time, Color textColor)
    {
        TextMesh textMesh = GetComponent<TextMesh>();
        StringBuilder sb = new StringBuilder();
        sb.Append(text);
        textMesh.text = sb.ToString();
        transform.localScale = transform.localScale.x*new Vector3(scale, scale, scale);
        ColorChange(textColor);

        iTween.MoveBy(gameObject, iTween.Hash("amount", moveDir, "easetype", iTween.EaseType.easeOutSine, "time", time,
        "oncomplete", "SelfDestroy", "islocal", true));

        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", time, "delay", 0.2f));
    }

    public void SetScore(int score, int maxScore, float height, Transform parent = null)
    {
        TextMesh text = GetComponent<TextMesh>();
        StringBuilder sb = new StringBuilder();
        sb.Append("-");
        sb.Append(score);

        gameObject.transform.parent = parent;

        text.text = sb.ToString();
        // The cast avoids integer division; size runs from e^0 = 1 at score 0 to about 2.72 when
        // score equals maxScore, and maxScore must be non-zero for a finite size.
        float size = (float)score/maxScore;
        size = Mathf.Exp(size);
        // Runs after reparenting, so it shifts one unit along the label's own negative x.
        transform.Translate(-1f, 0f, 0f);

        transform.localScale = transform.localScale.x*new Vector3(size, size, size);
        iTween.MoveBy(gameObject, iTween.Hash("y", height, "easetype", iTween.EaseType.easeOutSine, "time", 1.0f,
        "oncomplete", "SelfDestroy", "islocal", true));

        Color newColor = m_Text.color;
        newColor.a = 0f;
        iTween.ValueTo(gameObject, iTween.Hash("from", m_Text.color, "to", newColor, "onupdate", "ColorChange", "time",
        1f));
    }

    private void ColorChange(Color color)
    {
        m_Text.color = color;
    }

    private void SelfDestroy()
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
