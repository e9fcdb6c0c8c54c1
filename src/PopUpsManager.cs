/*
 * Shows one of three popups in response to broadcast game events. Game over, paused and level
 * completed each activate their own popup, and resuming hides them all. The handlers are attached
 * in OnEnable and detached in OnDisable, so a disabled manager ignores the events.
 */
using UnityEngine;

public class PopUpsManager : MonoBehaviour {

	public GameObject gameOverPopup;
	public GameObject gamePausedPopup;
	public GameObject levelCompletedPopup;

	enum PopupType
	{
		GameOver,
		GamePaused,
		LevelCompleted

	};

	void Start () {

	}

	void OnEnable()
	{
		EventBroadcaster.GameOver_Event += HandleGameOver_Event;
		EventBroadcaster.GamePaused_Event += HandleGamePaused_Event;
		EventBroadcaster.LevelCompleted_Event += HandleLevelCompleted_Event;
		EventBroadcaster.GameResumed_Event += HandleGameResumed_Event;
	}

	void OnDisable()
	{
		EventBroadcaster.GameOver_Event -= HandleGameOver_Event;
		EventBroadcaster.GamePaused_Event -= HandleGamePaused_Event;
		EventBroadcaster.LevelCompleted_Event -= HandleLevelCompleted_Event;
		EventBroadcaster.GameResumed_Event -= HandleGameResumed_Event;
	}

	void HandleLevelCompleted_Event ()
	{
		ShowPopup(PopupType.LevelCompleted);
	}

	void HandleGamePaused_Event ()
	{
		ShowPopup(PopupType.GamePaused);
	}

	void HandleGameOver_Event ()
	{
		ShowPopup(PopupType.GameOver);
	}

	void HandleGameResumed_Event ()
	{
		DisableAllPopups();
	}



	/// <summary>
	/// Every popup is hidden first, so at most one is visible. For example, a pause followed by a
	/// game over leaves only the game over popup showing.
	/// </summary>
	void ShowPopup(PopupType type)
	{
		DisableAllPopups();
		switch (type) {
		case PopupType.GameOver:
			gameOverPopup.SetActive(true);
			break;
		case PopupType.GamePaused:
			gamePausedPopup.SetActive(true);
			break;
		case PopupType.LevelCompleted:
			levelCompletedPopup.SetActive(true);
			break;
		}
	}


		
	void DisableAllPopups()
	{
		gameOverPopup.SetActive (false);
		gamePausedPopup.SetActive (false);
		levelCompletedPopup.SetActive (false);
	}




}
