/*
 * Caches this object's Text component at start.
 */
using UnityEngine;
using UnityEngine.UI;
public class TestTamil : MonoBehaviour {
	Text m_Text;
	// Use this for initialization
	void Start () {
		m_Text = GetComponent<Text>();
	}

}
