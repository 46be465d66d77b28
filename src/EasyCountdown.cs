/*
 * Shows a countdown on a sibling EasyLabel. Load starts the Loader coroutine unless one is already
 * running, and OnEnable resumes it because disabling the object stops its coroutines.
 */
using UnityEngine;
using System.Collections;

public class EasyCountdown : MonoBehaviour
{
	private EasyLabel m_EasyLabel;
	private float m_Time;
	private bool m_Running;
	public SpellButton m_SpellButton;

	// Use this for initialization
	private void Start()
	{
		m_EasyLabel = GetComponent<EasyLabel>();
		m_EasyLabel.text = string.Empty;
	}
	public void Load(float time)
	{
		if (m_Running)
		{
			return;
		}

		m_Running = true;
		m_Time = time;

		StartCoroutine("Loader");
	}

	public bool isRunning
	{
		get
		{
			return m_Running;
		}
	}
	
	public void OnEnable()
	{
		if (m_Running)
		{
			StartCoroutine("Loader");
		}
	}

	public void Reset()
	{
		StopCoroutine("Loader");
		m_EasyLabel = GetComponent<EasyLabel>();
		m_EasyLabel.text = string.Empty;
		m_Running = false;
	}

	IEnumerator Loader()
	{
		// Load(3) shows 3, 2 and 1 and then clears; a fractional start such as 2.5 shows 2.5, 1.5
		// and 0.5.
		while (m_Time > 0)
		{
			m_EasyLabel.text = m_Time.ToString();
			yield return new WaitForSeconds(1);
			m_Time--;
		}

		m_EasyLabel.text = string.Empty;
		m_Running = false;
	}

	// Update is called once per frame
	void Update()
	{

	}
}
