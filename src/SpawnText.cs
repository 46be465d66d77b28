/*
 * Shows a number that floats upward while its colour changes from black to a light red. SetText
 * starts two DOTween moves and an iTween colour tween that calls FadeText on each update.
 */
using UnityEngine;
using DG.Tweening;

public class SpawnText : MonoBehaviour
{
	public TextMesh m_TextMesh = null;

    public void SetText(int count)
    {
        m_TextMesh.text = string.Empty + count;

		Vector3 move = Vector3.zero;
		move.y = 1.3f;
		// Blendable moves add to other running moves instead of replacing them: the object rises
		// 1.3 units and the text another 0.1.
		transform.DOBlendableMoveBy(move, 0.8f).SetEase(Ease.OutExpo);

		move.y = 0.1f;
		m_TextMesh.transform.DOBlendableLocalMoveBy(move, 0.8f).SetEase(Ease.OutExpo);

		// Stops any earlier colour tween so that repeated calls do not fight over the colour.
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash("onupdate","FadeText","from", Color.black, "to", new Color(1, 0.5f, 0.5f, 1), "time", 1.5f, "easetype", iTween.EaseType.linear));
    }

    void FadeText(Color color)
    {
        m_TextMesh.color = color;
    }
}
