/*
 * Animate assembles the Spells component on the same object; KillMe packs it up, then destroys the
 * object.
 */
using UnityEngine;

public class Reward : MonoBehaviour
{

    public Vector3 m_ViewScale;

    public virtual void Animate()
    {
        Spells spell = GetComponent<Spells>();
        spell.Assemble();
    }

    public virtual void KillMe()
    {
        Spells spell = GetComponent<Spells>();
        spell.PackUp();
        Destroy(gameObject);
    }
}
