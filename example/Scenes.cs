// The host's part of the engine: lays out in code each scene that the scripts load or expect,
// wired as its Inspector would be, with blank sprites for art, and runs frames at a fixed step.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lay builds a scene from objects created in code. The game scripts read their wiring from the
/// fields filled here, so renaming an object or changing a count changes what the tests and the
/// example see.
/// </summary>
public static class Scenes {
	/// <summary>
	/// One frame is 0.02 s, fifty frames a second. Run(Step) runs exactly one frame, which tests
	/// and the example use to let scripts react once.
	/// </summary>
	public const float Step = 0.02f;

	/// <summary>Runs frames for the given time; a scene that the game loads is laid out before the next frame.</summary>
	public static void Run(float seconds){
		// Frames run while t is below seconds. Because t is summed in float, a long run's frame
		// count can differ by one from seconds divided by Step.
		for (float t = 0f; t < seconds; t += Step) {
			// This is checked before every frame. A LoadLevel made during one frame, or before Run
			// is called, has its scene laid before any script runs in the next frame.
			if (Application.isLoadingLevel)
				Lay(Application.loadedLevelName);
			Engine.Frame(Step);
		}
	}

	public static void Lay(string scene){
		// The flag is cleared first, so Run lays a loaded scene once and not on every frame.
		Application.isLoadingLevel = false;
		if (scene == "Splash")
			Add<tgFakeLoading>("Loading").fakeLoadingTime = 2f;
		else if (scene == "MainMenu")
			MainMenu();
		else
			Race();
	}

	static void MainMenu(){
		TrainSelect shop = Add<TrainSelect>("Shop");
		shop.Score = Add<Text>("Score");
		// Seven ships, indexes 0 to 6, are all laid active. Ship 6 is the last one that Next
		// reaches.
		shop.trains = Many("Ship", 7, true);
		shop.buttonNext = Make("Next");
		// Prev starts hidden because browsing starts at ship 0.
		shop.buttonPrev = Make("Prev", false);
		shop.Play = Make("Play");
		shop.PlayTournament = Make("PlayTournament");
		shop.Buy = Make("Buy");
		shop.nameTrain = Add<Text>("ShipName");
		shop.spent = Add<Text>("Price");
		shop.sliders = new Slider[5];
		shop.money = new Text[5];
		shop.buybutton = Many("BuyUpgrade", 5, false);
		for (int i = 0; i < 5; i++) {
			// Every upgrade slider tops out at 5, the level at which the shop hides that upgrade's
			// buy button.
			shop.sliders[i] = Bar("Upgrade" + i, 5f);
			shop.money[i] = Add<Text>("UpgradePrice" + i);
		}
		shop.Health = Bar("Health", 1000f);
		shop.Speed = Bar("Speed", 10f);
		shop.CountGun = Bar("CountGun", 18f);
		shop.Agility = Bar("Agility", 10f);
		shop.Hardness = Bar("Hardness", 40f);
		shop.PanelMainMenu = Make("PanelMainMenu");
		// The panel is laid inactive. The TournamentManager is added to it below, and Program
		// switches the panel on before looking the manager up.
		shop.PanelTournament = Make("PanelTournament", false);
		Add<tgGame>("Game").trainSelect = shop;

		TournamentManager tournament = shop.PanelTournament.AddComponent<TournamentManager>();
		tournament.tournamentProgressLevels = new RectTransform[3];
		for (int i = 0; i < 3; i++) {
			tournament.tournamentProgressLevels[i] = Add<RectTransform>("Race" + i);
			// Race marks stand 100 apart on x. The current-level mark takes the position of the
			// race in progress, so level 1 puts it at x 100.
			tournament.tournamentProgressLevels[i].anchoredPosition = new Vector2(100f * i, 0f);
		}
		tournament.tournamentCurrentLevelMark = Add<RectTransform>("RaceMark");
		tournament.buttStartNew = Add<Button>("StartNew");
		tournament.buttContinue = Add<Button>("Continue");
		tournament.areYouSure = Make("AreYouSure", false);
		tournament.youWinTournament = Make("YouWin", false);

		MenuManager menu = Add<MenuManager>("Menu");
		menu.MainMenu = Add<RectTransform>("MainMenu");
		menu.LocationsMenu = Add<RectTransform>("LocationsMenu");
		menu.LevelMenu = Add<RectTransform>("LevelMenu");
		menu.blocked = Blank("blocked");
		menu.unlocked = Blank("unlocked");
		menu.star = new Sprite[5];
		for (int i = 0; i < 5; i++)
			menu.star[i] = Blank("star" + i);
		menu.locationButtons = Many("Location", 3, true);
		menu.lvlButtons = Many("LevelButton", 10, true);
		// Each button gets its own Image for the open or blocked background. Its children must be
		// named exactly Image and Text, because they are found by those names with FindChild.
		foreach (GameObject button in menu.lvlButtons) {
			button.transform.SetParent(menu.LevelMenu);
			button.AddComponent<Image>();
			Add<Image>("Image").transform.SetParent(button.transform);
			Add<Text>("Text").transform.SetParent(button.transform);
		}
		menu.textLoading = Make("TextLoading", false);
		// Allows ten levels in each of three locations. Tests lower one entry to block levels that
		// the location's progress would open.
		menu.playerInfo = new PlayerData { LevelsMax = new int[] { 10, 10, 10 } };
		// This is the address ButtonUrl opens; tests compare Application.openedURL with it.
		Add<ButtonUrl>("MoreGames").url = "https://example.org/more-games";
	}

	static void Race(){
		Add<tgGame>("Game");
		GameObject[] waypoints = Many("Waypoint", 3, true);
		Transform[] targets = new Transform[3];
		for (int i = 0; i < 3; i++) {
			targets[i] = waypoints[i].transform;
			// Waypoints sit at z 0, 100 and 200 and are shared by every car. A car under the water
			// is returned to the nearest one.
			targets[i].position = new Vector3(0f, 0f, 100f * i);
		}
		// The cars' holder stays inactive until its cars are filled in. AwakeInst, added to it,
		// then has its Cars list set when the holder is switched on.
		GameObject cars = Make("Cars", false);
		AwakeInst awakeInst = cars.AddComponent<AwakeInst>();
		awakeInst.Cars = Many("Car", 7, true);
		foreach (GameObject car in awakeInst.Cars) {
			// The Player tag is what makes a coin pay; a collider without it is ignored.
			car.tag = "Player";
			car.AddComponent<RCCCarControllerV2>();
			car.AddComponent<Collider>();
			// All cars share one targets array and therefore one set of waypoints.
			car.AddComponent<CheckpointReached>().Targets = targets;
			car.AddComponent<RespawnFromUnderwater>();
		}
		cars.SetActive(true);

		GameObject camera = Make("Camera");
		camera.AddComponent<RCCCarCamera>();
		camera.AddComponent<camChanger>();

		Coins coins = Add<Coins>("Coins");
		// Twenty coins are laid inactive, and the race activates eleven of them.
		coins.coins = new List<GameObject>(Many("Coin", 20, false));
		// All coins share one clip. Tests check that the one-shot sound plays this same clip.
		AudioClip pickup = new AudioClip();
		foreach (GameObject coin in coins.coins) {
			coin.AddComponent<AudioSource>().clip = pickup;
			// Each coin owns a hidden reward text that fades after pickup.
			GameObject reward = Make("RewardText", false);
			reward.AddComponent<Text>();
			reward.AddComponent<FadeAway>();
			coin.AddComponent<Coin>().RewardText = reward;
		}

		GameObject finish = Make("finish");
		finish.transform.position = new Vector3(0f, 0f, 300f);
		GameObject[] checkpoints = Many("Checkpoint", 3, false);
		// Only the first checkpoint starts active. Each checkpoint points at the next, and the
		// last one points at the finish.
		checkpoints[0].SetActive(true);
		for (int i = 0; i < 3; i++) {
			reachedCP checkpoint = checkpoints[i].AddComponent<reachedCP>();
			checkpoint.self = checkpoints[i];
			checkpoint.next = i < 2 ? checkpoints[i + 1] : finish;
			checkpoint.finish = finish;
		}

		Map map = Add<Map>("Map");
		// Engine.Prefab keeps this object as the template copied for each mark.
		map.objOnMap = Engine.Prefab(new GameObject("Mark"));
		map.objOnMap.AddComponent<RectTransform>();
		map.objOnMap.AddComponent<Image>();
		map.objectsOnTheMap = new List<Map.ObjectOnTheMap>();
		// A pivot is D plus K times the world coordinate, with z giving y. A car at x 200, z 100
		// gives (0.5 + 0.2, 0.5 + 0.1) = (0.7, 0.6), and the finish at z 300 gives 0.8.
		map.Kx = map.Ky = 0.001f;
		map.Dx = map.Dy = 0.5f;
		map.PlayersMark = Add<RectTransform>("PlayersMark");
		map.BackGround = Add<RectTransform>("BackGround");
		map.finishSprite = Blank("finish");

		pSpawns spawns = Add<pSpawns>("Spawns");
		spawns.goZombies = Engine.Prefab(new GameObject("Zombie"));
		spawns.goZombies.AddComponent<Rigidbody>();
		spawns.goZombies.AddComponent<pelvisrig>();
		spawns.goZombies.AddComponent<DestroyRagdoll>();
		for (int i = 0; i < 3; i++) {
			pSpawn point = Add<pSpawn>("SpawnPoint" + i);
			point.gameObject.AddComponent<MeshRenderer>();
			// Three spawn points stand at x -10, 0 and 10, all at z 80, each with tdelay 1.
			point.transform.position = new Vector3(10f * (i - 1), 0f, 80f);
			point.tdelay = 1f;
		}

		Add<Timer>("Timer").timerLeft = Add<Text>("TimerText");
		ForFuckingSliders tuning = Add<ForFuckingSliders>("Tuning");
		// RCCCarControllerV2.Instance is read here, after the cars were laid, so this block must
		// stay below them.
		tuning.rcc = RCCCarControllerV2.Instance;
		tuning.SpeedSlider = Bar("SpeedSlider", 300f);
		tuning.SpeedSliderT = Add<Text>("SpeedSliderText");
		tuning.MaximSteerAngle = Bar("SteerSlider", 60f);
		tuning.MaximSteerAngleT = Add<Text>("SteerSliderText");
		tuning.MaximSteerAngleAtSpeed = Bar("SteerAtSpeedSlider", 60f);
		tuning.MaximSteerAngleAtSpeedT = Add<Text>("SteerAtSpeedSliderText");
		tuning.MaximEngineTorque = Bar("TorqueSlider", 3000f);
		tuning.MaximEngineTorqueT = Add<Text>("TorqueSliderText");

		Add<KnifeRotate>("Knife").speed = 5;
		Add<KnifeSpin>("SpinningKnife").speed = 5;
		// Smoke with a life of 1 is still present at 0.5 s and is gone by 1.1 s.
		Add<Destroyer>("Smoke").life = 1f;
		GameObject props = Engine.Prefab(new GameObject("Props"));
		props.AddComponent<KnifeSpin>().speed = 2;
		// Inst copies the props template, and the copy shows up as Props(Clone).
		Add<Inst>("PropsSpawner").All = props;
	}

	/// <summary>
	/// Objects are active unless asked otherwise.
	/// </summary>
	static GameObject Make(string name, bool active = true){
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Each name gets its index appended, as in Checkpoint0, which is how tests and scripts find
	/// the objects.
	/// </summary>
	static GameObject[] Many(string name, int count, bool active){
		GameObject[] objects = new GameObject[count];
		for (int i = 0; i < count; i++)
			objects[i] = Make(name + i, active);
		return objects;
	}

	/// <summary>
	/// Each component gets its own new GameObject named after it.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static Slider Bar(string name, float maxValue){
		Slider slider = Add<Slider>(name);
		slider.maxValue = maxValue;
		return slider;
	}

	/// <summary>
	/// The sprite has only a name. Tests compare these sprites by reference with Assert.Same.
	/// </summary>
	static Sprite Blank(string name){
		return new Sprite { name = name };
	}
}
