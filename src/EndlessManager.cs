/*
 * Schedules drops for endless mode. Update counts three timers down every frame; when one runs
 * out, it calls Drop and resets that timer: health boosts every 25 seconds, shields every 60 and
 * power recharges every 100. Drop_DropsAtScreenSpace spawns a drop prefab ahead of the player
 * under m_GamePlayObjects. Awake records the first instance as s_Instance and requires
 * m_GamePlayObjects to be set.
 */
using System;
using UnityEngine;

public class EndlessManager : MonoBehaviour
{
    #region Fields

    [HideInInspector] 
    public static EndlessManager s_Instance = null;
   
    public GameObject m_GamePlayObjects;

    public GameObject m_PowerRechargeGO;
    public GameObject m_ShieldGO;
    public GameObject m_HealthBoostGO;
    public Game m_GameGO;

    private float healthRegenTimer = 25f;
    private float shieldTimer = 60f;
    private float powerRechargeTimer = 100f;

    [HideInInspector]
    public bool m_IsEndless = true;

    #endregion
    #region Enums
    public enum GameDrops
	{
        PowerRecharge = 0,
        Shield = 1, 
        HealthBoost = 2,
        DropsCount = 3
    }


	#endregion Enums

	#region Methods

	private void Awake()
    {
        // Only the first instance is kept; later ones leave s_Instance unchanged.
        if (s_Instance == null) s_Instance = this;

        if (m_GamePlayObjects == null) throw new Exception("GamePlayObject reference is missing");
    }

    public void Drop(GameDrops drop)
    {
        switch (drop)
        {
            case GameDrops.HealthBoost:
                Debug.Log("Drop HealthBoost");
                Drop_DropsAtScreenSpace(m_HealthBoostGO);
                break;
            case GameDrops.PowerRecharge:
                Debug.Log("Drop PowerRechargeBox");
                break;
            case GameDrops.Shield:
                Debug.Log("Drop Shield");
                Drop_DropsAtScreenSpace(m_ShieldGO);
                break;
            default:
                break;
        }
    }

    public void Update()
    {
        healthRegenTimer -= Time.deltaTime;
        powerRechargeTimer -= Time.deltaTime;
        shieldTimer -= Time.deltaTime;

        if (healthRegenTimer <= 0)
        {
            Drop(GameDrops.HealthBoost);
            // Resetting to the full period discards any overshoot past zero, so each interval runs
            // slightly past 25 seconds.
            healthRegenTimer = 25f;
        }

        if (powerRechargeTimer <= 0)
        {
            Drop(GameDrops.PowerRecharge);
            powerRechargeTimer = 100f;            
        }

        if (shieldTimer <= 0)
        {
            Drop(GameDrops.Shield);
            shieldTimer = 60f;
        }
    }

    public void Drop_DropsAtScreenSpace(GameObject dropGO)
    {
        // The drop is placed 50 to 60 units to the right of the player, at a random height from
        // just above the player up to 4.15.
        float distance = UnityEngine.Random.Range(50f, 60f);

        GameObject drop = Instantiate(dropGO, m_GamePlayObjects.transform);
        // Kept inactive while it is moved, so it is enabled only once it is at its final position.
        drop.SetActive(false);
        Vector3 playerV3 = m_GameGO.m_PlayerVehicle.transform.position;
        float dropHeigth = UnityEngine.Random.Range(playerV3.y + 0.2f, 4.15f);
        playerV3.x += distance;
        playerV3.y = dropHeigth;
        drop.transform.position = playerV3;      
        drop.gameObject.SetActive(true);
    }

	#endregion Methods
}
