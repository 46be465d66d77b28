/*
 * Plays named sound effects and background music from one object that persists across scene loads.
 * Awake registers the first instance as Instance, gathers this object's AudioSources and finds or
 * creates the BGM object. The enum overload of PlayClip looks up an inspector table to set the
 * clip and mixer group on a free source. It then calls Mix, which moves to that entry's snapshot
 * and schedules Revert through Invoke to go back to the normal snapshot. PlayBGM and StopBGM only
 * fade the music source's volume, using DOTween tweens that ignore time scale.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using DG.Tweening;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Only the first Awake sets this, but OnDestroy on any instance sets it back to null.
	/// </summary>
	static public SoundManager Instance = null;

	public enum eSounds 
	{
		SOUND_BUTTON_CLICK,
		SOUND_TRANSITION_OUT,
		SOUND_TRANSITION_IN,
		SOUND_SWIPE,
		SOUND_NOTIFICATION,
		SOUND_AUTO_CRASH,
		SOUND_SPELL_UNLOCKED_NOTIFICATION,
		SOUND_LEVEL_FAILED,
		SOUND_BOSS_FINISHED,
		SOUND_GUN_FIRE,
		SOUND_VELREVO_GAMES_INTRO,
		SOUND_SPELL_BUTTON_CLICK,
		SOUND_SPELL_BUTTON_FINISH,
		SOUND_COUNT_DOWN,

		LEVEL_SOUND_NONE,
		LEVEL_SOUND_WOOD_BREAK,
		LEVEL_SOUND_HIPPO_DROP,

		LEVEL_SOUND_DRONE_SHOOT_1,
		LEVEL_SOUND_DRONE_SHOOT_2,

		LEVEL_SOUND_BLOOD_SPLAT,
		LEVEL_SOUND_PIG_LEFT_FOOT,
		LEVEL_SOUND_CHAMELEON_SPIT,

		LEVEL_SOUND_PUMPKIN_SPLAT,
		LEVEL_SOUND_BUG_SPIT,

		LEVEL_SOUND_ROCK_EXPLOSION,

		//level sounds
		LEVEL_DYNAMITE_EXPLOSION,
		LEVEL_SMALL_WOOD_BREAK,
		LEVEL_WATER_SPLASH,
		LEVEL_CHAKRA,

		LEVEL_FLY_BUZZ,
		LEVEL_BEE_INITIATE,
		LEVEL_BEE_LASER,
		LEVEL_SOUND_RAT_RIGHT_FOOT,
		LEVEL_BUG_SPIT,
		LEVEL_CAT_MACHINE_FIRE,
		LEVEL_FISH_BONE_BREAK,
		LEVEL_CRANE_DROP_1,
		LEVEL_GLASS_BREAK,
		LEVEL_ELECTRIC_SPARK,
		LEVEL_PIRANHA_ENTRY,
		LEVEL_WING_FLAP,
		LEVEL_JELLY_FISH_MOVING,
		LEVEL_THUNDER_CLAP,
		LEVEL_BAT_INITIATE,
		LEVEL_EGG_CRACK,
		LEVEL_SQUISH,
		LEVEL_GRASS_BALL_HIT,
		LEVEL_SNAIL_ENTRY,
		LEVEL_HIPPO_INITIATE,
		LEVEL_ENTRY_1,
		LEVEL_ENTRY_2,
		LEVEL_SQUIRREL_ROCKET,
		LEVEL_BULLET_HIT,
		LEVEL_METAL_HIT,
		LEVEL_BALLOON_BOUNCE,
		LEVEL_MONKEY_DUO,
		LEVEL_MONKEY_ATTACK,
		LEVEL_DRONE_ACTIVATE,
		LEVEL_DRONE_FIRE,
		LEVEL_CHAIN_GUN_BULLET_MOVE,
		LEVEL_CHAIN_GUN_BULLET_BLAST,
		LEVEL_MOSQUITO_ENTRY,
		LEVEL_CRANE_MOTION,
		LEVEL_BULB_ENTRY,
		LEVEL_GO,
		LEVEL_DOOR_OPEN
	};

	/// <summary>
	/// One inspector row linking an eSounds value to a clip, the mixer group it plays through and
	/// the snapshot applied while it plays; PlayClip uses the first row whose m_Sound matches.
	/// </summary>
	[Serializable]
	public class SoundsDatabase
	{
		public eSounds m_Sound;
		public AudioClip m_AudioClip;
		public AudioMixerGroup m_AudioMixerOuput;
		public AudioMixerSnapshot m_SnapShot;
	}

	public BGM m_BGMPrefab = null;

	public AudioSource [] m_AudioSources;
	public AudioSource m_BGMSource = null;

	public AudioMixerSnapshot m_Normal;

	public SoundsDatabase[] m_Sounds;

	/// <summary>
	/// Cancelling first means only the latest request's delay counts: a sound at 0s schedules
	/// Revert at 1s, and a second sound at 0.5s moves it to 1.5s.
	/// </summary>
	private void RevertNormal(float delay)
	{
		CancelInvoke("Revert");
		Invoke("Revert", delay);
	}

	private void Revert()
	{
		if (m_Normal != null)
		{
			// Go back to our normal snapshot!
			m_Normal.TransitionTo(0.5f);
		}
	}

	/// <summary>
	/// Play runs only if the track is stopped, so repeated calls never restart it; SetUpdate(true)
	/// keeps the 10-second fade to 0.5 running while timeScale is 0.
	/// </summary>
	public void PlayBGM()
	{
		if (m_BGMSource == null)
		{
			SetBGM();
		}

		if (m_BGMSource != null)
		{
			if (!m_BGMSource.isPlaying)
				m_BGMSource.Play();
			m_BGMSource.DOFade(0.5f,10.0f).SetEase(Ease.Linear).SetUpdate(true);
		}
	}

	/// <summary>
	/// Only fades to zero over 2 seconds; the source keeps playing silently, so a later PlayBGM
	/// fades it back in without restarting.
	/// </summary>
	public void StopBGM()
	{
		if (m_BGMSource == null)
		{
			SetBGM();
		}

		if (m_BGMSource != null)
		{
			m_BGMSource.DOFade(0.0f,2.0f).SetEase(Ease.Linear).SetUpdate(true);
		}
	}

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}

		DontDestroyOnLoad(gameObject);

		m_AudioSources = gameObject.GetComponents<AudioSource>();
		SetBGM();

	}

	/// <summary>
	/// Reuses any BGM already in the scene so none is duplicated; a new one is parented here, so
	/// the DontDestroyOnLoad on this object keeps it too.
	/// </summary>
	public void SetBGM()
	{
		BGM bgm = GameObject.FindObjectOfType<BGM>();
		if (bgm == null)
		{
			bgm = Instantiate<BGM>(m_BGMPrefab);
			bgm.transform.parent = this.transform;
		}

		m_BGMSource = bgm.GetComponent<AudioSource>();
	}

	void OnDestroy()
	{
		Instance = null;
	}

	void Start()
	{
		// A zero delay makes Revert run right after Start, putting the mixer on the normal
		// snapshot.
		RevertNormal(0.0f);
	}

	/// <summary>
	/// Uses the first source that is not playing; if every source is busy, the clip is dropped.
	/// </summary>
	public void PlayClip(AudioClip audioClip)
	{
		for (int i = 0; i < m_AudioSources.Length; i++)
		{
			if (m_AudioSources[i].isPlaying)
			{
				continue;
			}

			m_AudioSources[i].clip = audioClip;
			m_AudioSources[i].Play();

			break;
		}

	}

	/// <summary>
	/// delay is passed to AudioSource.Play(ulong), which counts it in samples, not seconds.
	/// </summary>
	public void PlayClip(eSounds sound, ulong delay = 0) 
	{

		// LEVEL_SOUND_NONE stands for no sound, so nothing is played or mixed.
		if (sound == eSounds.LEVEL_SOUND_NONE) return;

		for (int i = 0; i < m_AudioSources.Length; i++)
		{
			if (m_AudioSources[i].isPlaying)
			{
				continue;
			}

			// The table is searched only for the first free source found, since the result does
			// not depend on which source is used.
			int size = m_Sounds.Length;
			for (int j = 0; j < size; j++)
			{
				if (m_Sounds[j].m_Sound == sound)
				{
					m_AudioSources[i].clip = m_Sounds[j].m_AudioClip;
					m_AudioSources[i].outputAudioMixerGroup = m_Sounds[j].m_AudioMixerOuput;
					m_AudioSources[i].Play(delay);
					// The snapshot holds for 1 second after each sound, and every new sound
					// restarts that timer.
					Mix(m_Sounds[j].m_SnapShot, 1.0f);
					return;
				}
			}

			// Reached only when no row matches, so the sound is skipped without trying other
			// sources.
			break;
		}
	}

	public void Mix(AudioMixerSnapshot mixerSnapshot, float revertDelay)
	{
		mixerSnapshot.TransitionTo(0.5f);
		RevertNormal(revertDelay);
	}
}
