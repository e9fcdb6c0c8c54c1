/*
 * Plays game audio in response to EventBroadcaster events, which are attached in OnEnable and
 * detached in OnDisable. One-shot effects use this object's own AudioSource, while background
 * music and background firing run on two assigned sources. Music follows the isMusic flag. The
 * isSound flag gates the firing, air strike, enemy firing and resume sounds, but the pause, game
 * over, level complete, popup, kill and reload effects play regardless of it.
 */
using UnityEngine;
using System;

public class SoundManager : MonoBehaviour {

	public AudioClip M9Sound;
	public AudioClip M16Sound;
	public AudioClip AK47Sound;
	public AudioClip killSound;
	public AudioClip AirStrikeSound;
	public AudioClip PopupSound1;
	public AudioClip PopupSound2;
	public AudioSource backgroundMusic;
	public AudioSource backgroundFiringSound;
	public AudioClip reloadGunSound;
	public AudioClip reloadSpeechSound;

	void Start () {
		PlayBackgroundSound ();
	}
	
	void OnEnable()
	{
		EventBroadcaster.Firing_Event 				+= HandleFiring_Event;
		EventBroadcaster.GamePaused_Event 			+= HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event 			+= HandleGameResumed_Event;
		EventBroadcaster.EnemyFiringStarted_Event 	+= HandleEnemyFiringStarted_Event;
		EventBroadcaster.LevelCompleted_Event 		+= HandleLevelCompleted_Event;
		EventBroadcaster.GameOver_Event 			+= HandleGameOver_Event;
		EventBroadcaster.AirStrikeButtonClicked_Event += HandleAirStrikeButtonClicked_Event;
		EventBroadcaster.Settings_Music_Button_Clicked_Event += HandleSettings_Music_Button_Clicked_Event;
		EventBroadcaster.GunReload_Event 			+= HandleGunReload_Event;
		EventBroadcaster.Enemy_killed_Event 		+= HandleEnemy_killed_Event;
		EventBroadcaster.Popup_Event 				+= HandlePopup_Event;
	}

	void HandleGunReload_Event ()
	{
		Debug.Log ("sound played");
		// audio is this component's AudioSource, and PlayOneShot lets several clips overlap on it.
		audio.PlayOneShot (reloadGunSound);
	}

	void OnDisable()
	{
		EventBroadcaster.Firing_Event 				-= HandleFiring_Event;
		EventBroadcaster.GamePaused_Event 			-= HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event 			-= HandleGameResumed_Event;
		EventBroadcaster.EnemyFiringStarted_Event 	-= HandleEnemyFiringStarted_Event;
		EventBroadcaster.LevelCompleted_Event 		-= HandleLevelCompleted_Event;
		EventBroadcaster.GameOver_Event 			-= HandleGameOver_Event;
		EventBroadcaster.AirStrikeButtonClicked_Event -= HandleAirStrikeButtonClicked_Event;
		EventBroadcaster.Settings_Music_Button_Clicked_Event -= HandleSettings_Music_Button_Clicked_Event;
		EventBroadcaster.GunReload_Event 			-= HandleGunReload_Event;
		EventBroadcaster.Enemy_killed_Event 		-= HandleEnemy_killed_Event;
		EventBroadcaster.Popup_Event 				-= HandlePopup_Event;

	}

	void HandlePopup_Event ()
	{
		audio.PlayOneShot (PopupSound2);
	}

	void HandleEnemy_killed_Event ()
	{
		audio.PlayOneShot (killSound);
	}

	void HandleReload_ButtonClickedEvent ()
	{
		audio.PlayOneShot (reloadGunSound);
	}

	void HandleSettings_Music_Button_Clicked_Event ()
	{
		// Matches the music to the current isMusic value instead of toggling it, so repeated
		// events leave it consistent.
		if (MainGame.Instance.Game.isMusic)
		{
			backgroundMusic.Play ();
		}
		else
		{
			backgroundMusic.Stop ();
			
		}
	}

	void HandleAirStrikeButtonClicked_Event ()
	{
		// The background firing loop stops before the air strike clip plays, and with sound off
		// neither happens.
		if (MainGame.Instance.Game.isSound) {
			backgroundFiringSound.Stop ();
			audio.PlayOneShot (AirStrikeSound);
		}
	}

	void HandleGameOver_Event ()
	{
		audio.PlayOneShot (PopupSound1);
		backgroundFiringSound.Stop ();
	}

	void HandleLevelCompleted_Event ()
	{
		audio.PlayOneShot (PopupSound1);
		backgroundFiringSound.Stop ();
	}

	void HandleEnemyFiringStarted_Event ()
	{
		// The isPlaying check stops repeated enemy firing events from restarting the loop from the
		// beginning.
		if (!backgroundFiringSound.isPlaying && MainGame.Instance.Game.isSound) {
			backgroundFiringSound.Play ();
		}
	}

	/// <summary>
	/// With sound off nothing plays here, so the firing loop that stopped on pause stays silent
	/// after resuming.
	/// </summary>
	void HandleGameResumed_Event ()
	{
		if (MainGame.Instance.Game.isSound) {
			audio.PlayOneShot (PopupSound1);
			backgroundFiringSound.Play ();
		}
	}

	void HandleGamePaused_Event ()
	{
		backgroundFiringSound.Stop ();
		audio.PlayOneShot (PopupSound1);
	}

	void HandleFiring_Event ()
	{
		if (MainGame.Instance.Game.isSound) {
			// Picks the clip by current gun type: Gun1 uses M9Sound, Gun2 uses AK47Sound and Gun3
			// uses M16Sound. No clip starts while the AudioSource reports that it is playing.
			if (MainGame.Instance.CurrentGun.Type == GunType.Gun1 && !audio.isPlaying) {
				audio.PlayOneShot (M9Sound);

			} else if (MainGame.Instance.CurrentGun.Type == GunType.Gun2 && !audio.isPlaying) {
				audio.PlayOneShot (AK47Sound);
			} else if (MainGame.Instance.CurrentGun.Type == GunType.Gun3 && !audio.isPlaying) {
				audio.PlayOneShot (M16Sound);
			}
		}
	}

	void Update () {
	}

	/// <summary>
	/// Starts the music only when it is enabled; otherwise the music setting event can start it
	/// later.
	/// </summary>
	void PlayBackgroundSound()
	{
		if (MainGame.Instance.Game.isMusic) {
			backgroundMusic.Play();
		}
	}
}
