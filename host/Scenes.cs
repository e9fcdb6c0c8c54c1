/*
 * Builds each scene's objects in code. Register maps every scene name to a builder, and
 * Engine.LoadScene runs that builder while Engine.building is set, so Awake and OnEnable reach the
 * scripts only after the whole scene exists. Builders create objects with Obj, give clickable ones
 * a collider and a tag through Button, attach scripts with Add and assign their public fields
 * directly. Scripts such as MainMenu tell clicks apart by the hit collider's tag, so a Button's
 * tag, by default its name, is what they test; names also let the host's click and touch commands
 * find an object. Objects built inactive, such as popups and the level's Prefabs, get no Awake
 * until something activates them.
 */
using UnityEngine;

/// <summary>
/// What the Unity scene files and their Inspector values held: each scene's objects with the
/// scripts attached and their public fields wired; art and sound are blank placeholders. Clicks are
/// rays along +z, so menus lie at z 0 with popups in front, the levels' HUD at z -50 to -60 beside
/// the 3D world (x 100 to 125), the enemies' slots ahead of the Spawner (near at z 20, far up at
/// z 50). Prefabs lie under an inactive Prefabs object until instantiated.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The Loading scene holds nothing but its controller object; registering a name again
		// replaces its earlier builder.
		Engine.AddScene("Loading", () => Add<GameLoadController>(Obj("GameLoadController")));
		Engine.AddScene("MainMenu", MainMenuScene);
		Engine.AddScene("LevelSelection", LevelSelectionScene);
		Engine.AddScene("Store", StoreScene);
		Engine.AddScene("StoreGuns", StoreGunsScene);
		Engine.AddScene("BuyCoinsScene", BuyCoinsScene);
		Engine.AddScene("Stats", StatsScene);
		Engine.AddScene("Environment1", LevelScene);
		Engine.AddScene("Environment2", LevelScene);
		Engine.AddScene("Environment3", LevelScene);
		Engine.AddScene("Samples", SamplesScene);
	}

	/// <summary>
	/// Parenting happens before the position is set, so x, y and z are local to the parent:
	/// Button(yes, -1.5, -1, 0, popup) under a popup at z -10 lands at world (-1.5, -1, -10).
	/// </summary>
	static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>An object with a Collider, tagged with its name unless another tag is given.</summary>
	static GameObject Button(string name, float x, float y, float z = 0f, GameObject parent = null, string tag = null)
	{
		GameObject go = Obj(name, x, y, z, parent);
		// A null tag falls back to the name; passing "Untagged" gives a collider that carries no
		// button tag, while the host can still find it by name.
		go.tag = tag ?? name;
		Add<Collider>(go);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	static TextMesh Text(string name, float x, float y, float z = 0f, GameObject parent = null)
	{
		return Add<TextMesh>(Obj(name, x, y, z, parent));
	}

	static Camera Cam(string name, string tag = "Untagged")
	{
		// At z -100 the camera sits behind every object built here, since its rays start at its
		// own depth and run along +z; a camera left "Untagged" is never returned by Camera.main.
		GameObject go = Obj(name, 0f, 0f, -100f);
		go.tag = tag;
		return Add<Camera>(go);
	}

	static GameObject Hidden(GameObject go)
	{
		// Returns the object so creation and deactivation fit in one expression; its scripts get
		// no Awake until something activates it.
		go.SetActive(false);
		return go;
	}

	static AudioClip Clip(string name, float length)
	{
		// The length decides how long an AudioSource reports the clip as playing, for example 0.15
		// seconds for one gun shot.
		return new AudioClip { name = name, length = length };
	}

	/// <summary>An inactive popup in front of the menu, with its two buttons.</summary>
	static GameObject Popup(string name, string yes, string no)
	{
		// At z -10 the popup lies between the camera and the menu at z 0; its two buttons sit 1.5
		// units left and right of its centre, one unit down.
		GameObject popup = Obj(name, 0f, 0f, -10f);
		Button(yes, -1.5f, -1f, 0f, popup);
		Button(no, 1.5f, -1f, 0f, popup);
		return Hidden(popup);
	}

	static void EventBroadcasterAndSound()
	{
		// Shared by the main menu and every level. The SoundManager object carries its own
		// AudioSource plus two child sources for music and firing; setting loop on both makes Play
		// keep them sounding until Stop.
		Add<EventBroadcaster>(Obj("EventBroadcaster"));
		GameObject go = Obj("SoundManager");
		Add<AudioSource>(go);
		SoundManager sound = Add<SoundManager>(go);
		sound.backgroundMusic = Add<AudioSource>(Obj("BackgroundMusic", 0f, 0f, 0f, go));
		sound.backgroundMusic.clip = Clip("BackgroundMusic", 60f);
		sound.backgroundFiringSound = Add<AudioSource>(Obj("BackgroundFiring", 0f, 0f, 0f, go));
		sound.backgroundFiringSound.clip = Clip("BackgroundFiring", 60f);
		sound.backgroundMusic.loop = sound.backgroundFiringSound.loop = true;
		sound.M9Sound = Clip("M9Sound", 0.15f);
		sound.M16Sound = Clip("M16Sound", 0.15f);
		sound.AK47Sound = Clip("AK47Sound", 0.15f);
		sound.killSound = Clip("killSound", 0.5f);
		sound.AirStrikeSound = Clip("AirStrikeSound", 1f);
		sound.PopupSound1 = Clip("PopupSound1", 0.3f);
		sound.PopupSound2 = Clip("PopupSound2", 0.3f);
		sound.reloadGunSound = Clip("reloadGunSound", 0.5f);
		sound.reloadSpeechSound = Clip("reloadSpeechSound", 0.5f);
	}

	static void MainMenuScene()
	{
		// Tagged MainCamera because MainMenu raycasts from Camera.main, which would otherwise be
		// null here.
		Cam("Main Camera", "MainCamera");
		EventBroadcasterAndSound();
		Settings settings = Add<Settings>(Obj("Settings"));
		// Each on/off pair shares one spot and one tag, so a click there reports the same tag
		// whichever of the two is hit.
		settings.sound_on_button = Button("sound_on_button", -4f, 4f, 0f, null, "SoundButton");
		settings.sound_off_button = Button("sound_off_button", -4f, 4f, 0f, null, "SoundButton");
		settings.music_on_button = Button("music_on_button", -2f, 4f, 0f, null, "MusicButton");
		settings.music_off_button = Button("music_off_button", -2f, 4f, 0f, null, "MusicButton");
		Add<RemoveAdsScript>(Obj("RemoveAdsScript")).removeAdsButton = Button("RemoveAds", 4f, 4f);
		Add<MainMenu>(Obj("MainMenu"));
		// These names become the tags MainMenu's Update compares to load LevelSelection, Store or
		// Stats.
		Button("PlayButton", 0f, 0f);
		Button("StoreButton", 0f, -2f);
		Button("StatsButton", 0f, -4f);
	}

	static void LevelSelectionScene()
	{
		Cam("Main Camera", "MainCamera");
		TopMenu top = Add<TopMenu>(Obj("TopMenu"));
		top.playerCoinsText = Text("playerCoinsText", -6f, 6f);
		top.levelsCountText = Text("levelsCountText", 6f, 6f);
		top.disableBlocks = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Two rows of five, 4 units apart: i % 5 picks the column and i < 5 the row, so i = 7
			// gives button "8" at (0, -2). Each lock sits one unit nearer the camera at the same
			// x, y; all level buttons share the LevelButton tag, so only their names tell levels
			// apart.
			float x = -8f + i % 5 * 4f, y = i < 5 ? 2f : -2f;
			Button((i + 1).ToString(), x, y, 0f, null, "LevelButton");
			top.disableBlocks[i] = Button("lock" + (i + 1), x, y, -1f, null, "Untagged");
		}
	}

	static void StoreScene()
	{
		// No object in this scene gets the MainCamera tag, so Camera.main is null here and the
		// store scripts get the HUD camera through their hudCamera fields.
		Camera hud = Cam("HUD Camera");
		Store1Controller store = Add<Store1Controller>(Obj("Store1Controller"));
		store.hudCamera = hud;
		store.healthPackGameObject = Obj("HealthPackPanel");
		// Price and quantity texts and the buy button are children of their panel, so moving or
		// deactivating a panel takes them along.
		store.healthPackPriceText = Text("healthPackPriceText", -2f, 1f, 0f, store.healthPackGameObject);
		store.healthPackBuyQunatityText = Text("healthPackBuyQunatityText", 2f, 1f, 0f, store.healthPackGameObject);
		Button("Buy_HealthKitButton", 0f, -1f, 0f, store.healthPackGameObject);
		store.airStrikeGameObject = Obj("AirStrikePanel");
		store.airStrikePriceText = Text("airStrikePriceText", -2f, 1f, 0f, store.airStrikeGameObject);
		store.airStrikeBuyQuantityText = Text("airStrikeBuyQuantityText", 2f, 1f, 0f, store.airStrikeGameObject);
		Button("Buy_AirStrikeButton", 0f, -1f, 0f, store.airStrikeGameObject);
		store.playerHealthPackCountText = Text("playerHealthPackCountText", 4f, 6f);
		store.playerAirStrikeCountText = Text("playerAirStrikeCountText", 6f, 6f);
		// Both confirmation popups use the names YesButton and NoButton, so those names occur
		// twice in this scene.
		store.healthKitConfirmationPopup = Popup("HealthKitConfirmationPopup", "YesButton", "NoButton");
		store.airStrikeConfirmationPopup = Popup("AirStrikeConfirmationPopup", "YesButton", "NoButton");
		store.notEnoughCoinsPopup = Popup("NotEnoughCoinsPopup", "BuyMoreCoins_YesButton", "BuyMoreCoins_NoButton");
		// This script sits on a popup built inactive, so its Awake and OnEnable come only when the
		// popup is activated.
		Add<NotEnoughCoinsPopupScript>(store.notEnoughCoinsPopup).hudCamera = hud;
		Button("BackButton", -8f, 6f);
		Button("HeathKitButton_StoreMenu", -8f, 2f);
		Button("AirStrikeButton_StoreMenu", -8f, 0f);
		Button("GunsButton_StoreMenu", -8f, -2f);
		Add<StoreBottomBarSmoothMovement>(Button("BottomDescriptionBar", 0f, -8f)).hudCamera = hud;
	}

	static void StoreGunsScene()
	{
		// Unlike the Store, this scene has both a HUD camera and a MainCamera-tagged one.
		Camera hud = Cam("HUD Camera");
		Cam("Main Camera", "MainCamera");
		GunSelectionStore store = Add<GunSelectionStore>(Obj("GunSelectionStore"));
		store.hudCamera = hud;
		GameObject[] models = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// All three models share the spot (0, 2), untagged, each with its own
			// SmoothRotationScript; the clickable Gun1 to Gun3 buttons below sit at x -2, 0 and 2.
			models[i] = Button("gun" + (i + 1), 0f, 2f, 0f, null, "Untagged");
			Add<SmoothRotationScript>(models[i]);
			Button("Gun" + (i + 1), -2f + 2f * i, -4f);
		}
		store.gun1 = models[0];
		store.gun2 = models[1];
		store.gun3 = models[2];
		// The locks cover the Gun2 and Gun3 buttons one unit nearer the camera; built with Obj,
		// they have no collider for raycasts to hit.
		store.gun2_lock = Obj("gun2_lock", 0f, -4f, -1f);
		store.gun3_lock = Obj("gun3_lock", 2f, -4f, -1f);
		store.BuyButton = Button("BuyButton", 6f, -2f);
		store.priceText = Text("priceText", 6f, 6f);
		store.clipSize = Text("clipSize", 6f, 5f);
		store.recoileStability = Text("recoileStability", 6f, 4f);
		store.accuracy = Text("accuracy", 6f, 3f);
		store.range = Text("range", 6f, 2f);
		store.reloadSpeed = Text("reloadSpeed", 6f, 1f);
		store.damage = Text("damage", 6f, 0f);
		store.confirmationPopup = Popup("ConfirmationPopup", "YesButton", "NoButton");
		store.notEnoughCoinsPopup = Popup("NotEnoughCoinsPopup", "BuyMoreCoins_YesButton", "BuyMoreCoins_NoButton");
		Button("BackButton", -8f, 6f);
	}

	static void BuyCoinsScene()
	{
		Cam("Main Camera", "MainCamera");
		InAppPurchase purchase = Add<InAppPurchase>(Obj("InAppPurchase"));
		purchase.coins1Text = Text("coins1Text", -4f, 1f);
		purchase.coins2Text = Text("coins2Text", 0f, 1f);
		purchase.coins3Text = Text("coins3Text", 4f, 1f);
		purchase.priceCoins1Text = Text("priceCoins1Text", -4f, -1f);
		purchase.priceCoins2Text = Text("priceCoins2Text", 0f, -1f);
		purchase.priceCoins3Text = Text("priceCoins3Text", 4f, -1f);
		for (int i = 0; i < 3; i++)
			Button("coins" + (i + 1), -4f + 4f * i, 0f, 0f, null, "Untagged");
		Button("BackButton", -8f, 6f);
	}

	static void StatsScene()
	{
		// The Stats scene has no camera and no buttons, only the five texts given to StatsScript.
		StatsScript stats = Add<StatsScript>(Obj("StatsScript"));
		stats.levelsUnlocked = Text("levelsUnlocked", 0f, 4f);
		stats.enemiesKilled = Text("enemiesKilled", 0f, 2f);
		stats.coins = Text("coins", 0f, 0f);
		stats.headshots = Text("headshots", 0f, -2f);
		stats.totalAirstrikes = Text("totalAirstrikes", 0f, -4f);
	}

	/// <summary>Environment1, 2 and 3 hold the same objects.</summary>
	static void LevelScene()
	{
		EventBroadcasterAndSound();
		// Templates go under this object, which is deactivated at the end of the build, so none of
		// their scripts wake where they were built.
		GameObject prefabs = Obj("Prefabs");
		GameObject spawner = Obj("Spawner");
		// Enemies get this transform as their look target, and their slots lie ahead of it along
		// +z.
		Add<FPSTouchRotation>(spawner);

		EnemyRandomPositionsManager slots = Add<EnemyRandomPositionsManager>(Obj("EnemiesRandomPositions"));
		slots.nearPositions = new Transform[6];
		slots.farPositions = new Transform[6];
		for (int i = 0; i < 6; i++)
		{
			// Near slots run x -15 to 15 in steps of 6 at z 20; far ones x -25 to 25 in steps of
			// 10, 15 up, at z 50. For i = 5 that is (15, 0, 20) and (25, 15, 50).
			slots.nearPositions[i] = Obj("near" + i, -15f + 6f * i, 0f, 20f, slots.gameObject).transform;
			slots.farPositions[i] = Obj("far" + i, -25f + 10f * i, 15f, 50f, slots.gameObject).transform;
		}

		GameObject enemy = Obj("Enemy", 0f, 0f, 0f, prefabs);
		Add<Animation>(enemy);
		Add<Collider>(enemy);
		Add<Renderer>(enemy);
		EnemyHandler handler = Add<EnemyHandler>(enemy);
		handler.lookTarget = spawner.transform;
		// The head is its own small collider: raised 0.8 and scaled 0.4 by 0.3 by 0.4, its box
		// spans 0.65 to 0.95 above the enemy's origin, a hit target apart from the body's.
		handler.head = Button("head", 0f, 0.8f, 0f, enemy, "Untagged");
		handler.head.transform.localScale = new Vector3(0.4f, 0.3f, 0.4f);
		handler.healthBar = Obj("healthBar", 0f, 1.1f, 0f, enemy);
		handler.headshotAnimation = Hidden(Obj("headshotAnimation", 0f, 1f, 0f, enemy));
		// Half a unit toward -z, the side facing the Spawner, since every enemy slot lies at
		// positive z.
		handler.muzzlePosition = Obj("muzzlePosition", 0f, 0.2f, -0.5f, enemy).transform;
		// The muzzle, blood and timer templates are siblings of the enemy under Prefabs rather
		// than its children, so a copy of the enemy does not carry them.
		handler.muzzle = Obj("Muzzle", 0f, 0f, 0f, prefabs);
		Add<EnemyBulletHandler>(handler.muzzle);
		handler.bloodSplatterPrefab = Add<ParticleEmitter>(Obj("BloodSplatter", 0f, 0f, 0f, prefabs));
		handler.prefab_timer = Obj("Timer", 0f, 0f, 0f, prefabs);
		Add<Timer>(handler.prefab_timer);

		GameController game = Add<GameController>(Obj("GameController"));
		// The three gun models share one spot in front of the world at z -40; their tags match the
		// GunType names.
		game.enemy_Prefab = enemy;
		game.guns = new GameObject[3];
		for (int i = 0; i < 3; i++)
			game.guns[i] = Obj("gun" + (i + 1), 0f, -3f, -40f);
		game.guns[0].tag = "Gun1";
		game.guns[1].tag = "Gun2";
		game.guns[2].tag = "Gun3";
		// The HUD counters form a column at x 118, beside the buttons at x 120.
		game.airstrikeCounterText = Text("airstrikeCounterText", 118f, 2f, -50f);
		game.healthkitCounterText = Text("healthkitCounterText", 118f, 4f, -50f);
		Add<Crosshair>(Obj("crosshair", 0f, 0f, -40f));

		Camera hud = Cam("HUD Camera");
		// The input manager lives on the HUD camera's object and is handed that same camera; the
		// level has no MainCamera-tagged object.
		Add<UI_InputManager>(hud.gameObject).hudCamera = hud;
		// HUD buttons stack at x 120 from y -4 to 6 in steps of 2, at z -50.
		Button("FireButton", 120f, -4f, -50f);
		Button("ReloadButton", 120f, -2f, -50f);
		GameObject swap = Button("SwapGunButton", 120f, 0f, -50f);
		Button("AirStrikeButton", 120f, 2f, -50f);
		Button("HealthKitButton", 120f, 4f, -50f);
		Button("PauseButton", 120f, 6f, -50f);

		PopUpsManager popups = Add<PopUpsManager>(Obj("PopUpsManager"));
		// Each of the three popups contains a HomeButton, so that name occurs three times in a
		// level.
		popups.gameOverPopup = LevelPopup("GameOverPopup", "RetryButton");
		popups.gamePausedPopup = LevelPopup("GamePausedPopup", "ResumeButton");
		popups.levelCompletedPopup = LevelPopup("LevelCompletedPopup", "ContinueButton");
		// GetComponent works on the still-inactive popup; the coins text and flair go inside its
		// container so they move with it.
		PopupAnimationScript completed = popups.levelCompletedPopup.GetComponent<PopupAnimationScript>();
		completed.coinsText = Text("coinsText", 0f, 0f, 0f, completed.container);
		GameObject flair = Obj("flair", 0f, 2f, 1f, completed.container);
		Add<Renderer>(flair);
		Add<FlairRotationScript>(flair);

		BulletsCountTextScript bullets = Add<BulletsCountTextScript>(Obj("BulletsCountTextScript"));
		bullets.bulletsCountContainer = Obj("bulletsCountContainer", 124f, -4f, -50f);
		bullets.bulletCountText = Text("bulletCountText", 0f, 0f, 0f, bullets.bulletsCountContainer);
		bullets.reloadTextAnimation = Hidden(Text("reloadText", 124f, -6f, -50f).gameObject);
		Add<EnemiesCounterScript>(Obj("EnemiesCounterScript")).enemyCounterText = Text("enemyCounterText", 110f, 6f, -50f);

		AirStrikeScript strike = Add<AirStrikeScript>(Obj("AirStrikeScript"));
		// Both scripts get the one TextMesh, so whichever writes last sets the airstrike count
		// shown.
		strike.airstrikeCount = game.airstrikeCounterText;
		strike.blast_prefab = Obj("Blast", 0f, 0f, 0f, prefabs);
		Add<ParticleSystem>(strike.blast_prefab);
		Add<Renderer>(strike.blast_prefab);
		ZIndex order = Add<ZIndex>(strike.blast_prefab);
		order.order = 5;
		order.applyOnCildren = true;
		GameObject sparks = Obj("Sparks", 0f, 0f, 0f, strike.blast_prefab);
		Add<ParticleSystem>(sparks);
		Add<Renderer>(sparks);
		// The strike points lie at z 35, between the near and far enemy slots, at x -20 to 20 in
		// steps of 8.
		strike.airStrikePositionsGameObject = Obj("AirStrikePositions", 0f, 0f, 35f);
		for (int i = 0; i < 6; i++)
			Obj("strike" + i, -20f + 8f * i, 0f, 0f, strike.airStrikePositionsGameObject);

		SwapGunIconsScript icons = Add<SwapGunIconsScript>(Obj("SwapGunIconsScript"));
		icons.swapGunContainer = swap;
		// The show command prints this sprite's name for the swap button; the disabled sprite is
		// handed to the icons script.
		Add<SpriteRenderer>(swap).sprite = new Sprite { name = "swap_gun_container" };
		icons.swapGunContainer_Disabled = new Sprite { name = "swap_gun_container_disabled" };
		icons.gun1_icon = Obj("gun1_icon", 0f, 0f, -1f, swap);
		// Only gun1's icon starts active.
		icons.gun2_icon = Hidden(Obj("gun2_icon", 0f, 0f, -1f, swap));
		icons.gun3_icon = Hidden(Obj("gun3_icon", 0f, 0f, -1f, swap));
		Add<SmoothTouchMovement>(Obj("SmoothTouchMovement", 0f, 0f, -30f));
		prefabs.SetActive(false);
	}

	/// <summary>An inactive level popup: its container slides in from the right to x 100.</summary>
	static GameObject LevelPopup(string name, string button)
	{
		// At z -60 a level popup lies nearer the camera than the HUD at z -50. Its container
		// starts at local x 7.3, world 107.3, while the title, a direct child of the popup, stays
		// at world (94.5, 3).
		GameObject popup = Obj(name, 100f, 0f, -60f);
		PopupAnimationScript slide = Add<PopupAnimationScript>(popup);
		slide.container = Obj("container", 7.3f, 0f, 0f, popup);
		slide.text = Text("title", -5.5f, 3f, 0f, popup).gameObject;
		slide.text.GetComponent<TextMesh>().text = name;
		Button(button, -2f, -2f, 0f, slide.container);
		Button("HomeButton", 2f, -2f, 0f, slide.container);
		return Hidden(popup);
	}

	static void SamplesScene()
	{
		// The sample scene has no camera and no buttons. The NavMesh agent starts 10 units left of
		// its target at (5, 0, 0), and TestRotation's target sits 2 right of it and 3 up.
		Add<MoveSample>(Obj("MoveSample", -4f, 0f, 10f));
		Add<RotateSample>(Obj("RotateSample", 0f, 0f, 10f));
		Add<SampleInfo>(Obj("SampleInfo"));
		GameObject agent = Obj("SampleNavMesh", -5f, 0f, 0f);
		Add<NavMeshAgent>(agent);
		Add<SampleNavMesh>(agent).targetPos = Obj("NavTarget", 5f, 0f, 0f).transform;
		Add<TestRotation>(Obj("TestRotation", 4f, 0f, 10f)).target = Obj("RotationTarget", 6f, 3f, 10f).transform;
		Add<BulletHandler>(Obj("Bullet"));
	}
}
