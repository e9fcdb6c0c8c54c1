/*
 * Central hub for game events, with one static event per signal and a public instance method that
 * raises it. Senders find the object named EventBroadcaster and call a method; listeners subscribe
 * to the static event directly and need no reference to this object. Every method invokes its
 * event with no null check, so at least one handler must be subscribed when it is called. With
 * none, the event is null and the call throws NullReferenceException.
 */
using UnityEngine;

public class EventBroadcaster : MonoBehaviour {

/// <summary>
/// All events share this signature with no arguments, so listeners read any data, such as player
/// health, from MainGame.Instance.
/// </summary>
public delegate void EventAction();
public static event EventAction TouchDown_Click_Event;
public static event EventAction Enemy_killed_Event;
public static event EventAction Enemy_Bullet_HitPlayerEvent;
public static event EventAction BulletHitEnemy_Event;
public static event EventAction Headshot_Event;
public static event EventAction Fire_Button_Click_Event;
public static event EventAction Firing_Event;
public static event EventAction SwapGun_Click_Event;
public static event EventAction SwapGun_Event;
public static event EventAction Reload_ButtonClickedEvent;
public static event EventAction GunReload_Event;
public static event EventAction AirStrikeButtonClicked_Event;
public static event EventAction GameOver_Event;
public static event EventAction GamePaused_Event;
public static event EventAction GameResumed_Event;
public static event EventAction LevelCompleted_Event;
public static event EventAction HideButtonClicked_Event;
public static event EventAction HealthPackButtonClicked_Event;
public static event EventAction UpadteHealthPack_Event;
public static event EventAction SniperViewButtonClicked_Event;
public static event EventAction EnemyFiringStarted_Event;
public static event EventAction GameTimeOver_Event;
public static event EventAction Settings_Music_Button_Clicked_Event;
public static event EventAction Popup_Event;

	void Start () {
	
	}
	
	void Update () {
	}

    public void EnemyFiringStarted(){
        EnemyFiringStarted_Event();
    }

    /// <summary>
    /// One raise reaches every live enemy and GameController's stock count at the same time.
    /// </summary>
    public void AirStrike()
    {
        AirStrikeButtonClicked_Event();
    }
    
	public void GamePaused(){
		GamePaused_Event();
	}

	public void GameResumed(){
		GameResumed_Event();
	}

	public void GameOver(){
		GameOver_Event();
	}

	public void ReloadButtonClicked(){
		Reload_ButtonClickedEvent();
	}

	public void GunReloadEvent(){
		GunReload_Event();
	}

	public void LevelCompleted(){
		LevelCompleted_Event();
	}

    public void HeadShot()
    {
        Headshot_Event();
    }

	public void BulletHitEnemy(){
		BulletHitEnemy_Event();
	}

	public void SwapGunButtonClicked(){
		SwapGun_Click_Event ();
	}

	public void SwapGun(){
		SwapGun_Event ();
	}

	public void FireButtonClicked(){
		Fire_Button_Click_Event ();
	}

	/// <summary>
	/// Raised by GameController once a fire click passes its checks; enemies cast their hit ray and
	/// GameController counts the bullet.
	/// </summary>
	public void FiringEvent(){
		Firing_Event ();
	}	

	public void EnemyKilled(){
		Enemy_killed_Event ();
	}
	
	public void ButtonPressed(){
		TouchDown_Click_Event ();
	}
	
	public void EnemyBulletHitPlayer(){
		Enemy_Bullet_HitPlayerEvent ();
	}

	public void HideButtonClicked(){
		HideButtonClicked_Event ();
	}

	public void SniperViewClicked(){
		SniperViewButtonClicked_Event ();
	}

	public void HealthPackButtonClicked(){
		HealthPackButtonClicked_Event ();
	}

	public void UpdateHealthBar(){
		UpadteHealthPack_Event ();
	}

	public void GameTimeOver(){
		GameTimeOver_Event ();
	}

	public void SettingMusicButtonClicked(){
		Settings_Music_Button_Clicked_Event ();
	}

	public void PopupEvent(){
		Popup_Event();
	}



}
