using UnityEngine;

public class SpriteCliper : MonoBehaviour 
{
	SpriteRenderer m_SpriteRenderer;
	public float m_Clip = 0.5f;


	void Awake()
	{
		m_SpriteRenderer = GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start () 
	{
		UpdateClip();
	}

	public void SetClip(float clip)
	{
		m_Clip = clip;
		UpdateClip();
	}

	public void UpdateClip()
	{
		m_SpriteRenderer.material.SetFloat("_Length",m_Clip);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
