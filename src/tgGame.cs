using UnityEngine;

/// <summary>
/// The game object of each scene: counts the coins collected in a race, holds the menu's
/// TrainSelect and starts a race by its number.
/// </summary>
public class tgGame : MonoBehaviour {

	private static tgGame _instance;
	public TrainSelect trainSelect;
	public int coinsCollected;

	public static tgGame Instance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType<tgGame>();
			}
			return _instance;
		}
	}

	public void btnLevel(int level){
		Global.currentLVL = level;
		Application.LoadLevel("level" + level);
	}
}
