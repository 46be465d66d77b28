/*
 * Heals the player's vehicle by 10 every 0.2 seconds, about 50 per second, for as long as this
 * spell runs.
 */
using System.Collections;
using UnityEngine;

public class HealthMachine : Spells
{
    public override void Start()
    {
        base.Start();

        // Stopping by name first keeps a repeated Start from running two healing loops at once.
        StopCoroutine("HealthIncrease");

        StartCoroutine("HealthIncrease");
    }

    public override void PackUp()
    {
        base.PackUp();
    }

    IEnumerator HealthIncrease()
    {
        // If no Game exists when the coroutine starts, it ends at once and never heals. If the
        // vehicle is missing, it waits a frame at a time instead.
        if (Game.Instance != null)
        {
            while (true)
            {
                if (Game.Instance.m_PlayerVehicle != null)
                {
                    yield return new WaitForSeconds(0.2f);
                    Game.Instance.m_PlayerVehicle.AddHealth(10);
                }
                else
                {
                    yield return null;
                }
            }
        }
    }
}
