/*
 * Toggles sound and music from clicks on tagged buttons. Each click flips the shared game flag,
 * saves it as 1 or 0 in PlayerPrefs and redraws the on/off buttons. Start draws the buttons from
 * the current flags.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

	public GameObject sound_on_button;
	public GameObject sound_off_button;
	public GameObject music_on_button;
	public GameObject music_off_button;

	private Ray ray;
	private RaycastHit hit;

	// Use this for initialization
	void Start () {
		ResetButtons ();
	}
	
	void Update () {

		if (Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				
				if (hit.collider.transform.tag == "MusicButton")
				{
					MainGame.Instance.Game.isMusic = MainGame.Instance.Game.isMusic ? false : true;				
					PlayerPrefs.SetInt (Constants.PLAYER_PREF_MUSIC, MainGame.Instance.Game.isMusic? 1:0);
					PlayerPrefs.Save();
					ResetButtons();

					// Runs after the flag is flipped and saved, so anything that reads isMusic in
					// response sees the new value. The broadcaster object is looked up by name on
					// every click.
					GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster>().SettingMusicButtonClicked() ;

				}
				
				if (hit.collider.transform.tag == "SoundButton")
				{
					MainGame.Instance.Game.isSound = MainGame.Instance.Game.isSound ? false : true;				
					PlayerPrefs.SetInt (Constants.PLAYER_PREF_SOUND, MainGame.Instance.Game.isSound? 1:0);
					PlayerPrefs.Save();
					ResetButtons();
				}
				
				
			}
		}
	
	}

	/// <summary>
	/// Clears all four buttons, then activates exactly one of each pair, so an on button and its
	/// off button are never shown together.
	/// </summary>
	void ResetButtons()
	{
		sound_on_button.SetActive (false);
		sound_off_button.SetActive (false);
		music_on_button.SetActive (false);
		music_off_button.SetActive (false);
			
		if (MainGame.Instance.Game.isSound) {
			sound_on_button.SetActive (true);
		} else {
			sound_off_button.SetActive (true);
		}
		
		if (MainGame.Instance.Game.isMusic) {
			music_on_button.SetActive (true);
		} else {
			music_off_button.SetActive (true);
		}
		
	}
}
