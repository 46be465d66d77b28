/*
 * Fills one leaderboard row with its position, crown sprite, player name and score.
 */
using UnityEngine;

public class LeaderboardPanel : MonoBehaviour
{
	public TextMesh m_Position;
	public SpriteRenderer m_Crown;
	public SpriteRenderer m_ProfilePic;

	public TextMesh m_PlayerName;
	public TextMesh m_PlayerScore;

	public Sprite[] m_Crowns;

	
	// Use this for initialization
	void Start ()
	{
	
	}

	public void SetPanel(int position, string name, int score)
	{

		m_Position.text = position.ToString();

		// Positions 1-3 map to indices 0-2 and any higher position, e.g. 7, shares index 3, so
		// m_Crowns needs four sprites.
		int positionIndex = position > 3 ? 3 : position-1;

		m_Crown.sprite = m_Crowns[positionIndex];
		m_PlayerName.text = name;
		m_PlayerScore.text = score.ToString();


	}
}
