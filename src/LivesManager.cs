/*
 * Keeps the life count in PlayerPrefs under "LIVES" through static methods and raises OnLivesAdded
 * whenever the count may have changed.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class LivesManager : MonoBehaviour {
	public delegate void LivesAdded();

	public static event LivesAdded OnLivesAdded;
	// Use this for initialization
	void Awake () {

	}

	public static int GetLives()
	{
		return PlayerPrefs.GetInt("LIVES", 0);

	}

	public static void ResetLives()
	{
		int startLives = Config.Instance.GetIntValue("start_lives", "lives");
		PlayerPrefs.SetInt("LIVES", startLives);
		PlayerPrefs.Save();		
	}

	public static bool isChargeUnlimited()
	{
		bool isUnlimited = PlayerPrefs.GetInt("CHARGE_UNLIMITED", 0) == 1;		

		return isUnlimited;
	}

	public static int TakeOneLife()
	{
		bool isUnlimited = isChargeUnlimited();
		// When charge is unlimited or lives are already 0, nothing is subtracted, but listeners
		// are still notified. For example, 0 lives returns 0.
		if (!isUnlimited && GetLives() > 0) {
			AddLives (-1);
		}
		if (OnLivesAdded != null) {
			OnLivesAdded ();
		}
		return GetLives();
	}

	public static void AddLives(int newLives)
	{
		print ("Adding " + newLives + " lives");
		// Negative values subtract. For example, 3 lives plus -1 stores 2.
		int lives = GetLives();
		lives += newLives;
		if (OnLivesAdded != null)
		{
			OnLivesAdded();
		}
		print ("New Lives " + lives);
		PlayerPrefs.SetInt("LIVES", lives);
		PlayerPrefs.Save();
	}
}
