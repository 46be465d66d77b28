/*
 * Shows a level's map flag in white when its level is unlocked and in grey when it is not, judged
 * once at Start. Entering any trigger also turns it white.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectFlag : MonoBehaviour
{

    public Image m_Flag;

    public LevelSelect.eLevels m_Level;
    public int m_LevelIndex;
    public bool isLevelUnlocked()
    {
        // Uses the same key format as LevelSelect, e.g. "LEVEL_TOWN_0_UNLOCKED".
        return (PlayerPrefs.GetInt(m_Level + "_" + m_LevelIndex + "_UNLOCKED", 0) == 1);
    }

    void OnTriggerEnter(Collider collider)
    {
        On();
    }

    public void On()
    {
        m_Flag.color = Color.white;
    }
    public void Off()
    {
        m_Flag.color = Color.gray;
    }

    void Start()
    {
        if (isLevelUnlocked())
        {
            On();
        }
        else
        {
            Off();
        }
    }
}
