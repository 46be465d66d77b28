/*
 * Fires the connected gun from joystick input. It subscribes to EasyJoystick's static events while
 * enabled. Touch start sets m_TouchStart and touch up clears it, and Update calls Fire every frame
 * while the flag is set. Each joystick move event also calls Fire, so a held, moving touch fires
 * from both paths.
 */
using UnityEngine;

public class JoystickController : MonoBehaviour
{

    public GunConnector m_GunConnector;

    public bool m_TouchStart = false;

    void OnEnable()
    {
        // Static events keep a reference to this component, so each handler added here is removed
        // in OnDisable.
        EasyJoystick.On_JoystickTouchUp += On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap += On_JoystickTap;
        EasyJoystick.On_JoystickTouchStart += On_JoystickTouchStart;
        EasyJoystick.On_JoystickMoveStart += On_JoystickMoveStart;
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
    }

    void OnDisable()
    {
        EasyJoystick.On_JoystickTouchUp -= On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap -= On_JoystickTap;
        EasyJoystick.On_JoystickTouchStart -= On_JoystickTouchStart;
        EasyJoystick.On_JoystickMoveStart -= On_JoystickMoveStart;
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    // Unsubscribe to events
    void OnDestroy()
    {
        // Removing a handler that is no longer attached does nothing, so repeating the removal
        // after OnDisable has no effect.
        EasyJoystick.On_JoystickTouchUp -= On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap -= On_JoystickTap;
        EasyJoystick.On_JoystickTouchStart -= On_JoystickTouchStart;
        EasyJoystick.On_JoystickMoveStart -= On_JoystickMoveStart;
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    /*
	 * Raised when touch is finished
	 */
    
    void On_JoystickTouchUp(MovingJoystick move)
    {
        m_TouchStart = false;
    }

	/*
	 * Called when joystick tap
	 */
	void On_JoystickTap (MovingJoystick move)
	{
	}

	/*
	 * Called when joystick move ends
	 */
	void On_JoystickMoveEnd (MovingJoystick move)
	{
    }

	/*
	 * Called when touch begins
	 */
	void On_JoystickTouchStart (MovingJoystick move)
	{
        m_TouchStart = true;
    }

	/*
	 * Called when move action detected
	 */
	void On_JoystickMove (MovingJoystick move)
	{
        MoveGunShoot(move);
	}
	
	void MoveGunShoot (MovingJoystick move)
	{
        // With no gun connected the move event is ignored.
        if(m_GunConnector != null)
		{
            m_GunConnector.Fire();
		}
	}
	
	/*
	 * Called when joystick move starts
	 */
	void On_JoystickMoveStart (MovingJoystick move) {
    }

    void Update()
    {
        if (m_TouchStart && m_GunConnector != null)
        {
            m_GunConnector.Fire();
        }
    }
}
