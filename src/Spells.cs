/*
 * Base class for spells. Start finds and initialises a child SpellEffect. Assemble starts the
 * camera action, sound and start particles and resets the local pose, then scales each m_Order
 * item in turn while an iTween value runs for m_TargetDuration seconds and calls PackUp when it
 * completes. PackUp undoes the shared state: it resumes camera follow, stops the camera action,
 * tells SpellManager the spell is off, plays the end particles, destroys the effect and, when
 * m_Destroy is set, the object itself.
 */
using UnityEngine;
using System.Collections;
using System;

public class Spells : MonoBehaviour
{
	[Serializable]
	public class SpellsDefine
	{
		public GameObject m_Item;
		public float m_Time = 0.5f;
		public float m_Delay = 0.5f;
	}

	public SpellManager.eSpells m_SpellType = SpellManager.eSpells.SPELL_CHAKRA;

	public SpellEffect m_SpellEffect;

	public Vector3 m_FixLocalPosition = Vector3.zero;

	protected bool m_Damage;

	public bool m_Accelerate;

	public float m_TimeScale = 1;
	public bool m_ChainEvents = true;
	public bool m_Destroy = true;

	public SpellsDefine[] m_Order;

	public AudioSource m_SoundSource;
	
	public ParticleSystem m_StartParticleSystem;
	public ParticleSystem m_EndParticleSystem;

	public float m_TargetDuration = 10;

	public virtual void Start ()
	{
		m_SpellEffect = GetComponentInChildren<SpellEffect> ();
		if (m_SpellEffect != null) {
			m_SpellEffect.Init ();
		}
	}

	public virtual void OnEnable ()
	{
	}

	IEnumerator AssembleCoroutine () {

		float startVal = 1;
		int spellDefineCount = m_Order.Length;
		for (int i = 0; i < spellDefineCount; i++) {
			SpellsDefine define = m_Order [i];
			if (define == null) {
				continue;
			}

			SpriteScaler spriteScaler = define.m_Item.GetComponent<SpriteScaler> ();
			if (spriteScaler) {
				spriteScaler.enabled = true;
			}

			float timer = 0;
			if (spriteScaler) {
				timer = define.m_Time * m_TimeScale;

				if (m_Accelerate) {
					// With m_Accelerate, each scaled item's time is multiplied by 0.9 raised to
					// its index among the scaler items. For example, define times of 0.5 s give
					// 0.5, 0.45 and 0.405 s.
					timer *= startVal;
				}

				spriteScaler.m_Time = timer;
				spriteScaler.m_Delay = define.m_Delay;
				spriteScaler.ScaleMe ();
				startVal *= 0.9f;
			}


			// With m_ChainEvents off, every item starts at once. Otherwise the next item waits for
			// this item's time plus its delay, or just the delay when it has no SpriteScaler.
			if (m_ChainEvents) {
				yield return new WaitForSeconds (timer + define.m_Delay);
			}


		}

	}

	public void Assemble () {

		if (CameraEffectsSpell.Instance != null) {
			CameraEffectsSpell.Instance.StartCameraAction (m_SpellType);
		}

		if (m_SoundSource != null) {
			m_SoundSource.Play ();
		}

		if (m_StartParticleSystem != null) {
			m_StartParticleSystem.Play ();
		}

		transform.localPosition = m_FixLocalPosition;
		transform.localRotation = Quaternion.identity;

		// Coroutines cannot run on an inactive object, so the scaling is skipped then, though the
		// duration tween below still starts.
		if (gameObject.activeInHierarchy) {
			StopCoroutine ("AssembleCoroutine");
			StartCoroutine ("AssembleCoroutine");
		}
			
		iTween.Stop (gameObject);
		// The value runs linearly from 0 to 1, and the "PackUp" completion message is sent to this
		// same object.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", m_TargetDuration,
			"onupdate", "DurationOnUpdate", "easetype", iTween.EaseType.linear, "oncomplete", "PackUp"
			, "oncompletetarget", gameObject));

	}

	public void DurationOnUpdate (float val)
	{
	}

	IEnumerator DisassembleCoroutine () {

		int spellDefineCount = m_Order.Length;
		float opacityDec = 1.0f / spellDefineCount;

		float currentOpacity = 0.5f;

		for (int i = spellDefineCount; i > 0; i--) {
			SpellsDefine define = m_Order [i - 1];
			if (define == null) {
				continue;
			}

			SpriteScaler spriteScaler = m_Order[i - 1].m_Item.GetComponent<SpriteScaler>();

			float timer = m_Order [i - 1].m_Time * m_TimeScale;

			if (spriteScaler) {
				spriteScaler.m_StartScale = spriteScaler.m_EndScale;
				spriteScaler.m_EndScale = Vector3.zero;
				spriteScaler.m_Time = timer;
				spriteScaler.m_Delay = m_Order [i - 1].m_Delay;

				spriteScaler.enabled = true;

				SpriteRenderer sr = spriteScaler.GetComponent<SpriteRenderer> ();

				// Items shrink in reverse order, the first at alpha 0.5 and each next one fainter
				// by 1 divided by the item count. For example, 4 items give 0.5, 0.25, 0 and
				// -0.25.
				sr.color = new Color (1, 1, 1, currentOpacity);
				currentOpacity -= opacityDec;
				spriteScaler.ScaleMe ();
			}
			
			if (m_ChainEvents) {
				yield return new WaitForSeconds (timer);
			}
		}	
		

	}

	public virtual void PackUp ()
	{
		print ("Pack Up " + m_SpellType);

		if (SmoothFollow2DInGame.Instance != null) {
			SmoothFollow2DInGame.Instance.Resume ();
		}


		if (CameraEffectsSpell.Instance != null) {
			CameraEffectsSpell.Instance.StopCameraAction ();
		}	

		if (SpellManager.Instance != null) {
			SpellManager.Instance.SpellOff (m_SpellType);
		}

		if (m_EndParticleSystem != null) {
			m_EndParticleSystem.Play ();
		}

		if (m_SpellEffect != null) {
			m_SpellEffect.Destroy ();
		}

		if (m_Destroy) {
			Destroy (gameObject);
		}
	}
}
