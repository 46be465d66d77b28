/*
 * End-of-level panel moved in and out with iTween while its white background fades through
 * WhiteBGFade. SetLevelProgress shows a completion message for a negative value; otherwise it
 * animates a percentage and bar from zero up to the given progress, shifting the retry button to
 * match. MainMenu destroys the checkpoint manager and loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndScreen : MonoBehaviour
{
	public SpriteRenderer m_WhiteBackground;
	public TextMesh m_ProgressText;
	public GameObject m_RetryButton;
	public GameObject m_ProgressBar;

	private Vector3 m_ProgressBarLocalScale = new Vector3();

	public void BringIn(bool fail)
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", 3.0f, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeOutExpo));
		// onupdatetarget sends each tweened value to this object's WhiteBGFade, not to the
		// background object being tweened.
		iTween.ValueTo(m_WhiteBackground.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "onupdate", "WhiteBGFade", "onupdatetarget", gameObject, "time", 1, "delay", 0.3));
	}

	public void BringOut()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", 22.0f, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(m_WhiteBackground.gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "onupdate", "WhiteBGFade", "onupdatetarget", gameObject, "time", 1, "delay", 0.3));
	}

	public void ProgressTextValue(float percent)
	{
		m_ProgressText.text = (int)percent + "%";

		float scaleMax = 2.74f;

		// Maps 0 to 100 percent to a bar width of 0 to 2.74; for example, 50 gives 1.37.
		float scalenormal = percent * 0.01f;

		m_ProgressBarLocalScale.x = scaleMax * scalenormal;
		m_ProgressBarLocalScale.y = 0.35f;

		m_ProgressBar.transform.localScale = m_ProgressBarLocalScale;
	}

	public void SetLevelProgress(int progress)
	{
		Vector3 rbpos = m_RetryButton.transform.localPosition;

		if (progress < 0)
		{
			m_ProgressText.text = "Level Complete";
			rbpos.x = -1;
		}
		else
		{
			ProgressTextValue(0.0f);

			// Stops any running value tween first, so an earlier progress animation doesn't keep
			// calling ProgressTextValue.
			iTween.Stop(gameObject);
			iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", (float)progress, "easetype", iTween.EaseType.easeInExpo, "onupdate", "ProgressTextValue", "time", 1, "delay", 0.2));

			rbpos.x = 0;
		}

		m_RetryButton.transform.localPosition = rbpos;
	}

	private void WhiteBGFade(float alpha)
	{
		Color colorClear = Color.white;

		colorClear.a = alpha;

		m_WhiteBackground.color = colorClear;
	}

	public void MainMenu()
	{
		DestroyObject(CheckpointManager.Instance);

		SceneManager.LoadScene("Main Menu");
	}
}
