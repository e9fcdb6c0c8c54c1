/*
 * Shows the current gun's remaining rounds each frame, read from the MainGame singleton. While the
 * clip is empty it runs a looping punch-scale on the counter and shows the reload animation.
 */
using UnityEngine;

public class BulletsCountTextScript : MonoBehaviour {

	public GameObject bulletsCountContainer;
	public TextMesh bulletCountText;
	public GameObject reloadTextAnimation;
	private int fireCount;
	private bool animationStarted;

	void Start () {

	}

	void OnEnable()
	{
		EventBroadcaster.Firing_Event += HandleFiring_Event;
	}
	
	void OnDisable()
	{
		EventBroadcaster.Firing_Event -= HandleFiring_Event;
	}

	void HandleFiring_Event ()
	{
		fireCount += 1;
	}
	
	// Update is called once per frame
	void Update () {

		// Throws NullReferenceException unless MainGame.SetCurrentGun was called first.
		bulletCountText.text = "x " + (MainGame.Instance.CurrentGun.ClipSize - MainGame.Instance.CurrentGun.NumberOfBulletsFired).ToString();

		float scale = 0.9f;
		if(MainGame.Instance.CurrentGun.ClipSize - MainGame.Instance.CurrentGun.NumberOfBulletsFired <= 0)
		{
			// The flag keeps the looping punch from restarting every frame while the clip stays
			// empty, and it clears once rounds return.
			if(animationStarted == false)
			{
				iTween.PunchScale(bulletsCountContainer,iTween.Hash("x", scale, "y", scale, "z", scale, "looptype", "loop", "speed", 4));
				animationStarted = true;
				reloadTextAnimation.SetActive(true);
			}
		}
		else
		{
			reloadTextAnimation.SetActive(false);

			animationStarted = false;
			scale = 1.0f;
			// This runs on every non-empty frame and issues a fresh scale-to-1 tween each time.
			iTween.ScaleTo(bulletsCountContainer,iTween.Hash("x",scale, "y", scale , "z", scale));
		}
	}
}
