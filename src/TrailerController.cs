/*
 * Holds Inspector-assigned references to many scene objects and hides the mouse cursor when it
 * starts.
 */
using UnityEngine;

public class TrailerController : MonoBehaviour
{
	public GameObject m_Path;

	public Pig m_Pig;

	public Chakra m_Chakra;

	public OceanArrowGlass m_ArrowGlass;

	public DiamondGun m_DiamondGun;

	public ChainGun m_ChainGun;

	public Companion m_Companion;

	public ForestGrassBall m_GrassBall;

	public Despicable m_Despicable;

	public Dragon m_DragonAnimation;

	public ParticleSystem m_DragonSmokeEffect;

	public GameObject m_BossOsa;

	public Drones m_Drones;

	public GameObject m_TinyMonkey;

	public CityBouncer m_Bouncer;

	public ParticleSystem m_DynamiteBlastEffect;

	public ExplosionEffect m_BloodSplashEffect;

	private void Start()
	{
		// Hidden from this object's first frame; nothing in this class shows it again.
		Cursor.visible = false;
	}

	/// <summary>
	/// Calls Resete on the target's Resetter component when it has one; objects without one are
	/// left unchanged.
	/// </summary>
	private void ResetObject(GameObject targetObject)
	{
		Resetter resetter = targetObject.GetComponent<Resetter>();
		if (resetter != null)
		{
			resetter.Resete();
		}
	}

	private void Update()
	{
	}
}
