/*
 * Makes a hazard burst once on contact. Touching ground or the player's car hides its sprite and
 * collider, plays a sound, places a pooled explosion effect and hides an extra object. Touching
 * the car also deals m_Damage to the player's vehicle, tagged with the parent card's object ID.
 * m_Hit blocks further triggers until Reset restores the visuals and looks up the parent ID card
 * again.
 */
using UnityEngine;

public class HitBlastObject : MonoBehaviour
{
    public ExplosionEffect.eExplosionEffect m_ImpactEffect;
    public Transform m_EffectSpawnPosition;
    public int m_Damage = 50;
    public int m_GearAdd = 10;
    public BoxCollider2D m_BoxCollider;
    public SpriteRenderer m_SpriteRenderer;
    public GameObject m_DisableObject;
    public bool m_Hit = false;
    public SoundManager.eSounds m_HitSoundEffect;
    public Transform m_TextSpawnPosition;

    public ObjectIDCard m_ParentIDCard;

    public virtual void Hit()
    {
        m_Hit = true;

        if (m_SpriteRenderer != null)
        {
            m_SpriteRenderer.enabled = false;
        }
        if (m_BoxCollider != null)
        {
            m_BoxCollider.enabled = false;
        }

        SoundManager.Instance.PlayClip(m_HitSoundEffect);

        if (m_EffectSpawnPosition != null)
        {
            ExplosionEffect effect = BulletsCollector.Instance.GetExplosionEffect(m_ImpactEffect);

            if (effect != null)
            {
                effect.transform.position = m_EffectSpawnPosition.position;
                effect.transform.rotation = Quaternion.identity;
                effect.Emit(1);
            }
        }

        if(m_DisableObject != null)
        {
            m_DisableObject.SetActive(false);
        }
    }

    public virtual void Reset()
    {
        m_Hit = false;

        if (m_SpriteRenderer != null)
        {
            m_SpriteRenderer.enabled = true;
        }
        if (m_BoxCollider != null)
        {
            m_BoxCollider.enabled = true;
        }

        if (m_DisableObject != null)
        {
            m_DisableObject.SetActive(true);
        }

        // Apart from the Inspector, only Reset fills this field, and a car hit reads its ID.
        m_ParentIDCard = GetComponentInParent<ObjectIDCard>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Guards against a second burst when trigger events for the same step arrive after the
        // collider is disabled.
        if(m_Hit == true)
        {
            return;
        }

        if (other.CompareTag("Ground"))
        {
            Hit();
        }

        if (other.CompareTag("Auto"))
        {
            Hit();

            if (Game.Instance.m_PlayerVehicle != null)
            {
                //hit car
                Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, m_ParentIDCard.m_ObjectID);
            }
        }
    }
}
