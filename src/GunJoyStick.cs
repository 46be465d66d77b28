/*
 * Turns vertical drags on this object's collider into a gun angle and fires while the player
 * touches it. OnMouseDown stores the press point, and each drag turns the vertical distance from
 * it into a target angle, eases the current angle toward that target and clamps it to a per-level
 * range. FixedUpdate reads the m_Down flag shared with the mouse handlers. While released it shows
 * the swipe hints and lets the angle decay toward zero, and while held it hides them.
 */
using UnityEngine;

public class GunJoyStick : MonoBehaviour
{
    private float m_CurrentAngle;
    private float m_TargetAngle;
    public float m_AngleMultiplier = 2f;

    private Vector2 m_MouseDownPosition = Vector2.zero;

    public float m_RotationSpeed = 2f;
    public float m_RestingDamping = 0.98f;
    public float m_MaxAngle = 45f;

    private bool m_Down = false;

    private GunConnector m_GunConnector;

    private float m_Timer = 1f;

    public float m_MinAngle = 0;

    public float m_Sensitivity = 0.09f;

    public Camera m_GUICamera;
    public ColorBlender m_ColorBlender;

    public GameObject m_UpArrow;
    public GameObject m_DownArrow;

    public ColorBlender m_SwipeText;
    public ColorBlender m_UpDownText;

    private void Awake()
    {
        m_GunConnector = FindObjectOfType<GunConnector>();
    }

    // Use this for initialization
    void Start ()
    {
        // Ocean and sky levels allow aiming well below horizontal, down to -60, while other levels
        // only go down to -10.
        if (Game.Instance.m_Level == LevelSelect.eLevels.LEVEL_OCEAN
            || Game.Instance.m_Level == LevelSelect.eLevels.LEVEL_SKY)
        {
            m_MinAngle = -60;
            m_MaxAngle = 70;
        }
        else
        {
            m_MinAngle = -10;
            m_MaxAngle = 70;
        }

        // Scaling by screen density makes a given finger distance give a similar angle on
        // different screens. At 260 dpi this is 0.05 per pixel, so a 200 pixel swipe up gives 10,
        // which the multiplier doubles to a target of 20. An unknown density (0) counts as 260.
        m_Sensitivity = 0.05f * ((Screen.dpi > 0f ? Screen.dpi : 260f) / 260f);
    }

    float GetAngle(Vector2 position)
    {
        Vector2 v2Direction = position - m_MouseDownPosition;

        return v2Direction.y * m_Sensitivity;
    }

    void Rotategun(float angle)
    {
        m_TargetAngle = angle * m_AngleMultiplier;

        m_CurrentAngle = Mathf.Lerp(m_CurrentAngle, m_TargetAngle, m_RotationSpeed * Time.deltaTime);

        m_CurrentAngle = Mathf.Clamp(m_CurrentAngle, m_MinAngle, m_MaxAngle);

        if(m_GunConnector != null)
        {
            m_GunConnector.Fire();
        }
    }

    void Rest()
    {
        // Shrinks the angle geometrically. At the default 50 fixed steps a second, an angle of 60
        // falls to about 22 after one second.
        m_CurrentAngle *= m_RestingDamping;
        m_TargetAngle = m_CurrentAngle;
    }

    void OnMouseDrag()
    {
        Vector3 mouse = Input.mousePosition;

        m_Down = true;
        Rotategun(GetAngle(mouse));
    }
    private void OnMouseDown()
    {
        m_MouseDownPosition = Input.mousePosition;
        m_Down = true;

        m_ColorBlender.ColorBlend(0.0f, 0.5f);

        Rotategun(GetAngle(m_MouseDownPosition));
    }

    private void OnMouseUp()
    {
        m_Down = false;

        m_ColorBlender.ColorBlend(1.0f, 0.5f);
    }

    private void OnMouseUpAsButton()
    {
        m_Down = false;

        m_ColorBlender.ColorBlend(1.0f, 0.5f);
    }

    private void FixedUpdate()
    {
        if(!m_Down)
        {
            m_SwipeText.gameObject.SetActive(true);
            m_UpDownText.gameObject.SetActive(true);

            m_DownArrow.SetActive(true);
            m_UpArrow.SetActive(true);

            m_Timer += 4 * Time.fixedDeltaTime;

            Rest();
        }
        else
        {
            m_SwipeText.gameObject.SetActive(false);
            m_UpDownText.gameObject.SetActive(false);

            m_DownArrow.SetActive(false);
            m_UpArrow.SetActive(false);

            m_Timer -= 4 * Time.fixedDeltaTime;
        }

        m_Timer = Mathf.Clamp01(m_Timer);
    }
}
