/*
 * Pickup that hides its icon and particles and plays a pooled burst when an "Auto"-tagged collider
 * touches it. m_Collected guards against collecting it twice. Reuse brings a pooled instance back
 * with its collider on and a looping wobble, and schedules Reset. After four seconds Reset marks
 * it collected, disables the collider and deactivates the object.
 */
using UnityEngine;
using DG.Tweening;

public class Collectable : MonoBehaviour {
    public bool m_Collected = false;

    public ParticleSystem m_NormalParticleSystem;

    public ExplosionEffect.eExplosionEffect m_CollectedEffect = ExplosionEffect.eExplosionEffect.EFFECT_COLLECTABLE_COLLECTED;

    public SpriteRenderer m_Icon;

    public void Collected() {
        if (m_Collected) {
            return;
        }

        m_NormalParticleSystem.gameObject.SetActive(false);

        m_Icon.gameObject.SetActive(false);

        // The effect comes from BulletsCollector's pool and may be null, in which case only the
        // hiding happens.
        ExplosionEffect effect = BulletsCollector.Instance.GetExplosionEffect(m_CollectedEffect);
        if (effect != null) {
            effect.transform.position = this.transform.position;
            effect.transform.rotation = Quaternion.identity;

            effect.Emit(10);
        }

        m_Collected = true;
    }

    void Wobble() {
        // DOKill clears any earlier wobble so reused instances do not stack tweens. The -1 yoyo
        // loop moves the object 0.2 units down over 0.5 s and back, forever.
        transform.DOKill();
        transform.DOMoveY(transform.position.y - 0.2f, 0.5f, false).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
    }

    public void Reuse() {
        m_Collected = false;
        m_NormalParticleSystem.gameObject.SetActive(true);
        m_Icon.gameObject.SetActive(true);

        Collider2D box       = GetComponent<BoxCollider2D>();
        box.enabled = true;

        Wobble();

        Invoke("Reset", 4f);
    }

    public void Reset() {
        m_Collected = true;
        Collider2D box = GetComponent<BoxCollider2D>();
        box.enabled = false;
        gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Auto") == true) {
            Collected();
        }
    }

    void Update() {

    }
}
