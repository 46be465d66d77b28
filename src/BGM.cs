/*
 * Keeps a music player alive across scene loads. ChangeBGM fades the source out over half a
 * second, then picks a random clip, fades it to 0.7 volume and plays it.
 */
using UnityEngine;
using DG.Tweening;

public class BGM : MonoBehaviour {
	public AudioClip[] 			m_BGMS;
	public AudioSource 			m_AudioSource;

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	void ChangeTrack(){
		int l_Count = m_BGMS.Length;
		int l_Random = Random.Range(0, l_Count);
		m_AudioSource.clip = m_BGMS[l_Random];
		// Kills any fade still running on the source so it cannot fight the new fade-in.
		m_AudioSource.DOKill();
		m_AudioSource.DOFade(0.7f, 0.5f);
		m_AudioSource.Play();

	}

	public void ChangeBGM(){
		m_AudioSource.DOKill();
		m_AudioSource.DOFade(0f, 0.5f).OnComplete(ChangeTrack);
	}
}
