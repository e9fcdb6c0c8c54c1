/*
 * Updates the swap-gun HUD. Start counts unlocked guns and shows the disabled container sprite if
 * there is exactly one. While enabled, the component listens to SwapGun_Event and shows the icon
 * for the current gun type.
 */
using UnityEngine;

public class SwapGunIconsScript : MonoBehaviour {

	public GameObject swapGunContainer;
	public Sprite swapGunContainer_Disabled;
	private SpriteRenderer spriteRenderer;
	public GameObject gun1_icon;
	public GameObject gun2_icon;
	public GameObject gun3_icon;

	void Start()
	{
		int count = 0;
		if(MainGame.Instance.GunsDictionary != null)
		{
			if(MainGame.Instance.GunsDictionary.Count > 0)
			{
				foreach(Gun gun in MainGame.Instance.GunsDictionary.Values)
				{
					if(!gun.IsLocked)
					{
						count ++;
					}
				}
			}
		}

		// A null or empty gun dictionary leaves count at 0, so the normal sprite stays.
		if(count == 1)
		{
			swapGunContainer.GetComponent<SpriteRenderer>().sprite = swapGunContainer_Disabled;
		}
	}


	void OnEnable()
	{
		EventBroadcaster.SwapGun_Event += HandleSwapGun_Event;
	}

	void OnDisable ()
	{
		EventBroadcaster.SwapGun_Event -= HandleSwapGun_Event;
	}

	void HandleSwapGun_Event ()
	{
		// All icons are hidden first, so only the icon matching the current type stays shown.
		gun1_icon.SetActive(false);
		gun2_icon.SetActive(false);
		gun3_icon.SetActive(false);
		if(MainGame.Instance.CurrentGun.Type == GunType.Gun1)
		{
			gun1_icon.SetActive(true);
		}
		if(MainGame.Instance.CurrentGun.Type == GunType.Gun2)
		{
			gun2_icon.SetActive(true);
		}
		if(MainGame.Instance.CurrentGun.Type == GunType.Gun3)
		{
			gun3_icon.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
