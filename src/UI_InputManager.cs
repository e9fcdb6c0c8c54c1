/*
 * Turns HUD presses into game actions by raycasting through hudCamera and checking the tag hit.
 * Fire and Reload are read from every touch, the other buttons from a mouse-button press. Gameplay
 * actions go to the component on the object named EventBroadcaster and are blocked while
 * IsPopupActive is true. Popup buttons such as Retry, Continue, Home and Resume are not blocked,
 * so they work while paused or after the game ends.
 */
using UnityEngine;

public class UI_InputManager : MonoBehaviour {

	public Camera hudCamera;
	private Ray ray;
	private RaycastHit hit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
		{
			// Touches are not filtered by phase, so a held touch sends Fire or Reload on every
			// frame it stays over the button.
			for(int i=0; i<Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				ray = hudCamera.ScreenPointToRay(touch.position);
				if(Physics.Raycast(ray, out hit))
				{
					
					if(hit.collider.transform.tag == "FireButton")
					{
						if(!IsPopupActive())
							GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().FireButtonClicked();
					}
					if(hit.collider.transform.tag == "ReloadButton")
					{
						if(!IsPopupActive())
							GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().ReloadButtonClicked();
					}
				}
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.transform.tag == "SwapGunButton")
				{
					if(!IsPopupActive())
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().SwapGunButtonClicked();
				}
				if(hit.collider.transform.tag == "PauseButton")
				{
					if(!IsPopupActive())
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GamePaused();
				}
				// Always restarts Environment1, whatever level is being played.
				if(hit.transform.tag == "RetryButton")
				{
					Application.LoadLevel("Environment1");
				}
				// Air strike and health kit need an owned count above zero as well as no popup.
				if(hit.transform.tag == "AirStrikeButton")
				{
					if(MainGame.Instance.Player.storeItems[ItemType.Airstrike].count > 0)
					{
						if(!IsPopupActive())
							GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().AirStrike();
					}
				}
				if(hit.transform.tag == "HealthKitButton")
				{
					if(MainGame.Instance.Player.storeItems[ItemType.HealthKit].count > 0)
					{
						if(!IsPopupActive())
							GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().HealthPackButtonClicked();
					}
				}
				if(hit.transform.tag == "ContinueButton")
				{
					Application.LoadLevel("LevelSelection");
				}
				// Clears the pause, game-over and level-complete flags, and sets time running again,
				// so they do not carry into the menus and the next game.
				if(hit.collider.transform.tag == "HomeButton")
				{
					MainGame.Instance.Game.isGamePaused = false;
					MainGame.Instance.Game.isGameOver = false;
					MainGame.Instance.Game.isLevelCompleted = false;
					Time.timeScale = 1;
					Application.LoadLevel("MainMenu");
				}
				// Not gated by IsPopupActive, since the pause flag it checks would block resuming.
				if(hit.transform.tag == "ResumeButton")
				{
					GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameResumed();
				}
			}
		}
	}
	
	/// <summary>
	/// True when the game is paused, over, or its level is completed.
	/// </summary>
	private bool IsPopupActive()
	{
		if(MainGame.Instance.Game.isGamePaused || MainGame.Instance.Game.isGameOver || MainGame.Instance.Game.isLevelCompleted)
		{
			return true;
		}
		else return false;
	}
}
