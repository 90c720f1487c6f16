// The example host: starts the game at its splash and plays one run, clicking and driving where a
// player would, and prints one line a job with what the game's code computed.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one scripted session against the real game scripts through the Scenes host. Say labels
/// each line with its job number, so the output comes in run order while the job numbers jump
/// about.
/// </summary>
static class Program {
	static void Main(){
		// Fixes the seed so that whatever the scripts draw from Random comes out the same on every
		// run of the example.
		Random.InitState(7);
		PlayerPrefs.SetInt("levels", 1);	// a saved game whose last run ended on the level menu
		Scenes.Lay("Splash");
		// The splash's fake loading lasts 2 s, so 2.5 s passes it. Run lays the MainMenu load that
		// the splash issues before the next frame, which is why the menu can be looked up right
		// after.
		Scenes.Run(2.5f);
		Say(1, "splash over, scene " + Application.loadedLevelName);

		MenuManager menu = Object.FindObjectOfType<MenuManager>();
		// MenuTests show that the next menu load opens on the main menu, so the flag is read once.
		// Its value is printed after the load to show what became of it.
		Say(2, "level menu shown " + menu.LevelMenu.gameObject.activeSelf + ", main menu shown " + menu.MainMenu.gameObject.activeSelf + ", levels flag now " + PlayerPrefs.GetInt("levels"));
		// Location 0 has no LevelEnded0 saved here, so only its first level is open. The first
		// three buttons show which background and star sprites that gives.
		menu.SelectLocation(0);
		Say(3, "location 0 levels: " + string.Join(", ", menu.lvlButtons.Take(3).Select(b => b.GetComponent<Image>().sprite.name + "/" + b.transform.FindChild("Image").GetComponent<Image>().sprite.name)));
		Object.FindObjectOfType<ButtonUrl>().OpenUrl();
		Say(6, "opened " + Application.openedURL);

		TrainSelect shop = TrainSelect.Instance;
		// This is read before any upgrade. ShopTests show that laying the menu seeds ship 0's stat
		// 1 at level 4.
		string first = "ship 0 shown " + shop.trains[0].activeSelf + ", seeded speed level " + PlayerPrefs.GetFloat("Svalue01");
		shop.Next();
		// Ship 1 is not owned, so Buy is shown in place of Play. Prev then returns to ship 0,
		// which shows Play.
		string next = shop.nameTrain.text + " " + shop.spent.text + (shop.Buy.activeSelf ? " Buy" : " Play");
		shop.Prev();
		Say(7, first + "; Next: " + next + "; Prev: " + shop.nameTrain.text + (shop.Play.activeSelf ? " Play" : " Buy"));
		// GiveMoney sets the score to 100000, which is enough for every purchase that follows.
		shop.GiveMoney();
		Say(10, "GiveMoney: score " + shop.Score.text);
		shop.Next();
		// Ship 1 costs 600, so the score drops from 100000 to 99400 and store1 is saved as 1. The
		// purchase was paid, so the ad count goes up by one.
		shop.BuyShip();
		Say(8, "bought " + shop.nameTrain.text + ": score " + shop.Score.text + ", owned " + PlayerPrefs.GetInt("store1") + ", Play shown " + shop.Play.activeSelf + ", ads " + GBNHZshow.Instance.shown);
		// The price is read before buying. At level 4 it is 400, since ShopTests show upgrades
		// cost 100 a level.
		string price = shop.money[1].text;
		shop.buyUP(1);
		// Level 5 is the slider's maximum, so the first call maxes speed and hides its button. The
		// second call is made on a stat that is already maxed.
		shop.buyUP(1);
		shop.buyUP(2);
		Say(9, "speed upgrade cost " + price + ", level now " + shop.sliders[1].value + ", its button shown " + shop.buybutton[1].activeSelf + ", score " + shop.Score.text + ", ads " + GBNHZshow.Instance.shown);
		// Copies the stored upgrade levels from PlayerPrefs into Global.ships, which the next line
		// prints for ship 1.
		shop.SaveLocalData();
		Say(11, "ship 1 table: health " + Global.ships[1].health + ", speed " + Global.ships[1].speed + ", rotationspeed " + Global.ships[1].rotationspeed + ", canon " + Global.ships[1].canon + ", range " + Global.ships[1].range);
		shop.RemoveMoney();
		string removed = shop.Score.text;
		// RemoveMoney sets the score to 0 and UpdateScore adds its argument, so the two prints are
		// 0 and 250.
		shop.UpdateScore(250);
		Say(10, "RemoveMoney: score " + removed + ", UpdateScore(250): score " + shop.Score.text);

		// The TournamentManager was laid on this panel, which starts inactive. The panel is
		// switched on before the manager is looked up.
		shop.PanelTournament.SetActive(true);
		TournamentManager tournament = Object.FindObjectOfType<TournamentManager>();
		string panel = "Continue on " + tournament.buttContinue.interactable + ", mark at " + tournament.tournamentCurrentLevelMark.anchoredPosition;
		// The reward adds 3000 to the saved score, giving 3250, and logs a Tournament finished
		// event.
		tournament.BTN_GetAReward();
		// No tournament progress is saved, so StartNew loads race 1 at once instead of asking on
		// its areYouSure panel.
		tournament.BTN_StartNew();
		Say(12, panel + "; reward: score " + PlayerPrefs.GetInt("Score") + ", event " + GBNFlurry.Instance.events.Last() + "; race 1 loads " + Application.loadedLevelName);

		// Run first lays the race scene that StartNew loaded, then runs a few frames so its
		// scripts have started.
		Scenes.Run(0.1f);
		Coins coins = Object.FindObjectOfType<Coins>();
		Say(14, coins.coins.Count(c => c.activeSelf) + " coins placed");
		// The car in play is the one indexed by Global.TrainSelect, the ship picked in the shop.
		GameObject car = AwakeInst.Instance.Cars[Global.TrainSelect];
		Collider body = car.GetComponent<Collider>();
		Coin coin = coins.coins.First(c => c.activeSelf).GetComponent<Coin>();
		// SendMessage stands in for the physics contact. The coin pays only a collider on a
		// Player-tagged object, and every car is tagged that way.
		coin.gameObject.SendMessage("OnTriggerEnter", body);
		Scenes.Run(1f);
		Say(13, "coin picked: score " + PlayerPrefs.GetInt("Score") + ", collected " + tgGame.Instance.coinsCollected + ", reward text alpha " + coin.RewardText.GetComponent<Text>().color.a.ToString("0.00"));
		// Reaching checkpoint 0 removes it and shows checkpoint 1; both are looked up by name.
		GameObject.Find("Checkpoint0").SendMessage("OnTriggerEnter", body);
		Say(17, "checkpoint 0 shown " + (GameObject.Find("Checkpoint0") != null) + ", checkpoint 1 shown " + (GameObject.Find("Checkpoint1") != null));

		// Each spawn point has a 1 s delay, so 3 s gives them time to spawn zombies.
		Scenes.Run(3f);
		int spawned = pSpawns.Instance.ColFromOthers;
		Rigidbody ragdoll = Object.FindObjectOfType<pelvisrig>().GetComponent<Rigidbody>();
		// RaceTests assert that a ragdoll thrown at speed 25 is stopped within the next frame,
		// with its drag raised.
		ragdoll.velocity = new Vector3(0f, 0f, 25f);
		Scenes.Run(Scenes.Step);
		// The spawn points stand at z 80, so at z 300 the car is 220 units away. That is past the
		// 100 units beyond which zombies are removed.
		car.transform.position = new Vector3(0f, 0f, 300f);
		Scenes.Run(Scenes.Step);
		Say(16, "car " + car.name + ": " + spawned + " zombies spawned, a ragdoll at speed 25 stopped with drag " + ragdoll.drag + "; car driven off, zombies alive " + pSpawns.Instance.ColFromOthers);

		Map map = Map.Instance;
		// The finish mark is already first in objectsOnTheMap. Adding a mark for checkpoint 1
		// makes 2, and removing it leaves 1.
		map.AddNew(GameObject.Find("Checkpoint1"), null);
		int marks = map.objectsOnTheMap.Count;
		map.Remove(GameObject.Find("Checkpoint1"));
		Say(15, "map pivot " + map.BackGround.pivot + ", finish mark pivot " + map.objectsOnTheMap[0].MapTr.pivot + ", marks " + marks + " then " + map.objectsOnTheMap.Count);

		// Waypoints stand at z 0, 100 and 200, and 200 is nearest to z 180. The car is put back
		// there at height 5.
		car.transform.position = new Vector3(5f, -20f, 180f);
		Scenes.Run(Scenes.Step);
		Say(18, "car under the water put back at " + car.transform.position);
		Say(19, "timer " + Object.FindObjectOfType<Timer>().timerLeft.text);

		ForFuckingSliders tuning = Object.FindObjectOfType<ForFuckingSliders>();
		// The speed label shows the value rounded, MaxSpeed:153, while the car gets 152.6 as set.
		tuning.SpeedSlider.value = 152.6f;
		tuning.MaximEngineTorque.value = 1500f;
		Scenes.Run(Scenes.Step);
		Say(20, tuning.SpeedSliderT.text + ", car maxspeed " + RCCCarControllerV2.Instance.maxspeed + ", " + tuning.MaximEngineTorqueT.text);

		camChanger changer = Object.FindObjectOfType<camChanger>();
		// CamChange toggles between two presets, height 32 and height 5, so two calls come back to
		// where they started.
		changer.CamChange();
		float high = changer.GetComponent<RCCCarCamera>().height;
		changer.CamChange();
		Say(21, "camera height " + high + " then " + changer.GetComponent<RCCCarCamera>().height);
		Say(22, "knife turned " + GameObject.Find("Knife").transform.localEulerAngles.x + " degrees, smoke removed " + (GameObject.Find("Smoke") == null) + ", props spawned " + (GameObject.Find("Props(Clone)") != null));

		Application.LoadLevel("MainMenu");	// the race is left for the menu
		Scenes.Run(Scenes.Step);
		menu = Object.FindObjectOfType<MenuManager>();
		// With no LevelEnded0 saved, only level 1 is open, so LoadLevel(2) leaves the scene as it
		// is. Level 1 then loads level1 and saves LevelCurrent0 as 1.
		menu.LoadLevel(2);
		string refused = Application.loadedLevelName;
		menu.LoadLevel(1);
		Say(4, "level 2 refused (scene still " + refused + "), level 1 loads " + Application.loadedLevelName + ", saved current level " + PlayerPrefs.GetInt("LevelCurrent0"));

		Application.LoadLevel("MainMenu");
		Scenes.Run(Scenes.Step);
		menu = Object.FindObjectOfType<MenuManager>();
		menu.SetGameMode(1);
		menu.SwitchSurvival(true);
		// Survival saves 10 as the location's current level, along with the game mode set just
		// before.
		menu.LoadSurvival();
		Scenes.Run(Scenes.Step);
		Say(5, "survival loads " + Application.loadedLevelName + ", saved level " + PlayerPrefs.GetInt("LevelCurrent0") + ", game mode " + PlayerPrefs.GetInt("GAMEMODE"));
	}

	/// <summary>
	/// Prints each result as one console line tagged with its job number.
	/// </summary>
	static void Say(int job, string line){
		System.Console.WriteLine("job " + job + ": " + line);
	}
}
