/*
 * Tracks whether this bar is free or in use, starting free, and shows or hides its red object on
 * request.
 */
using UnityEngine;

public class HealthBarEnemy : MonoBehaviour
{
    public GameObject m_Red;
    public bool m_Free = true;

	void Start()
    {
        Free();
	}

    public void Free()
    {
        m_Free = true;
    }

    public void Use()
    {
        m_Free = false;
    }

    public void On()
    {
        m_Red.SetActive(true);
    }

    public void Off()
    {
        m_Red.SetActive(false);
    }

    void Update()
    {
    }
}
