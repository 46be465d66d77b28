/*
 * Destructible machine tied to a Rabbit. Each player-bullet trigger calls Hit, which removes 50
 * health and updates sprites and smoke through FixLooks. Dropping below zero deactivates it,
 * notifies the rabbit and plays a shell-break effect. Awake keeps the starting health so Reset can
 * restore it.
 */
using System;
using UnityEngine;

public class RabbitChargingMachine : HitBlastObject
{
    public bool m_Destroyed;
    public int m_Health = 500;
    public Rabbit m_Rabbit;

    public ParticleSystem m_DamageSmoke;
    public Sprite[] m_DamageSprites;

    int m_StartHealth;

    public override void Hit()
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.LEVEL_METAL_HIT);
        // The check is strictly below zero, so the default 500 survives ten hits at 0 and breaks
        // on the eleventh at -50.
        m_Health -= 50;
        if (m_Health < 0)
        {
            m_Destroyed = true;
            SoundManager.Instance.PlayClip(SoundManager.eSounds.LEVEL_SMALL_WOOD_BREAK);
            gameObject.SetActive(false);
            m_Rabbit.ChargingMachineDestroyed();
            ExplosionEffect emitter = BulletsCollector.Instance.GetExplosionEffect(ExplosionEffect.eExplosionEffect.EFFECT_EGG_SHELL_BREAK);
            if (emitter != null)
            {
                emitter.gameObject.SetActive(true);
                emitter.transform.position = transform.position;
                emitter.transform.rotation = Quaternion.identity;
                emitter.Emit(1);
            }
        }
        FixLooks();

    }

    void FixLooks()
    {
        // The health fraction picks the sprite: 300 of 500 gives 0.6 and sprite 2. Smoke is
        // switched on only between 0.7 and 0.8 and off at 0.8 or more; the lower branches leave it
        // as it was.
        float percentage = GetHealthPercentage();
        if (percentage < 0.2f)
        {
            m_SpriteRenderer.sprite = m_DamageSprites[5];
        }
        else if (percentage < 0.3f)
        {
            m_SpriteRenderer.sprite = m_DamageSprites[4];
        }
        else if (percentage < 0.5f)
        {
            m_SpriteRenderer.sprite = m_DamageSprites[3];
        }
        else if (percentage < 0.7f)
        {
            m_SpriteRenderer.sprite = m_DamageSprites[2];
        }
        else if (percentage < 0.8f)
        {
            m_DamageSmoke.gameObject.SetActive(true);
            m_SpriteRenderer.sprite = m_DamageSprites[1];
        }
        else
        {
            m_DamageSmoke.gameObject.SetActive(false);
            m_SpriteRenderer.sprite = m_DamageSprites[0];
        }
    }
    void Awake()
    {
        m_DamageSmoke.gameObject.SetActive(false);
        // Captured before any hit, so GetHealthPercentage and Reset work from the inspector value.
        m_StartHealth = m_Health;
    }

    public override void Reset()
    {
        m_Destroyed = false;
        m_Health = m_StartHealth;
        m_DamageSmoke.gameObject.SetActive(false);
        FixLooks();
    }

    float GetHealthPercentage()
    {
        return (float)m_Health / m_StartHealth;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Once destroyed, the machine ignores further bullets until Reset clears the flag.
        if (m_Destroyed)
        {
            return;
        }

        if (other.CompareTag("PlayerBullet"))
        {
            Hit();
        }
    }
}
