/*
 * Runs one level scene as a singleton: it picks the level from the scene name, sets up the player
 * vehicle, and drives the loop of spell pick, countdown, play, game over, retry or continue. Pause
 * and resume both go through StopAllMotion and ResumeAllMotion, which find the scene's movers,
 * loopers, enemies and bullets each time and freeze or thaw them. The Resumer countdown runs while
 * Time.timeScale is near zero and sets it back to 1 at the end. Calls like Invoke("Run", 3f *
 * Time.timeScale) are timed to end with it. Progress, unlocks, completions, scores and the current
 * part index are kept in PlayerPrefs under string keys built here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using DG.Tweening.Core;
using UnityEngine.Advertisements;

public class Game : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// Set in Awake only when still null and cleared in OnDestroy, so a second Game in the scene
	/// leaves the first one as the Instance.
	/// </summary>
	public static Game Instance = null;

	public ScreenshotMaker	m_ScreenShotMaker;

	public Vehicle			m_PlayerVehicle;

	public bool				m_Endless;

	private bool			m_LevelComplete;

	[HideInInspector]
	public bool				m_VehicleStarted;

	public bool				m_Paused;

	public bool				m_GameOver;

	public bool				m_GameFailed;

	public LevelSelect.eLevels	m_Level;

	public BoxCollider2D	m_BoundRight;

	public UnityEngine.UI.Text		m_PausetimerText;

	private bool			m_BossDestroyed;

	public ScoreText		m_ScoreTextPrefab;

	public SpawnText		m_SpawnTextPrefab;

	public int 				m_CurrentLevelIndex;

	private Ground 			m_Ground;

	public GameObject		m_LevelProgressBar;

	private AspectRatioFixer m_AspectRatioFixer;

	public AudioSource		m_BGMAudioSource;

	public bool				m_BossActivated;

	/// <summary>
	/// Start and end of the part along x, set in PutPlayerOnPosition; MoveUpdate turns the
	/// vehicle's x into a fraction of this span.
	/// </summary>
	private float			m_StartPosition;

	private float			m_EndPosition;

	/// <summary>
	/// Progress fraction, about 0 at the start position and 1 at the end; held at 1 once the boss
	/// is active.
	/// </summary>
	private float			m_PathValue;

	/// <summary>
	/// Found once, the first time StopAllMotion runs, and reused after that. SpriteMovers created
	/// later are never slowed or sped up by these methods.
	/// </summary>
	private SpriteMover[]	m_BGMovers;

	public SoundManager		m_SoundManagerPrefab;

	public SpriteRenderer	m_BlackLayer;

	private int				m_GameFailedCount;

	public int				m_RetryCount;
	
	private int				m_ContinueCount;

	/// <summary>
	/// Vehicle position saved in BossActivate; PutPlayerOnPosition uses its x to respawn the player
	/// 30 units behind that point.
	/// </summary>
	private Vector3			m_BossSpawnVehiclePosition = Vector3.zero;

	private float			m_Timer;

	private bool			m_TakeDamageOn = true;

	public bool TakingDamage {
		get{ return m_TakeDamageOn; }
	}

	public void TakeDamageOn(){
		m_TakeDamageOn = true;
	}

	public void TakeDamageOff(){
		m_TakeDamageOn = false;
	}

	public Texture2D		m_ScreenShotTexture;

	public Tutorial			m_Tutorial;

	public LivesWidget		m_LivesWidget;

	public ParticleSystem 	m_LevelCompleteParticleEffect;

	/// <summary>
	/// The countdown text grows from this scale to the target scale over each half-second tick of
	/// Resumer.
	/// </summary>
	Vector3 m_PauseTimerTextLocalScale = new Vector3(1, 1, 1);
	Vector3 m_PauseTimerTextTargetScale = new Vector3(1.5f, 1.5f, 1.5f);

	public Image m_Screen;


	#endregion

	#region MonoBehaviour
	/// <summary>
	/// Each handler added here is removed in OnDisable, so a disabled or destroyed Game no longer
	/// gets spell events.
	/// </summary>
	void OnEnable()
	{
		SpellManager.OnSpellAdd   += HandleOnSpellAdd;

		CraftingLab.OnChangedSpellPick += HandleOnChangedSpellPick;
	}

	void OnDisable()
	{
		SpellManager.OnSpellAdd -= HandleOnSpellAdd;
		CraftingLab.OnChangedSpellPick -= HandleOnChangedSpellPick;
	}

	/// <summary>
	/// Restarts the current part after a spell pick, or directly from Retry and Start when no pick
	/// is shown. It clears state with Reset, moves the player to the start, respawns it and starts
	/// the countdown. It then calls Run and brings the GUI back after 3 seconds, which is as long
	/// as the countdown lasts.
	/// </summary>
	void HandleOnChangedSpellPick() {
		SpellManager.Instance.PreloadSpells ();

		GUIController.Instance.MenuBGFade (0f, 0.5f);

		ScreenOpen ();

		ScreenTransitionController.Instance.InScreen (ScreenTransitionController.eScreen.NONE);

		if (m_AspectRatioFixer == null) {
			m_AspectRatioFixer = (AspectRatioFixer)FindObjectOfType (typeof(AspectRatioFixer));
		}

		m_AspectRatioFixer.StartIntroMove ();

		Reset ();

		// Counts every restart that comes through here, including the first start of a part at
		// index 0 in Town or Endless.
		m_RetryCount++;

		FadeAudio (true);
		PutPlayerOnPosition ();
		m_GameOver = false;
		m_GameFailed = false;
		GUIController.Instance.ShowGUI ();
		FadeToWhite ();
		m_PlayerVehicle.Respawn ();
		m_PlayerVehicle.InitAuto ();

		m_PlayerVehicle.FixHealthLevel ();

		ResumeCountDown ();
		Run ();

		GUIController.Instance.DisappearGUI ();
		GUIController.Instance.CancelInvoke ("AppearGUI");
		GUIController.Instance.Invoke ("AppearGUI", 3);

		SmoothFollow2DInGame.Instance.Reset ();
		SmoothFollow2DInGame.Instance.StartIntro ();
	}

	/// <summary>
	/// Closes the spell tutorial as soon as any spell is added, if that tutorial is the one on
	/// screen.
	/// </summary>
	void HandleOnSpellAdd(SpellManager.eSpells spell)
	{
		if (m_Tutorial != null && m_Tutorial.m_CurrentTutorial == Tutorial.eTutorial.USE_SPELL) {
			m_Tutorial.HideTutorial ();
		}
	}

	/// <summary>
	/// Kills any fade already running on the black layer so the two fades never fight, then makes
	/// it fully clear over 2 seconds.
	/// </summary>
	public void FadeToWhite(){
		DOTween.Kill (m_BlackLayer, false);
		m_BlackLayer.DOFade (0f, 2f);
	}

	public void FadeToBlack(){

		DOTween.Kill (m_BlackLayer, false);
		m_BlackLayer.DOFade (1f, 2f);
	}

	/// <summary>
	/// Snaps the full-screen image to opaque black and fades it out over 6 seconds.
	/// </summary>
	public void ScreenOpen(){
		DOTween.Kill (m_Screen, false);
		m_Screen.color = Color.black;
		m_Screen.DOFade (0f, 6).SetEase (Ease.InOutQuad);
	}
	
	/// <summary>
	/// Opens the pause menu when the app loses focus during play. It does nothing while the
	/// crafting lab exists, a tutorial runs or the game is over.
	/// </summary>
	private void OnApplicationFocus(bool status)
	{
		 if (CraftingLab.Instance != null) {
			return;
		}

		if (m_Tutorial != null && m_Tutorial.m_TutorialRunning) {
			return;
		}

		if(m_GameOver){
			return;
		}

		// status is false when focus is lost; the check on m_Paused stops a second pause menu from
		// opening.
		if (!status && !m_Paused) {
			GUIController.Instance.ShowPauseMenu ();
		}
	}

	#endregion

	#region Collider Control
	/// <summary>
	/// Only toggles the enabled flag of each Enemy; unlike StopAllMotion, it leaves their tweens
	/// running.
	/// </summary>
	public void StopEnemies()
	{
		Enemy[] all = FindObjectsOfType<Enemy>();
		foreach( Enemy enemy in all )
		{
			enemy.enabled = false;
		}
	}

	public void StartEnemies()
	{
		Enemy[] all = FindObjectsOfType<Enemy>();
		foreach( Enemy enemy in all )
		{
			enemy.enabled = true;
		}
	}
	#endregion

	public void CameraShake()
	{
	}

	private void FadeAudio( bool fadeIn )
	{
	}

	private void VolumeChange( float volume )
	{
		m_BGMAudioSource.volume = volume;
	}

	/// <summary>
	/// Lowercase name of the current level; any level without a case here, such as LEVEL_ENDLESS,
	/// gets "town".
	/// </summary>
	public string GetLevelName()
	{
		string name = "town";
		switch( m_Level )
		{
		case LevelSelect.eLevels.LEVEL_TOWN:
			name = "town";
			break;

		case LevelSelect.eLevels.LEVEL_OCEAN:
			name = "ocean";
			break;

		case LevelSelect.eLevels.LEVEL_FOREST:
			name = "forest";
			break;

		case LevelSelect.eLevels.LEVEL_CITY:
			name = "city";
			break;

		case LevelSelect.eLevels.LEVEL_SKY:
			name = "sky";
			break;
		}

		return name;
	}
	
	/// <summary>
	/// Parents the target to the main camera so it moves with the camera and keeps its place on
	/// screen.
	/// </summary>
	public void MakeMeNonMovable( Transform target )
	{
		target.parent = Camera.main.transform;
	}
	
	#region GamePlay
	
	/// <summary>
	/// Freezes game objects and slows time almost to a stop. timeScale is left just above zero
	/// because Resumer multiplies its waits by timeScale and needs scaled time to keep moving.
	/// </summary>
	public void Pause()
	{
		StopAllMotion();
		m_Paused = true;
		StopCoroutine("Resumer");
		Time.timeScale = 0.0001f;
	}
	
	/// <summary>
	/// Countdown that ends a pause. Each wait is scaled by timeScale, so it lasts the same in real
	/// time at any speed: at timeScale 0.0001, WaitForSeconds(0.00005) still takes 0.5 real
	/// seconds. Two half-second waits plus four half-second ticks make 3 seconds in all.
	/// </summary>
	IEnumerator Resumer()
	{
		yield return new WaitForSeconds( Time.timeScale * 0.5f );
		SoundManager.Instance.PlayClip( SoundManager.eSounds.SOUND_COUNT_DOWN );

		yield return new WaitForSeconds( Time.timeScale * 0.5f );
		float time = 0.5f;
		
		m_PausetimerText.gameObject.SetActive( true );
		// i runs 4, 3, 2, 1: the text shows "3", "2", "1", then "GO" on the last pass.
		for( int i=4; i>0; --i )
		{
			if( i > 1 )
			{
				SoundManager.Instance.PlayClip( SoundManager.eSounds.SOUND_COUNT_DOWN );
				m_PausetimerText.text = (i-1).ToString();
			}
			else
			{
				
				SoundManager.Instance.PlayClip( SoundManager.eSounds.LEVEL_GO );
				m_PausetimerText.text = "GO";
			}

			DOTween.Kill(m_PausetimerText);
			DOTween.Kill(m_PausetimerText.transform);

			m_PausetimerText.color = Color.black;
			// SetUpdate(true) runs these tweens on unscaled time, so they still move while
			// timeScale is tiny.
			m_PausetimerText.DOFade (0f, time).SetEase (Ease.InOutQuad).SetUpdate(true);
			m_PausetimerText.transform.localScale = m_PauseTimerTextLocalScale;
			m_PausetimerText.transform.DOScale (m_PauseTimerTextTargetScale, time).SetEase (Ease.InOutQuad).SetUpdate (true);

			yield return new WaitForSeconds( time * Time.timeScale );
		}

		// Only here does play resume: input comes back and time returns to full speed.
		m_Paused = false;
		Controller.Instance.m_InputEnabled = true;
		Controller.Instance.Show();
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Stops a countdown in progress and blanks its text, but leaves timeScale and m_Paused as they
	/// are.
	/// </summary>
	public void StopCountDown()
	{
		StopCoroutine("Resumer");
		m_PausetimerText.text = string.Empty;
	}
	
	/// <summary>
	/// Stops the countdown first so that two Resumer coroutines never run at once, then starts it
	/// from the beginning.
	/// </summary>
	public void ResumeCountDown()
	{
		StopCoroutine("Resumer");
		StartCoroutine("Resumer");

		GUIController.Instance.SetLevelText ();
	}

	public bool isCurrentLevelComplete(){
		return m_LevelComplete;
	}

	public void LevelComplete(){
		m_LevelComplete = true;
	}

	/// <summary>
	/// Handles a boss kill once. The player stops taking damage, bullets and checkpoints are dealt
	/// with, and the level-complete effect plays. A boss whose name contains "Osa" hands the ending
	/// to BossChicken after 3 seconds; any other boss ends the level as won after 4 seconds.
	/// </summary>
	public void BossDestroyed(string bossName){

		// Guards against a second call for the same kill, which would replay the effects and
		// schedule a second game over.
		if (m_BossDestroyed) {
			return;
		}

		print ("Boss Destroyed");

		m_PlayerVehicle.m_TakeDamage = false;

		m_BossDestroyed = true;

		SoundManager.Instance.PlayClip (SoundManager.eSounds.SOUND_BOSS_FINISHED);

		// Destroy on a component removes only that CheckpointManager component, not its
		// GameObject.
		Destroy (CheckpointManager.Instance);

		DestroyAllBullets ();

		m_LevelCompleteParticleEffect.gameObject.SetActive (true);
		m_LevelCompleteParticleEffect.Play ();

		if (bossName.Contains ("Osa")) {

			SmoothFollow2DInGame smoothFollow = (SmoothFollow2DInGame)FindObjectOfType (typeof(SmoothFollow2DInGame));
			smoothFollow.enabled = false;

			m_PlayerVehicle.VehicleMidMove ();

			BossChicken b = (BossChicken)FindObjectOfType (typeof(BossChicken));
			b.CancelInvoke ("FinalChickenMove");
			b.Invoke ("FinalChickenMove", 3);
		} else {
			// Cancelled first so that only one LateGameOver is pending.
			CancelInvoke ("LateGameOver");
			Invoke ("LateGameOver", 4f);
		}
	}

	public void LateGameOver(){
		Gameover (false);
	}

	/// <summary>
	/// Freezes the world without touching timeScale. Background movers slow down, loopers pause,
	/// and enemies and enemy bullets are disabled with their DOTween tweens paused. Any pending
	/// ResumeAllMotion call and the vehicle's pending StartAutoMovement are cancelled.
	/// </summary>
	public void StopAllMotion(){

		m_VehicleStarted = false;

		if (m_BGMovers == null) {
			m_BGMovers = (SpriteMover[])FindObjectsOfType (typeof(SpriteMover));
		}

		foreach (SpriteMover spriteMover in m_BGMovers) {
			spriteMover.SlowAll();
		}

		SpriteLooper[] loopers = (SpriteLooper[]) FindObjectsOfType (typeof(SpriteLooper));
		foreach (SpriteLooper spriteLooper in loopers) {
			spriteLooper.m_Pause = true;
		}

		Enemy[] enemies = (Enemy[]) FindObjectsOfType (typeof(Enemy));
		foreach (Enemy enemy in enemies) {

			enemy.enabled = false;

			if(enemy.m_RigidBody){
				enemy.m_RigidBody.DOPause ();
			}

			enemy.transform.DOPause ();
		}

		EnemyBullet[] enemyBullets = (EnemyBullet[]) FindObjectsOfType (typeof(EnemyBullet));

		foreach (EnemyBullet bullet in enemyBullets) {
			bullet.enabled = false;
			bullet.transform.DOPause ();
		}

		// A ResumeAllMotion invoked earlier would otherwise undo this stop when it fires.
		CancelInvoke ("ResumeAllMotion");

		m_PlayerVehicle.CancelInvoke ("StartAutoMovement");
	}

	/// <summary>
	/// Undoes StopAllMotion, but for SpriteMovers only when StopAllMotion has already cached them.
	/// Enemies also restart their SpriteAnimator.
	/// </summary>
	public void ResumeAllMotion(){

		if (m_BGMovers != null) {
			foreach (SpriteMover spriteMover in m_BGMovers) {
				spriteMover.FastAll ();
			}
		}

		SpriteLooper[] loopers = (SpriteLooper[]) FindObjectsOfType (typeof(SpriteLooper));
		foreach (SpriteLooper spriteLooper in loopers) {
			spriteLooper.m_Pause = false;
		}

		Enemy[] enemies = (Enemy[]) FindObjectsOfType (typeof(Enemy));
		foreach (Enemy enemy in enemies) {
			enemy.enabled = true;

			SpriteAnimator sa = enemy.GetComponent<SpriteAnimator> ();
			if( sa != null )
			{
				sa.RestartAnimation();
			}

			if(enemy.m_RigidBody){
				enemy.m_RigidBody.DOPlay ();
			}

			enemy.transform.DOPlay ();
		}

		EnemyBullet[] enemyBullets = (EnemyBullet[]) FindObjectsOfType (typeof(EnemyBullet));

		foreach (EnemyBullet bullet in enemyBullets) {
			bullet.enabled = true;
			bullet.transform.DOPlay ();
		}
	}


	public void FailFade(){

		FadeToBlack();

		GUIController.Instance.MenuBGFade (1f, 0.5f);

	}

	/// <summary>
	/// Ends the current part. failed == true costs a life and shows the fail screen after an
	/// explosion; a 3-second delay comes before the fade. false marks the part complete, unlocks
	/// the next one and shows the complete screen. In both cases every Spells object is packed up.
	/// </summary>
	public void Gameover(bool failed)
	{
		SetHighScore ();

		Controller.Instance.m_InputEnabled = false;

		FadeAudio (false);

		m_GameOver = true;

		m_GameFailed = failed;

		if (m_BossActivated) {

			Boss boss = (Boss)FindObjectOfType (typeof(Boss));

			if (boss != null) {
				boss.Pause ();
			}

			// Only a failed boss fight saves the boss's remaining health percentage under
			// "BOSS_HEALTH".
			if (failed && boss != null) {
				PlayerPrefs.SetFloat ("BOSS_HEALTH", boss.GetHealthPercentage ());
				PlayerPrefs.Save ();
			}
		}

		GUIController.Instance.HideGUI ();

		if (failed) {

			StopAllMotion ();
			AutoExplosionEffect.Instance.Explode ();

			CancelInvoke ("FailFade");
			Invoke ("FailFade", 3f);

			LivesManager.TakeOneLife();
	
			m_GameFailedCount++;

			if (AnalyticsManager.Instance != null) {
				if (m_BossActivated) {
					AnalyticsManager.Instance.BossFailed ();
				} else {
					AnalyticsManager.Instance.LevelFailed ();
				}
			}

			ScreenTransitionController.Instance.InScreen (ScreenTransitionController.eScreen.LEVEL_FAILED);
		}
		else
		{
			FadeToBlack();

			GUIController.Instance.MenuBGFade (1f, 0.5f);

			// completing the level

			CompleteLevel( m_Level, m_CurrentLevelIndex );

			// Parts run from index 0 to 7. Example: finishing part 3 unlocks part 4 of the same
			// level. Finishing part 7 gives 8, so index 0 of the next level in the enum is
			// unlocked instead.
			int currentIndex = Instance.m_CurrentLevelIndex + 1;
			
			if( currentIndex < 8 )
			{
				UnlockLevel(m_Level, currentIndex);
				SetCurrentLevelIndex(currentIndex);
			} else {

				// The next level is the enum value one above the current one, and it is saved
				// under "LevelLoad".
				LevelSelect.eLevels level = (LevelSelect.eLevels)( (int)m_Level + 1 );
				UnlockLevel(level, 0);
				SetCurrentLevelIndex(0);
				PlayerPrefs.SetInt("LevelLoad", (int)level);
			}

			ScreenTransitionController.Instance.InScreen (ScreenTransitionController.eScreen.LEVEL_COMPLETE);

			if (AnalyticsManager.Instance != null) {
				AnalyticsManager.Instance.LevelCompletion ();
			}

			LevelComplete ();
		}
		Spells[] sps = (Spells[])FindObjectsOfType(typeof(Spells));
		
		for( int i=0; i<sps.Length; ++i )
		{
			sps[i].PackUp();
		}
	}

	/// <summary>
	/// Writes this run's meters to "Meters", replacing whatever was stored, then clears the
	/// on-screen meter text.
	/// </summary>
	private void SetHighScore(){
		PlayerPrefs.SetFloat ("Meters", GUIController.Instance.metersCovered);
		PlayerPrefs.Save ();

		GUIController.Instance.m_MetersCovered.text = string.Empty;
	}

	public void DestroyVehicle(){
		Destroy (m_PlayerVehicle.gameObject);
	}
	
	/// <summary>
	/// Runs before Start. It sets the singleton, takes the level from the loaded scene name,
	/// matches the vehicle type to it and respawns the vehicle. It also creates a SoundManager if
	/// there is none yet.
	/// </summary>
	void Awake()
	{
		if( Instance == null )
		{
			Instance = this;
		}

		m_Ground = (Ground)FindObjectOfType (typeof(Ground));

		// The first name that matches wins, tested in this order; a scene name with none of them
		// counts as Endless.
		if (Application.loadedLevelName.Contains ("Town")) {
			m_Level = LevelSelect.eLevels.LEVEL_TOWN;
		} else if (Application.loadedLevelName.Contains ("Ocean")) {
			m_Level = LevelSelect.eLevels.LEVEL_OCEAN;
		} else if (Application.loadedLevelName.Contains ("Forest")) {
			m_Level = LevelSelect.eLevels.LEVEL_FOREST;
		} else if (Application.loadedLevelName.Contains ("City")) {
			m_Level = LevelSelect.eLevels.LEVEL_CITY;
		} else if (Application.loadedLevelName.Contains ("Sky")) {
			m_Level = LevelSelect.eLevels.LEVEL_SKY;
		} else {
			m_Level = LevelSelect.eLevels.LEVEL_ENDLESS;
		}

		if (m_PlayerVehicle != null) {

			switch (m_Level) {

			case LevelSelect.eLevels.LEVEL_TOWN:
				m_PlayerVehicle.m_AutoType = Vehicle.AutoType.AUTO_LAND;
				break;

			case LevelSelect.eLevels.LEVEL_OCEAN:
				// In the ocean level, player bullets pass through the Ground layer. This is a
				// global Physics2D layer setting.
				Physics2D.IgnoreLayerCollision (LayerMask.NameToLayer ("PlayerBullet"), LayerMask.NameToLayer ("Ground"),	true);
				m_PlayerVehicle.m_AutoType = Vehicle.AutoType.AUTO_WATER;
				break;

			case LevelSelect.eLevels.LEVEL_FOREST:
				m_PlayerVehicle.m_AutoType = Vehicle.AutoType.AUTO_LAND;
				break;

			case LevelSelect.eLevels.LEVEL_CITY:
				m_PlayerVehicle.m_AutoType = Vehicle.AutoType.AUTO_LAND;
				break;

			case LevelSelect.eLevels.LEVEL_SKY:
				m_PlayerVehicle.m_AutoType = Vehicle.AutoType.AUTO_SKY;
				break;
			}

			m_PlayerVehicle.Respawn ();
		}

		m_Tutorial = (Tutorial)FindObjectOfType (typeof(Tutorial));

		if (SoundManager.Instance == null) {
			Instantiate (m_SoundManagerPrefab);
		}
	}

	public void DestroyAllBullets(){

		EnemyBullet[] bullets = (EnemyBullet[])FindObjectsOfType (typeof(EnemyBullet));
						
		foreach (EnemyBullet bullet in bullets) {
			
			print (bullet.name);
		}
	}

	public void DestroyAll(){

		DynamicLoader.Instance.DestroyAll ();

		ObjectSpawner[] objects = (ObjectSpawner[])FindObjectsOfType (typeof(ObjectSpawner));
		
		foreach (ObjectSpawner o in objects) {
			Destroy(o.gameObject);
		}

		ExplosionEffect[] effects = (ExplosionEffect[])FindObjectsOfType (typeof(ExplosionEffect));
		
		foreach (ExplosionEffect o in effects) {
			Destroy(o.gameObject);
		}

		EnemyBullet[] bullets = (EnemyBullet[])FindObjectsOfType (typeof(EnemyBullet));
		
		foreach (EnemyBullet o in bullets) {
			Destroy(o.gameObject);
		}
	}
	
	/// <summary>
	/// Kills every DOTween tween, not just this object's, and saves the current level under
	/// "CurrentSelectedLevel".
	/// </summary>
	void OnDestroy()
	{
		DOTween.KillAll (false);
		PlayerPrefs.SetInt( "CurrentSelectedLevel", (int)m_Level );
		PlayerPrefs.Save();
		Instance = null;
	}
	
	/// <summary>
	/// Adds up six stored scores for a level, starting at a fixed id per level. Example: Town reads
	/// ids 3 to 8, and Sky reads 27 to 32. A level with no case, such as Endless, reads ids 0 to 5.
	/// </summary>
	public int GetTotalLevelStars( LevelSelect.eLevels level )
	{
		int levelStartIndex = 0;
		switch( level )
		{
		case LevelSelect.eLevels.LEVEL_TOWN:
			levelStartIndex = 3;
			break;
		case LevelSelect.eLevels.LEVEL_OCEAN:
			levelStartIndex = 9;
			break;
		case LevelSelect.eLevels.LEVEL_FOREST:
			levelStartIndex = 15;
			break;
		case LevelSelect.eLevels.LEVEL_CITY:
			levelStartIndex = 21;
			break;
		case LevelSelect.eLevels.LEVEL_SKY:
			levelStartIndex = 27;
			break;
		}

		int stars = 0;
		for( int i=levelStartIndex; i<levelStartIndex+6; ++i )
		{
			stars += GetLevelScore( i );
		}

		return stars;
	}
	
	/// <summary>
	/// Reads "&lt;id&gt;_score"; a score that was never saved counts as 0.
	/// </summary>
	public int GetLevelScore( int levelId )
	{
		return PlayerPrefs.GetInt( levelId.ToString()+"_score", 0 );
	}
	
	/// <summary>
	/// The key uses the loaded scene's build index, so GetLevelScore finds this score under that
	/// same number.
	/// </summary>
	public void SaveLevelScore( int stars )
	{
		PlayerPrefs.SetInt( Application.loadedLevel.ToString()+"_score", stars );
		PlayerPrefs.Save();
	}
	
	#endregion

	#region Gameplay
		
	public void CollidedWithPlayer( int suicideDamage, DynamicLoader.eObjectName damageObject )
	{
		m_PlayerVehicle.TakeDamage( suicideDamage, damageObject );
	}
	
	/// <summary>
	/// Straight-line distance from the given point to the player vehicle.
	/// </summary>
	public float GetVehicleDistance( Vector3 position )
	{
		return ( position - m_PlayerVehicle.transform.position ).magnitude;
	}
	
	/// <summary>
	/// Cancels a pending Run so the world stays frozen, then stops all motion and the vehicle.
	/// </summary>
	public void Stop()
	{
		CancelInvoke( "Run" );

		StopAllMotion ();

		m_PlayerVehicle.PauseMovement();
	}
	
	/// <summary>
	/// Opposite of Stop. It clears m_Paused but, unlike Resumer, does not change timeScale.
	/// </summary>
	public void Run()
	{
		ResumeAllMotion ();

		m_Paused = false;

		m_PlayerVehicle.ResumeMovement();
	}
	
	/// <summary>
	/// Puts the part back to its starting state before a restart. With the boss active, spawning
	/// stays off; at index 7 the BossActivator respawns too. Otherwise spawning is turned back on.
	/// Spells are removed, the stop trigger is re-armed, and enemies found on ObjectIDCard objects
	/// are killed. Breakers, lock-release objects and collectables on those objects are reset.
	/// </summary>
	public void Reset()
	{
		m_LevelComplete = false;

		m_GameOver = false;
		m_GameFailed = false;

		GUIController.Instance.ShowGUI();

		PartInfo.Instance.BossOff();

		DestroyAllBullets ();
		GUIController.Instance.UpdateHealthBorder (1f);

		DynamicLoader.Instance.Reset ();

		if (m_BossActivated) {
			DynamicLoader.Instance.NoSpawn();

			if(m_CurrentLevelIndex==7)
			{
				BossActivator bossActivator = (BossActivator)FindObjectOfType (typeof(BossActivator));
				bossActivator.Respawn();
			}
		} else {
			DynamicLoader.Instance.YesSpawn();
		}

		Spells[] orbs = (Spells[])FindObjectsOfType(typeof(Spells));
		
		for( int i=0; i<orbs.Length; ++i )
		{
			Destroy( orbs[i].gameObject );
		}

		StopMovementTrigger stopMovementTrigger = (StopMovementTrigger)FindObjectOfType( typeof(StopMovementTrigger) );

		if( stopMovementTrigger != null ){
			stopMovementTrigger.StartMovement();
			stopMovementTrigger.m_Activated = false;
		}

		// ObjectIDCard marks the placed objects. Each component found on one is handled in turn.
		ObjectIDCard[]	idCards = FindObjectsOfType( typeof(ObjectIDCard) ) as ObjectIDCard[];
		for( int i=0; i<idCards.Length; ++i )
		{
			Enemy enemy = idCards[i].GetComponent<Enemy>();
			if( enemy != null )
			{
				enemy.Die();
			}
			
			LockReleaseObject releaseObject = idCards[i].GetComponent<LockReleaseObject>();
			if( releaseObject != null )
			{
				releaseObject.Reset();
			}

			Breaker breaker = idCards[i].GetComponent<Breaker>();
			if( breaker != null )
			{
				breaker.Reset();
			}

			Collectable collectable = idCards[i].GetComponent<Collectable>();
			if( collectable != null )
			{
				collectable.Reset();
			}
		}

		GUIController.Instance.SetLevelText ();

		SpellManager.Instance.RemoveAllSpellsNow ();
		SpellManager.Instance.RefreshSpellButtons ();
	}

	

	/// <summary>
	/// Starts or resumes play through the countdown. Game over makes it do nothing. In a boss fight
	/// the boss unpauses after 3 seconds. Otherwise the vehicle is flagged as started and Run fires
	/// when the countdown ends.
	/// </summary>
	public void PlayClicked(){

		if(m_GameOver){
			return;
		}

		CancelInvoke( "Run" );
		
		GUIController.Instance.ShowGUI();

		FadeToWhite ();

		ScreenTransitionController.Instance.InScreen (ScreenTransitionController.eScreen.NONE);

		ResumeCountDown ();

		if (m_BossActivated) {
			Boss boss = (Boss)FindObjectOfType (typeof(Boss));

			if (boss != null) {
				boss.Invoke ("Unpause", 3);
			}

		} else {

			m_VehicleStarted = true;

			// Invoke waits in scaled time, so multiplying by timeScale makes this 3 real seconds,
			// the length of Resumer.
			Invoke ("Run",3f * Time.timeScale);
		}
	}

	/// <summary>
	/// Brings the player back where they died without resetting the part. It respawns the vehicle,
	/// restores health, runs the countdown and calls Run after 3 real seconds.
	/// </summary>
	public void Continue(){
		FadeToWhite ();

		m_ContinueCount++;

		m_GameOver = false;
		m_GameFailed = false;

		GUIController.Instance.ShowGUI();

		if (m_BossActivated) {
			Boss boss = (Boss)FindObjectOfType (typeof(Boss));
			
			if (boss != null) {
				boss.Invoke ("Unpause", 3);
			}
		}

		FadeToWhite();

		ScreenTransitionController.Instance.InScreen (ScreenTransitionController.eScreen.NONE);

		ResumeCountDown();

		m_PlayerVehicle.Respawn ();
		m_PlayerVehicle.InitAuto ();

		m_PlayerVehicle.FixHealthLevel ();

		CancelInvoke( "Run" );
		Invoke("Run", 3f * Time.timeScale );
	}

	public void PlayAd(){
		AdManager.Instance.ShowVideoAd ();
	}

	public void OnSpellPickComplete(){
	}

	/// <summary>
	/// Restarts the current part after a game over. It hides the tutorial, turns input off,
	/// reverses the explosion and updates analytics. With more than three spells unlocked the
	/// player picks spells first; otherwise the restart starts at once.
	/// </summary>
	public void Retry()
	{

		if (m_Tutorial != null) {
			m_Tutorial.gameObject.SetActive (false);
		}

		Controller.Instance.m_InputEnabled = false;
		Controller.Instance.Hide ();

		m_PlayerVehicle.m_Tweener = null;

		GUIController.Instance.ShowGUI ();

		AutoExplosionEffect.Instance.Implode ();

		int numOfSpells = SpellManager.Instance.GetNumUnlocked ();

		// Here ShowInitialSpellPick opens the workshop. HandleOnChangedSpellPick then runs when
		// the pick changes, through the CraftingLab event.
		if(numOfSpells>3){
				ShowInitialSpellPick();
		} else {
			HandleOnChangedSpellPick();
		}

		ImageColorer[] ics = (ImageColorer[])FindObjectsOfType(typeof(ImageColorer));

		for( int i=0; i<ics.Length; ++i )
		{
			ics[i].StartAction();
		}

		PartInfo.Instance.BossOff ();

		Controller.Instance.m_InputEnabled = false;

		if (AnalyticsManager.Instance != null) {
			AnalyticsManager.Instance.Retry ();
		}
			

		if( SmoothFollow2DInGame.Instance != null ){
			SmoothFollow2DInGame.Instance.Resume();
		}
	}

	public void SetCurrentLevelIndex(){

		m_CurrentLevelIndex = GetCurrentLevelIndex ();
	}
	
	/// <summary>
	/// One-time setup called from Start. It stops the completion effect, starts music and sets the
	/// frame rate and sleep timeout. It loads the part's spawn data, takes the screenshot texture,
	/// places the player and sets the level progress bar.
	/// </summary>
	private void InitGame()
	{
		m_LevelCompleteParticleEffect.Stop ();
		m_LevelCompleteParticleEffect.gameObject.SetActive (false);

		SoundManager.Instance.PlayBGM ();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;
		
		// A negative index means none was set in the scene, so the saved one is used and written
		// back.
		if( m_CurrentLevelIndex < 0 )
		{
			m_CurrentLevelIndex = GetCurrentLevelIndex();
			SetCurrentLevelIndex(m_CurrentLevelIndex);
		}

		// Spawn data is parsed and pooled for every part except index 7.
		if (m_CurrentLevelIndex != 7 && DynamicLoader.Instance!=null) {
			DynamicLoader.Instance.m_CurrentLoadIndex = m_CurrentLevelIndex;
			DynamicLoader.Instance.Parse ();
			DynamicLoader.Instance.FillObjectPool();
		}

		m_ScreenShotTexture = m_ScreenShotMaker.SetScreenShotTexture (m_Level, m_CurrentLevelIndex);

		m_PausetimerText.gameObject.SetActive( false );
		
		if( m_PlayerVehicle != null )
		{
			m_PlayerVehicle.ResetHealth();
		}
		
		if( GUIController.Instance != null )
		{
			GUIController.Instance.SetLevelText();
		}

		PutPlayerOnPosition();
		
		FadeAudio( true );
		
		if( GUIController.Instance != null )
		{
			GUIController.Instance.UpdateHealthBorder( 1f );
		}

		if (m_Level == LevelSelect.eLevels.LEVEL_TOWN && m_CurrentLevelIndex == 0) {
			m_PlayerVehicle.FixHealthLevel();
		} else {
			m_PlayerVehicle.FixHealthLevel ();
		}

		// The BossActivator is switched off for every part but index 7, and only those parts show
		// the progress bar.
		if (m_CurrentLevelIndex != 7) {
			
			BossActivator bossActivator = (BossActivator)FindObjectOfType (typeof(BossActivator));
			
			bossActivator.gameObject.SetActive (false);

			GUIController.Instance.ShowLevelProgressBar ();
		} else {
			GUIController.Instance.HideLevelProgressBar ();
		}
	}

	/// <summary>
	/// Spawns the count text prefab at a world position and gives it the number to show.
	/// </summary>
	public void SpawnText( int count, Vector3 position )
	{
		
		SpawnText st = Instantiate (m_SpawnTextPrefab, position, Quaternion.identity);
		
		st.SetText (count);
	}
	
	/// <summary>
	/// Sets up the part, starts the countdown and decides whether to show the spell pick. Town and
	/// Endless at index 0 skip it and restart right away; every other case opens the workshop.
	/// MoveUpdate then runs every 0.2 seconds.
	/// </summary>
	private void Start()
	{	
		InitGame();

		PlayClicked ();

		if (m_Level == LevelSelect.eLevels.LEVEL_TOWN || m_Level == LevelSelect.eLevels.LEVEL_ENDLESS) {
			if(m_CurrentLevelIndex == 0){
				StopAllMotion();
				HandleOnChangedSpellPick();
			}else{
				ShowInitialSpellPick();
			}
		}else{
			ShowInitialSpellPick();
		}

		CancelInvoke ("MoveUpdate");
		InvokeRepeating ("MoveUpdate", 0, 0.2f);
	}

	/// <summary>
	/// Freezes the world, darkens the menu background and opens the workshop screen for spell
	/// picking.
	/// </summary>
	public void ShowInitialSpellPick(){		
		
		GUIController.Instance.MenuBGFade (1f, 0.5f);

		Stop();

		ScreenTransitionController.Instance.InScreen (ScreenTransitionController.eScreen.WORK_SHOP);
	}

	public float GetLevelProgress(){
		return m_PathValue;
	}

	/// <summary>
	/// Saved part index, 0 when none has been stored yet.
	/// </summary>
	public int GetCurrentLevelIndex()
	{
		return PlayerPrefs.GetInt("LevelIndex", 0);
	}

	public void SetCurrentLevelIndex( int index )
	{
		PlayerPrefs.SetInt("LevelIndex", index);
		PlayerPrefs.Save();
	}
	
	private void Update()
	{

		// Pause the editor when space is released
		if (Input.GetKeyUp (KeyCode.Space)) {
			Debug.Break();
		}

		m_Timer += Time.deltaTime;
	}

	/// <summary>
	/// Starts the boss fight. It restores the vehicle with its maximum health, moves it into the
	/// boss position and saves where it stood. Enemy spawning stops.
	/// </summary>
	public void BossActivate(){ 

		m_PlayerVehicle.AddHealth (m_PlayerVehicle.m_MaxHealth);

		m_PlayerVehicle.BossMove ();

		m_BossActivated = true;

		m_BossSpawnVehiclePosition = m_PlayerVehicle.transform.position;

		PartInfo.Instance.BossOn ();

		DynamicLoader.Instance.NoSpawn ();

		print ("Boss Activated");

	}

	/// <summary>
	/// Moves the player, and the ground under it, back to the start of the part, and resets the
	/// progress span. Spawning is cancelled and comes back after 2 seconds.
	/// </summary>
	public void PutPlayerOnPosition(){

		if (m_Ground != null) {
			m_Ground.Reset();

			Resetter[] resetters = m_Ground.GetComponentsInChildren<Resetter> ();

			for(int i=0; i<resetters.Length; i++){
				resetters[i].Resete();
			}
		}

		float xPosition = 0f;

		m_StartPosition = xPosition; 

		// The span is the part's length from PartInfo plus 100. Example: start 50 and end 1050
		// give an end position of 1100.
		m_EndPosition = PartInfo.Instance.m_InfoDefines[ m_CurrentLevelIndex ].m_EndPosition - PartInfo.Instance.m_InfoDefines[ m_CurrentLevelIndex ].m_StartPosition;

		m_EndPosition += 100f;

		// In a boss fight the player respawns 30 units behind where the boss was activated, not at
		// x 0.
		if (m_BossActivated) {
			xPosition = m_BossSpawnVehiclePosition.x - 30f;
		}

		m_PathValue = 0f;

		// CancelInvoke() with no name cancels every pending invoke on the DynamicLoader before
		// YesSpawn is scheduled.
		if (DynamicLoader.Instance != null) {
			DynamicLoader.Instance.CancelInvoke ();
			DynamicLoader.Instance.Invoke ("YesSpawn", 2f);
		}

		m_PlayerVehicle.StopMovement ();

		Vector3 position = m_PlayerVehicle.transform.position;
		position.x = xPosition;
		m_PlayerVehicle.transform.position = position;

		if (m_Ground != null) {
			position = m_Ground.transform.position;
			// The ground is always placed 100 units behind the player's x.
			position.x = xPosition-100;
			m_Ground.transform.position = position;
		}
	}

	/// <summary>
	/// Called every 0.2 seconds from Start. Example: with the start at 0 and the end at 1100, a
	/// vehicle at x 550 gives progress 0.5. While the boss is active, progress is held at 1 and
	/// spawning is kept off.
	/// </summary>
	public void MoveUpdate(){
		float progress = (m_PlayerVehicle.transform.position.x - m_StartPosition) / (m_EndPosition - m_StartPosition);

		m_PathValue = progress;

		if (m_BossActivated) {
			m_PathValue  = 1;

			DynamicLoader.Instance.NoSpawn();

			return;
		}
	}

	/// <summary>
	/// Ends a part when the vehicle reaches the end. It clears spawned objects, freezes the world,
	/// stops the camera follow and plays the completion effect. After 3.5 seconds the part counts
	/// as won.
	/// </summary>
	public void MoveComplete(){
		GUIController.Instance.HideGUI ();
		DestroyAll();
		StopAllMotion ();

		SmoothFollow2DInGame smoothFollow = (SmoothFollow2DInGame)FindObjectOfType (typeof(SmoothFollow2DInGame));
		smoothFollow.enabled = false;

		m_LevelCompleteParticleEffect.gameObject.SetActive (true);
		m_LevelCompleteParticleEffect.Play ();

		CancelInvoke ("LateGameOver");
		Invoke ("LateGameOver", 3.5f);
	}

	/// <summary>
	/// Freezes all motion for 2 seconds of scaled time and then resumes it.
	/// </summary>
	IEnumerator TrailerAnimator(){

		StopAllMotion ();

		yield return new WaitForSeconds (2f);

		ResumeAllMotion ();
	}

	/// <summary>
	/// Spawns a floating score text. Clamping with min equal to the value itself only caps x: text
	/// past m_BoundRight is pulled back onto it.
	/// </summary>
	public void SpawnText( Vector3 position, string text, float scale, Vector3 moveDir, float time, Color textColor ){
		ScoreText txt = GameObject.Instantiate (m_ScoreTextPrefab, position, Quaternion.identity);

		Vector3 pos = txt.transform.position;

		pos.x = Mathf.Clamp( pos.x, pos.x, m_BoundRight.transform.position.x );

		txt.transform.position = pos;

		txt.SetText (text, scale, moveDir, time, textColor);
	}

	/// <summary>
	/// Unlock and completion flags are stored under keys of the form "&lt;enum
	/// name&gt;_&lt;index&gt;_UNLOCKED" or "_COMPLETED", with 1 for set and 0 or no key for unset.
	/// </summary>
	public bool isLevelUnlocked( LevelSelect.eLevels level, int levelIndex ){
		return PlayerPrefs.GetInt (level.ToString () + "_" + levelIndex + "_UNLOCKED", 0) == 1;
	}

	public void UnlockLevel( LevelSelect.eLevels level, int levelIndex ){
		PlayerPrefs.SetInt (level.ToString () + "_" + levelIndex + "_UNLOCKED", 1);
		PlayerPrefs.Save ();
	}

	public void LockLevel( LevelSelect.eLevels level, int levelIndex ){
		PlayerPrefs.SetInt (level.ToString () + "_" + levelIndex + "_UNLOCKED", 0);
		PlayerPrefs.Save ();
	}

	public bool isLevelComplete( LevelSelect.eLevels level, int levelIndex ){
		return PlayerPrefs.GetInt (level.ToString () + "_" + levelIndex + "_COMPLETED", 0) == 1;
	}

	public void UncompleteLevel( LevelSelect.eLevels level, int levelIndex ){
		PlayerPrefs.SetInt (level.ToString () + "_" + levelIndex + "_COMPLETED", 0);
		PlayerPrefs.Save ();
	}

	public void CompleteLevel( LevelSelect.eLevels level, int levelIndex ){
		PlayerPrefs.SetInt (level.ToString () + "_" + levelIndex + "_COMPLETED", 1);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Shares the screenshot texture made in InitGame along with a fixed message.
	/// </summary>
	public void Share(){
		SPShareUtility.ShareMedia( "Share SamOsa", "Just shot some enemies to the ground!" +
			"\tPlay SamOsa, download now: " +
			"https://play.google.com/store/apps/details?id=com.example.samosa", m_ScreenShotTexture);

	}

	IEnumerator HealthRegen(){
		yield return new WaitForSeconds (1f);
	}
	void LateUpdate()
	{
	}

	#endregion

}
