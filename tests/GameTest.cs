using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine's state is static: each test starts from an empty scene and no saved prefs.</summary>
public abstract class GameTest {
	protected GameTest(){
		Engine.Unload();
		PlayerPrefs.DeleteAll();
		Global.TrainSelect = 0;
		Time.timeScale = 1f;
		Random.InitState(1);
	}

	/// <summary>Loads the scene as the game does, and runs its first frame.</summary>
	protected static void Open(string scene){
		Application.LoadLevel(scene);
		Scenes.Run(Scenes.Step);
	}
}
