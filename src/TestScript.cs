using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TestScript : MonoBehaviour {
  public Curves.eCurves m_CurrentCurve;
  Text text;

	// Use this for initialization
	void Start () {
    text = GetComponent<Text>();

	}
	
  void OnDestroy()
  {
    EasyTouch.On_DoubleTap -= EasyTouch_On_DoubleTap;
  }

  void Awake()
  {
    EasyTouch.On_DoubleTap += EasyTouch_On_DoubleTap;
  }
	
  void EasyTouch_On_DoubleTap (Gesture gesture)
  {
    if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
      return;
    DOTweenAnimation ac = GetComponent<DOTweenAnimation> ();
    ac.DOPlay ();
  }
}
