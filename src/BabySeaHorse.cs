/*
 * Sea horse boss projectile with two states. On Start it drifts by a random local offset over two
 * seconds with iTween, and when that tween completes, its PeeMovementDone callback switches it to
 * charging. Charging tweens it toward where the player vehicle was at that moment over four to six
 * seconds, while Update keeps turning its local left axis toward the player. Pause and Unpause
 * freeze and resume the iTween motion.
 */
using UnityEngine;

public class BabySeaHorse : EnemyBullet
{
    #region Enums
    public enum BABYSTATES
    {
        STATE_PEE_MOVEMENT,
        STATE_CHARGE,
    }

    #endregion Enums
    #region Fields

    public BABYSTATES m_CurrentBabyState = BABYSTATES.STATE_CHARGE;

	private bool m_Charging;

	#endregion Fields

	#region Methods

	private void Start()
    {
        m_Owner = DynamicLoader.eObjectName.O_BOSS_SEA_HORSE;

        ChangeState(BABYSTATES.STATE_PEE_MOVEMENT);
    }
	private bool RotatetoFacePlayer()
	{
		Vector3 objToplayer = (Game.Instance.m_PlayerVehicle.transform.position - transform.position).normalized;


		float angle = Vector2.Angle(-transform.right, objToplayer);
		float crossProduct = Vector3.Cross(-transform.right, objToplayer).z;


		transform.Rotate(0, 0, angle * Mathf.Sign(crossProduct) * 3 * Time.deltaTime);

		// Returns true once the remaining angle is under 0.05 degrees.
		angle = angle > 0 ? angle : -angle;

		if (angle < 0.05f)
		{
			return true;
		}

		return false;
	}

	private void PeeMovementDone()
	{
		ChangeState(BABYSTATES.STATE_CHARGE);
	}

    private void ChangeState(BABYSTATES newState)
    {
        m_CurrentBabyState = newState;

        switch (m_CurrentBabyState)
        {
            case BABYSTATES.STATE_PEE_MOVEMENT:
                // The oncomplete string must match PeeMovementDone, which iTween calls by name
                // when the two-second drift ends.
                iTween.MoveBy(gameObject,
                        iTween.Hash("x", Random.Range(-10f, 5f),
                                    "y", Random.Range(2f, -4f),
                                    "time", 2f,
                                    "easetype", iTween.EaseType.easeInOutQuad,
                                    "islocal", true,
                                    "oncomplete", "PeeMovementDone",
                                    "looptype", iTween.LoopType.none));
                break;
            case BABYSTATES.STATE_CHARGE:
                m_Charging = true;

				// The target is sampled once, so the charge heads for the player's position at the
				// moment of switching, not a moving target.
				iTween.MoveTo(gameObject,
						iTween.Hash("position", Game.Instance.m_PlayerVehicle.transform.position, 
										"time", Random.Range(4f, 6f), 
										"easetype", iTween.EaseType.easeInSine,
										"islocal", true));
				
                break;
        }
    }

    public void Pause()
    {
        iTween.Pause(gameObject);
    }

    public void Unpause()
    {
        iTween.Resume(gameObject);
    }

    public override void Update()
    {
        base.Update();

		if (m_Charging)
		{
			RotatetoFacePlayer();
		}
    }

    #endregion Methods

}
