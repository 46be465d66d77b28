/*
 * Shows a score as a last digit in m_BlackText and five higher digits in m_WhiteText; CountDown
 * counts m_CurrentScore up to a target and then sets m_CountDownComplete.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Scoreboard : MonoBehaviour
{
    public TextMesh m_BlackText;
    public TextMesh m_WhiteText;
    private int     m_CurrentScore;


    public bool m_CountDown;
    public bool m_CountDownComplete;

    // Use this for initialization
    private void Start()
    {
    }

    private IEnumerator CountDown(int score)
    {
        // The step is 3 percent of the target plus one, so never zero; e.g. a target of 100 steps
        // by 4 and clamps to 100 once the count passes it.
        int increment = (int)(score * 0.03f);
        increment++;

        while (true)
        {
            m_CurrentScore += increment;
            if (m_CurrentScore > score)
            {
                m_CurrentScore = score;
                SetScore(score);
                break;
            }
            SetScore(m_CurrentScore);
            yield return new WaitForSeconds(0.001f);
        }
        m_CountDownComplete = true;
    }

    public void CountDownScore(int score)
    {
        m_CurrentScore = 0;
    }

    public void SetScore(int score)
    {
        int digit = score;
        m_BlackText.text = (digit % 10).ToString();
        digit            /= 10;
        string whiteText = string.Empty;
        for (int x = 0; x < 5; ++x)
        {
            // Builds right to left, zero padded; 1234 gives 0 0 1 2 3 here and 4 in black, and
            // digits above the sixth are dropped.
            whiteText =  (digit % 10)+"  " + whiteText;
            digit     /= 10;
        }
        m_WhiteText.text = whiteText;
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
