/*
 * Turns touch and swipe input into aiming and firing for the player's gun. Unless a UI element is
 * selected, each EasyTouch event records whether a finger is down and calls AimAndShoot.
 * AimAndShoot clamps the screen point, stops the return tween, drags the control and hitter images
 * toward the point and fires the Gun. Each frame, Update tweens both images back to their start
 * height once no finger is down, and turns the gun toward the hitter image. Show, Hide and the
 * glow methods only fade the images, and a double tap sends a separate object up and back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Controller : MonoBehaviour {
    /// <summary>
    /// Set by the first Controller to wake and cleared in OnDestroy.
    /// </summary>
    public static Controller Instance = null;

    public Image m_ControlObject;

    public Image m_ControlGlow;

    public Image m_HitterObject;

    public Image m_HitterGlow;

    public Gun m_Gun;

    private Vector2 m_StartPosition;

    private Vector2 m_HitterStartPosition;

    private float m_MaxBoundsX;

    /// <summary>
    /// True while MoveBackToZero's tween runs, so Update does not restart it every frame.
    /// </summary>
    private bool m_MovingBackToZero = false;

    /// <summary>
    /// Set by touch down and swipes and cleared by touch up and swipe end. Update reads it to
    /// decide when to send the images back.
    /// </summary>
    private bool m_TouchDown;

    private RectTransform m_RectTransform;

    public bool m_InputEnabled = false;

    /// <summary>
    /// True only while the fade-in started by ControlGlowOn runs; ControlGlowComplete and
    /// ControlGlowOff clear it.
    /// </summary>
    public bool m_ControlGlowing = false;

    public DOTweenAnimation m_AutoFlyTween;
    /// <summary>
    /// Blocks a second double-tap hop until the first one's tween completes.
    /// </summary>
    public bool m_IsFlying = false;

    public void ControlGlowOn() {
        if (m_ControlGlowing) {
            return;
        }

        m_ControlGlowing = true;

        m_ControlGlow.DOKill();

        m_ControlGlow.DOFade(1f, 0.3f).SetEase(Ease.OutQuad).OnComplete(ControlGlowComplete);
    }

    public void ControlGlowOff() {
        m_ControlGlowing = false;

        m_ControlGlow.DOKill();

        m_ControlGlow.DOFade(0f, 0.5f);
    }

    public void ControlGlowComplete() {
        m_ControlGlowing = false;
    }

    public void EnableInput() {
        m_InputEnabled = true;
    }

    public void DisableInput() {
        m_InputEnabled = false;
    }

    private void EasyTouch_On_TouchDown(Gesture gesture) {
        // A selected UI element means the touch is going to that element, so the controller
        // ignores it.
        if (EventSystem.current.currentSelectedGameObject != null) {
            return;
        }

        m_TouchDown = true;

        AimAndShoot(gesture.position);

        ControlGlowOn();
    }

    private void EasyTouch_On_TouchUp(Gesture gesture) {
        if (EventSystem.current.currentSelectedGameObject != null) {
            return;
        }

        m_TouchDown = false;
        // The release point still moves the images and fires once more.
        AimAndShoot(gesture.position);

        ControlGlowOff();
    }

    void OnDestroy() {
        EasyTouch.On_SwipeStart -= EasyTouch_On_SwipeStart;
        EasyTouch.On_Swipe -= EasyTouch_On_Swipe;
        EasyTouch.On_SwipeEnd -= EasyTouch_On_SwipeEnd;
        EasyTouch.On_TouchDown -= EasyTouch_On_TouchDown;
        EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;
        EasyTouch.On_DoubleTap      -= EasyTouch_On_DoubleTap;

        Instance = null;
    }

    public void Off() {
        m_ControlObject.gameObject.SetActive(false);
        m_HitterObject.gameObject.SetActive(false);
    }

    public void On() {
        m_ControlObject.gameObject.SetActive(true);
        m_HitterObject.gameObject.SetActive(true);

        // The control object, its glow and the hitter take the control object's color with alpha
        // 0. The hitter glow keeps its own color with alpha 0. Show then fades all of them in from
        // nothing.
        Color c = m_ControlObject.color;
        c.a = 0;
        m_ControlObject.color = c;
        m_ControlGlow.color = c;
        m_HitterObject.color = c;

        c = m_HitterGlow.color;
        c.a = 0;
        m_HitterGlow.color = c;
    }

    public void Hide() {
        m_ControlGlowing = false;

        m_ControlObject.DOKill();
        m_ControlGlow.DOKill();
        m_HitterObject.DOKill();
        m_HitterGlow.DOKill();

        m_ControlObject.DOFade(0f, 0.3f);
        m_ControlGlow.DOFade(0f, 0.3f);
        m_HitterObject.DOFade(0f, 0.3f);
        m_HitterGlow.DOFade(0f, 0.3f);

        // Cancelling first leaves only the newest Off pending. Off deactivates the images when the
        // 0.3 s fades end.
        CancelInvoke("Off");
        Invoke("Off", 0.3f);
    }

    public void Show() {
        On();

        m_ControlGlowing = false;

        m_ControlObject.DOKill();
        m_ControlGlow.DOKill();
        m_HitterObject.DOKill();
        m_HitterGlow.DOKill();

        m_ControlObject.DOFade(1f, 0.3f);
        // The glows fade only partway in: 0.2 for the control glow and 0.4 for the hitter glow.
        m_ControlGlow.DOFade(0.2f, 0.3f);
        m_HitterObject.DOFade(1f, 0.3f);
        m_HitterGlow.DOFade(0.4f, 0.3f);
    }

    public void SetControlObject(Vector2 position) {
        if (!m_InputEnabled) {
            return;
        }

        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_RectTransform, position, Camera.main, out localPoint);

        Vector2 pos = m_ControlObject.rectTransform.anchoredPosition;
        // Moves 20% of the way per call, so repeated swipe events ease the image toward the
        // finger. For example, going from (-500, -130) toward (-300, -30), one call gives (-460,
        // -110).
        pos = Vector2.Lerp(pos, localPoint, 0.2f);

        m_ControlObject.rectTransform.anchoredPosition = pos;

        Vector2 hitPos = localPoint;
        // The hitter keeps its start x of 520 and follows only the finger's height.
        hitPos.x = m_HitterStartPosition.x;
        pos = m_HitterObject.rectTransform.anchoredPosition;
        pos = Vector2.Lerp(pos, hitPos, 0.2f);

        m_HitterObject.rectTransform.anchoredPosition = pos;
    }

    private void EasyTouch_On_SwipeEnd(Gesture gesture) {
        if (EventSystem.current.currentSelectedGameObject != null) {
            return;
        }

        m_TouchDown = false;
        AimAndShoot(gesture.position);
    }

    private void EasyTouch_On_Swipe(Gesture gesture) {
        if (EventSystem.current.currentSelectedGameObject != null) {
            return;
        }

        m_TouchDown = true;
        AimAndShoot(gesture.position);
    }

    private void EasyTouch_On_SwipeStart(Gesture gesture) {
        if (EventSystem.current.currentSelectedGameObject != null) {
            return;
        }

        m_TouchDown = true;
        AimAndShoot(gesture.position);
    }

    void AimAndShoot(Vector2 position) {
        if (!m_InputEnabled) {
            return;
        }

        // Only x is clamped, to 0..384 screen pixels; y passes through unchanged.
        position.x = Mathf.Clamp(position.x, 0, m_MaxBoundsX);

        // Kills any return tween so it does not fight the drag.
        StopMoveBackToZero();

        SetControlObject(position);

        Shoot();
    }

    void Awake() {
        if (Instance == null) {
            Instance = this;
        }

        EasyTouch.On_SwipeStart     += EasyTouch_On_SwipeStart;
        EasyTouch.On_Swipe          += EasyTouch_On_Swipe;
        EasyTouch.On_SwipeEnd       += EasyTouch_On_SwipeEnd;
        EasyTouch.On_TouchDown      += EasyTouch_On_TouchDown;
        EasyTouch.On_TouchUp        += EasyTouch_On_TouchUp;
        EasyTouch.On_DoubleTap      += EasyTouch_On_DoubleTap;

        m_Gun                       = FindObjectOfType<Gun>();
        m_RectTransform             = GetComponent<RectTransform>();
    }

    private void EasyTouch_On_DoubleTap(Gesture gesture)
    {
        // Unity's object-to-bool check makes this false when no tween object is assigned. Only
        // that object's transform is used, not the tween itself.
        if (m_AutoFlyTween && !m_IsFlying)
        {
            m_IsFlying = true;
            // Two yoyo loops move it to local y 4 over one second and back over another, then
            // clear the flag.
            m_AutoFlyTween.gameObject.transform.DOLocalMoveY(4, 1).SetEase(Ease.OutSine).SetLoops(2, LoopType.Yoyo).OnComplete(()=> { m_IsFlying = false; } );
        }
    }

    public void MoveBackToZero() {
        m_MovingBackToZero = true;

        m_ControlObject.rectTransform.DOKill();
        // Only y returns to the start height; x stays where the drag left it. On completion the
        // tween clears m_MovingBackToZero.
        m_ControlObject.rectTransform.DOLocalMoveY(m_StartPosition.y, 0.3f).OnComplete(BackToZeroMoveComplete);
        
        m_HitterObject.rectTransform.DOKill();
        m_HitterObject.rectTransform.DOLocalMoveY(m_HitterStartPosition.y, 0.3f);
    }

    public void StopMoveBackToZero() {
        m_MovingBackToZero = false;
        
        m_ControlObject.rectTransform.DOKill();

        m_HitterObject.rectTransform.DOKill();
    }

    void BackToZeroMoveComplete() {
        m_MovingBackToZero = false;
    }

    // Use this for initialization
    public void Start () {

        // Both images start at height -130, or at 0 on the ocean and sky levels.
        float y = -130;

        switch (Game.Instance.m_Level) {
            case LevelSelect.eLevels.LEVEL_OCEAN:
            case LevelSelect.eLevels.LEVEL_SKY:
                y = 0;
            break;
        }

        print(y);

        m_MaxBoundsX = 384;

        m_StartPosition = new Vector2(-500f, y);
        m_HitterStartPosition = new Vector2(520f, y);

        m_ControlObject.rectTransform.anchoredPosition = m_StartPosition;
        m_HitterObject.rectTransform.anchoredPosition = m_HitterStartPosition;
	}

    public void Shoot() {
        // No shot is fired while paused or after game over, though the images still move.
        if (Game.Instance.m_Paused) {
            return;
        }

        if (Game.Instance.m_GameOver) {
            return;
        }

        m_Gun.Fire();
    }

    void SetGunAngle() {
        Vector3 worldPos;

        // Maps the hitter's world position to screen space and back onto the controller's rect
        // plane, so the aim point and the gun are compared in world space.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(m_RectTransform, RectTransformUtility.WorldToScreenPoint(Camera.main, m_HitterObject.transform.position), Camera.main, out worldPos);

        // Vector2.Angle gives 0..180, and the sign of y extends that to -180..180. For example, a
        // direction of (0, -1) yields -90, which points the gun down.
        Vector2 direction = (worldPos - m_Gun.transform.position).normalized;
        // Find the angle between two verctors;
        float angle = Vector2.Angle(Vector2.right, direction) * Mathf.Sign(direction.y);

        m_Gun.transform.localRotation = Quaternion.Euler(0, 0, angle);
    }
	
	// Update is called once per frame
	void Update () {
        // Once no finger is down, the return tween starts one time. The flag keeps it from
        // restarting until it completes or a new touch stops it.
        if (!m_TouchDown && !m_MovingBackToZero) {
            MoveBackToZero();
        }

        // The gun follows the hitter image every frame, including during the return tween.
        SetGunAngle();
	}
}
