/*
 * Draws a fading laser beam with a LineRenderer. Fire resets the width and tint alpha, sets the
 * end point, optionally scales the texture to the beam length, and then runs FadeUpdate every 0.05
 * seconds. Each FadeUpdate widens the beam by m_EnlargeSpeed per second and lowers the alpha
 * linearly from m_BeginTintAlpha. Update keeps the start point on this transform. Start must run
 * before Fire so that the starting width is saved.
 */
using UnityEngine;

public class LaserEffect : MonoBehaviour {
	
	public LineRenderer m_Laser;
	private float m_StartLaserSize;
	public float m_EnlargeSpeed;
	public float m_LaserSize = 0.1f;
	public float m_FadeSpeed = 1f;
	public float m_BeginTintAlpha = 0.5f;
	
	public Color m_MyColor;
	
	private float m_Time;
	private float m_Alpha;
	
	public bool normalizeUV;
	public float normalizeUvLength = 1f;
	
	public float maxRange = 300;
	private Vector3 lasBegin;
	private Vector3 lasEnd;
	
	private Vector2 m_MainTextureScale = new Vector2();

    void Start()
    {
        m_StartLaserSize = m_LaserSize;
    }

    public void SetEndPosition(Vector3 endPosition)
    {
        m_Laser.SetPosition(1, endPosition);
    }

	public void Fire(Vector3 endPoint)
	{
        // Cancelling first restarts the fade from zero time when Fire is called again.
        CancelInvoke("FadeUpdate");
        m_LaserSize = m_StartLaserSize;
        m_Laser.SetWidth(m_LaserSize, m_LaserSize);
        m_Laser.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(m_MyColor.r, m_MyColor.g, m_MyColor.b, 0.0f));
       
		m_Time = 0f;
        m_Laser.SetPosition(1, endPoint);

		lasBegin = transform.position;
		lasEnd = endPoint;

		if(normalizeUV)
		{
			float distance = Vector3.Distance(lasBegin, lasEnd);
			// A beam 6 units long with normalizeUvLength 1 repeats the texture 6 times along its
			// length; the y scale is kept.
			m_MainTextureScale.x = distance / normalizeUvLength;
            m_MainTextureScale.y = GetComponent<Renderer>().materials[0].mainTextureScale.y;
			GetComponent<Renderer>().materials[0].mainTextureScale = m_MainTextureScale;
		}

        InvokeRepeating("FadeUpdate", 0f, 0.05f);
	}

	void FadeUpdate()
	{
		m_Time += 0.05f;
		
		// With m_BeginTintAlpha 0.5 and m_FadeSpeed 1, alpha is 0.45 after the first tick and 0
		// after 0.5 seconds.
		m_Alpha = m_BeginTintAlpha - m_FadeSpeed * m_Time;

        // Each 0.05 second tick adds a twentieth of m_EnlargeSpeed, so the width grows by
        // m_EnlargeSpeed per second.
        m_LaserSize = m_EnlargeSpeed * 0.05f + m_LaserSize;
        m_Laser.SetWidth(m_LaserSize, m_LaserSize);

        m_Laser.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(m_MyColor.r, m_MyColor.g, m_MyColor.b, m_Alpha));
	}

	void Update()
	{
		m_Laser.SetPosition(0, transform.position);
	}


}
