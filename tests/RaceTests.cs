/*
 * Checks the race scripts on the scene Scenes lays for level1. Each test moves cars, sends trigger
 * messages or runs frames, then reads positions, counts and texts. Global.TrainSelect decides
 * which of the seven cars is in play, so the helpers below always act on that car.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest {
	static GameObject Car(){
		// Returns the car indexed by Global.TrainSelect, which is the only one left switched on.
		return AwakeInst.Instance.Cars[Global.TrainSelect];
	}

	/// <summary>
	/// SendMessage calls the target's OnTriggerEnter with the other object's collider, standing in
	/// for a physics contact.
	/// </summary>
	static void Hit(GameObject target, GameObject by){
		target.SendMessage("OnTriggerEnter", by.GetComponent<Collider>());
	}

	[Fact]
	public void CoinPaysThePlayerOnlyAndItsRewardFades(){
		Open("level1");
		Coin coin = Object.FindObjectOfType<Coin>();
		GameObject stranger = new GameObject("Stranger");
		stranger.AddComponent<Collider>();
		// The stranger has a collider but no Player tag, so the coin stays.
		Hit(coin.gameObject, stranger);
		Assert.True(coin.gameObject.activeSelf);
		Hit(coin.gameObject, Car());
		Assert.False(coin.gameObject.activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, tgGame.Instance.coinsCollected);
		// The pickup sound plays from a separate One shot audio object, using the coin's own clip.
		AudioSource sound = GameObject.Find("One shot audio").GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Assert.Same(coin.GetComponent<AudioSource>().clip, sound.clip);
		Scenes.Run(1f);
		// One second into the fade, the reward text's alpha is about half. By 2.1 s the text is
		// hidden and moved back to y 0.
		Assert.InRange(coin.RewardText.GetComponent<Text>().color.a, 0.4f, 0.6f);
		Scenes.Run(1.1f);
		Assert.False(coin.RewardText.activeSelf);
		Assert.Equal(0f, coin.RewardText.transform.localPosition.y);
	}

	[Fact]
	public void ElevenCoinsArePlaced(){
		Open("level1");
		Assert.Equal(11, Object.FindObjectOfType<Coins>().coins.Count(coin => coin.activeSelf));
	}

	[Fact]
	public void MinimapFollowsTheChosenCarAndItsMarks(){
		// Set before Open, so the scene starts with car 2 in play.
		Global.TrainSelect = 2;
		Open("level1");
		Map map = Map.Instance;
		Assert.False(AwakeInst.Instance.Cars[0].activeSelf);
		Car().transform.position = new Vector3(200f, 0f, 100f);
		Car().transform.eulerAngles = new Vector3(0f, 90f, 0f);
		Scenes.Run(Scenes.Step);
		// A pivot is 0.5 plus 0.001 times the car's x or z: x 200 gives 0.7 and z 100 gives 0.6.
		Assert.Equal(0.7f, map.BackGround.pivot.x, 3);
		Assert.Equal(0.6f, map.BackGround.pivot.y, 3);
		// A yaw of 90 turns the player mark to -90 on z, the opposite sense.
		Assert.Equal(-90f, map.PlayersMark.eulerAngles.z);
		// Mark 0 is the finish at z 300, giving 0.5 + 0.3 = 0.8.
		Assert.Equal(0.8f, map.objectsOnTheMap[0].MapTr.pivot.y, 3);
		GameObject zombie = new GameObject("Zombie");
		map.AddNew(zombie, null);
		Assert.Same(map.BackGround, map.objectsOnTheMap[1].MapTr.parent);
		GameObject mark = map.objectsOnTheMap[1].MapGO;
		map.Remove(zombie);
		Assert.Single(map.objectsOnTheMap);
		// == null goes through the engine Object's equality, which reports a destroyed mark as
		// null. Assert.Null would still see the C# reference set.
		Assert.True(mark == null);
	}

	[Fact]
	public void ZombiesSpawnAheadStopAtSpeedAndGoPastHundredUnits(){
		Open("level1");
		Scenes.Run(3f);
		Assert.True(pSpawns.Instance.ColFromOthers > 0);
		Rigidbody ragdoll = Object.FindObjectOfType<pelvisrig>().GetComponent<Rigidbody>();
		ragdoll.velocity = new Vector3(0f, 0f, 25f);
		Scenes.Run(Scenes.Step);
		// The ragdoll moving at 25 is stopped within one frame, with its drag raised to 100000.
		Assert.Equal(0f, ragdoll.velocity.magnitude);
		Assert.Equal(100000f, ragdoll.drag);
		// The spawn points are at z 80, 220 units from z 300. That is past the 100 units at which
		// zombies and their ragdolls are removed.
		Car().transform.position = new Vector3(0f, 0f, 300f);
		Scenes.Run(Scenes.Step);
		Assert.Equal(0, pSpawns.Instance.ColFromOthers);
		Assert.Null(Object.FindObjectOfType<DestroyRagdoll>());
	}

	[Fact]
	public void SpawningStopsAtMaxCol(){
		Open("level1");
		pSpawns.Instance.maxCol = 2;
		Scenes.Run(5f);
		// With maxCol at 2, five seconds of spawning stop at two zombies.
		Assert.Equal(2, pSpawns.Instance.ColFromOthers);
	}

	[Fact]
	public void CheckpointHandsOnToTheNext(){
		Open("level1");
		Hit(GameObject.Find("Checkpoint0"), Car());
		// GameObject.Find skips inactive objects. Null here means checkpoint 0 was switched off or
		// removed, and non-null means checkpoint 1 was shown.
		Assert.Null(GameObject.Find("Checkpoint0"));
		Assert.NotNull(GameObject.Find("Checkpoint1"));
	}

	[Fact]
	public void CarUnderTheWaterReturnsToItsNearestWaypoint(){
		Open("level1");
		Car().transform.position = new Vector3(5f, -20f, 180f);
		Scenes.Run(Scenes.Step);
		// Of the waypoints at z 0, 100 and 200, 200 is nearest to 180. The car is set at y 5,
		// though the waypoints lie at y 0.
		Assert.Equal(5f, Car().transform.position.y);
		Assert.Equal(200f, Car().transform.position.z);
	}

	[Fact]
	public void AICarUsesItsOwnWaypointsAndOnlyBelowTheWater(){
		Open("level1");
		GameObject ai = new GameObject("AICar");
		ai.AddComponent<AICheckpointReached>().Targets = new[] { GameObject.Find("Waypoint0").transform, GameObject.Find("Waypoint1").transform };
		ai.AddComponent<RespawnFromUnderwater>();
		ai.transform.position = new Vector3(0f, -10f, 60f);
		Scenes.Run(Scenes.Step);
		// At y -10 the AI car is left alone, but at -11 it is returned, so the water line lies
		// between the two.
		Assert.Equal(-10f, ai.transform.position.y);
		ai.transform.position = new Vector3(0f, -11f, 60f);
		Scenes.Run(Scenes.Step);
		// The AI car's own targets stand at z 0 and 100, and 100 is nearer to 60.
		Assert.Equal(100f, ai.transform.position.z);
		Assert.Equal(5f, ai.transform.position.y);
	}

	[Fact]
	public void TimerShowsMinutesSecondsAndHundredths(){
		Open("level1");
		Text timer = Object.FindObjectOfType<Timer>().timerLeft;
		Scenes.Run(1.5f);
		// Minutes, seconds and hundredths are joined with dots, so 1.5 s shows 00.01 and 61.5 s
		// shows 01.01.
		Assert.Matches(@"^00\.01\.\d\d$", timer.text);
		Scenes.Run(60f);
		Assert.StartsWith("01.01.", timer.text);
	}

	[Fact]
	public void SlidersDriveTheCarAndTheirLabels(){
		Open("level1");
		ForFuckingSliders tuning = Object.FindObjectOfType<ForFuckingSliders>();
		tuning.SpeedSlider.value = 152.6f;
		tuning.MaximSteerAngle.value = 30f;
		Scenes.Run(Scenes.Step);
		Assert.Equal(152.6f, RCCCarControllerV2.Instance.maxspeed);
		Assert.Equal(30f, RCCCarControllerV2.Instance.steerAngle);
		// The label rounds to a whole number while the car keeps 152.6.
		Assert.Equal("MaxSpeed:153", tuning.SpeedSliderT.text);
		Assert.Equal("MaximSteerAngle:30", tuning.MaximSteerAngleT.text);
	}

	[Fact]
	public void CameraButtonTogglesTwoPresets(){
		Open("level1");
		camChanger changer = Object.FindObjectOfType<camChanger>();
		changer.CamChange();
		Assert.Equal(32f, changer.GetComponent<RCCCarCamera>().height);
		changer.CamChange();
		// The second call returns to the other preset, height 5 and distance 10.
		Assert.Equal(5f, changer.GetComponent<RCCCarCamera>().height);
		Assert.Equal(10f, changer.GetComponent<RCCCarCamera>().distance);
	}

	[Fact]
	public void KnivesSpinSmokeGoesAndPropsAreSpawned(){
		Open("level1");
		Scenes.Run(0.5f);
		Assert.Equal(130f, GameObject.Find("Knife").transform.localEulerAngles.x);
		Assert.Equal(130f, GameObject.Find("SpinningKnife").transform.localEulerAngles.y);
		// Smoke has a life of 1 s, so it is there at 0.5 s and gone by 1.1 s.
		Assert.NotNull(GameObject.Find("Smoke"));
		Assert.NotNull(GameObject.Find("Props(Clone)"));
		Scenes.Run(0.6f);
		Assert.Null(GameObject.Find("Smoke"));
	}
}
