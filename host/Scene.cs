// The scene, built in code as plainly as it can be, since engine scenes are not written: the camera, the managers,
// the Loader's panels and popup, and the Resources prefabs. Panels and prefabs live under the inactive object
// "Resources", so they neither run nor are found until they are copied.
using UnityEngine;

public static class Scene {
	public static void Build () {
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>().orthographicSize = 512;
		camera.AddComponent<AudioSource>();

		GameObject resources = Make("Resources", null);
		resources.SetActive(false);
		GameObject prefabs = Make("Prefabs", resources);
		GameObject enemies = Make("Enemies", prefabs);
		GameObject[] enemyCars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			enemyCars[i] = Make("EnemyCar" + (i + 1), enemies, "Enemy");
			enemyCars[i].AddComponent<EnemyMovement>().direction = new Vector2(0, -1);
			enemyCars[i].AddComponent<Rigidbody2D>();
			enemyCars[i].AddComponent<BoxCollider2D>();
		}
		Trigger(Make("Jewel", prefabs, "Jewel")).AddComponent<Jewel>();
		GameObject powerUp = Trigger(Make("Powerup_Invisible", Make("PowerUps", prefabs)));
		powerUp.AddComponent<UITexture>();
		powerUp.AddComponent<PowerUps>();
		GameObject obstacles = Make("Obstacles", prefabs);
		Trigger(Make("Obstacle1", obstacles, "Obstacle"));
		Trigger(Make("Obstacle2", obstacles, "Obstacle"));

		GameObject managers = Make("GameManager", null, "GameManager");
		GameManager gameManager = managers.AddComponent<GameManager>();
		gameManager.levelMilestones = new[] { 50, 100, 200, 300, 400 };
		gameManager.levelSpeeds = new float[] { 10, 12, 14, 16, 18, 20 };
		gameManager.enemySpeeds = new float[] { 100, 120, 140, 160, 180, 200 };
		gameManager.enemyPrefabs = enemyCars;
		managers.AddComponent<AudioSource>();
		SoundManager sound = managers.AddComponent<SoundManager>();
		sound.buttonClick = new AudioClip { name = "buttonClick" };
		sound.dyingEffect = new AudioClip { name = "dyingEffect" };
		sound.gemPickupEffect = new AudioClip { name = "gemPickupEffect" };
		managers.AddComponent<AdManager>();
		Loader loader = managers.AddComponent<Loader>();
		loader.panels = new[] { Splash(resources), MainMenu(resources), CarSelection(resources), Loading(resources), Gameplay(resources) };
		GameObject pause = Make("PausePopup", resources);
		pause.AddComponent<PausePopup>().buttonSound = Make("SoundButton", pause).AddComponent<UITexture>();
		loader.popUps = new[] { pause };
	}

	static GameObject Splash (GameObject parent) {
		GameObject splash = Make("Splash", parent);
		splash.AddComponent<SplashScreen>();
		splash.AddComponent<SplashAnimation>();
		return splash;
	}

	static GameObject MainMenu (GameObject parent) {
		GameObject menu = Make("MainMenu", parent);
		MainMenu script = menu.AddComponent<MainMenu>();
		script.highScoreLabel = Label("HighScoreValue", menu);
		script.buttonSound = Make("SoundButton", menu).AddComponent<UITexture>();
		return menu;
	}

	static GameObject CarSelection (GameObject parent) {
		GameObject screen = Make("CarSelection", parent, "CarSelectionScreen");
		CarSelection script = screen.AddComponent<CarSelection>();
		script.levelGridItems = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			script.levelGridItems[i] = Make("Car" + (i + 1), screen, "Untagged", -300 + 200 * i, 100);
			script.levelGridItems[i].AddComponent<BaseCar>().lockObject = Make("Lock", script.levelGridItems[i]);
		}
		script.smashPowerupCostLabel = Label("SmashCost", screen);
		script.invisiiblePowerupCostLabel = Label("InvisibleCost", screen);
		script.smashPowerupEquipLabel = Label("SmashEquip", screen, "Untagged", "Equip");
		script.invisiblePowerupEquipLabel = Label("InvisibleEquip", screen, "Untagged", "Equip");
		script.gamesPlayedValueLabel = Label("GamesPlayedValue", screen);
		script.jewelCountLabel = Label("GemsValue", screen, "GemsValue");
		script.notEnoughCoinsPopup = Popup("NotEnoughCoinsPopup", screen);
		script.smashInfoPopup = Popup("SmashInfoPopup", screen);
		script.invisibleInfoPopup = Popup("InvisibleInfoPopup", screen);
		script.noVideoAvailablePopup = Popup("NoVideoPopup", screen);
		return screen;
	}

	static GameObject Loading (GameObject parent) {
		GameObject loading = Make("Loading", parent);
		loading.AddComponent<LoadingScreen>().progressBar = Make("ProgressBar", loading).AddComponent<UIProgressBar>();
		return loading;
	}

	/// <summary>
	/// The road parts are stacked top first, one part (1024) apart; the player's first child is the crash
	/// effect, and its two TweenAlpha are the fade and the blink.
	/// </summary>
	static GameObject Gameplay (GameObject parent) {
		GameObject panel = Make("Gameplay", parent, "GamePlayPanel");
		Gameplay gameplay = panel.AddComponent<Gameplay>();
		ScrollingScript scrolling = panel.AddComponent<ScrollingScript>();
		LevelController level = panel.AddComponent<LevelController>();
		panel.AddComponent<PowerUpsData>();
		scrolling.direction = new Vector2(0, -1);
		scrolling.isLooping = true;
		scrolling.backgroundPart = new Transform[3];
		for (int i = 0; i < 3; i++) {
			scrolling.backgroundPart[i] = Make("Road" + (i + 1), panel, "Untagged", 0, -1024 * i).transform;
		}
		scrolling.distanceLabel = Label("DistanceValue", panel, "DistanceValue", "0");
		Label("GemsValue", panel, "GemsValue");
		level.scrollingScript = scrolling;
		level.enemySpawnPoints = Lanes(600);
		level.obstacleSpawnPoints = Lanes(1400);
		level.powerUpSpawnPoints = Lanes(1400);
		level.jewelSpawnPoints = Lanes(1400);
		level.enemyVelocities = new float[] { 1 };

		GameObject player = Make("Player", panel, "Player", 0, -400);
		gameplay.player = player.AddComponent<UITexture>();
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.speed = 200;
		movement.minX = -250;
		movement.maxX = 250;
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		player.AddComponent<TweenAlpha>().to = 0.3f;
		player.AddComponent<TweenAlpha>().to = 0.3f;
		Make("CrashEffect", player).SetActive(false);
		movement.gameOverPopup = Popup("GameOverPopup", panel);
		gameplay.powerSmash = Make("PowerSmash", panel).AddComponent<UITexture>();
		gameplay.powerInvisible = Make("PowerInvisible", panel).AddComponent<UITexture>();
		Trigger(Make("Boundary", panel)).AddComponent<BoundaryCollider>();
		return panel;
	}

	static Vector3[] Lanes (float y) {
		return new[] { new Vector3(-200, y, 0), new Vector3(0, y, 0), new Vector3(200, y, 0) };
	}

	static GameObject Make (string name, GameObject parent, string tag = "Untagged", float x = 0, float y = 0) {
		GameObject g = new GameObject(name) { tag = tag };
		if (parent) {
			g.transform.parent = parent.transform;
		}
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static UILabel Label (string name, GameObject parent, string tag = "Untagged", string text = "") {
		UILabel label = Make(name, parent, tag).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static GameObject Popup (string name, GameObject parent) {
		GameObject popup = Make(name, parent);
		popup.AddComponent<TweenScale>();
		popup.SetActive(false);
		return popup;
	}

	static GameObject Trigger (GameObject g) {
		g.AddComponent<BoxCollider2D>().isTrigger = true;
		return g;
	}
}
