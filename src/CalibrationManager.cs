/*
 * Loads the stored median from PlayerPrefs on Start, defaulting to 0.675, and saves it back when
 * disabled or destroyed. The calibration, GUI and update hooks are empty.
 */
using UnityEngine;

public class CalibrationManager : MonoBehaviour
{
    private float m_CalibratedMedian = 0.675f;

	private void Start()
	{
		this.m_CalibratedMedian = PlayerPrefs.GetFloat("Median", 0.675f);
		this.Calibrate();
	}

	public void Calibrate()
	{
	}

	private void OnGUI()
	{
	}

	public void StopCalibration()
	{
	}

	public void SaveCalibration()
	{
		PlayerPrefs.SetFloat("Median", this.m_CalibratedMedian);
		PlayerPrefs.Save();
	}

	private void OnDestroy()
	{
		this.SaveCalibration();
	}

	private void OnDisable()
	{
		this.SaveCalibration();
	}

	private void Update()
	{
	}
}
