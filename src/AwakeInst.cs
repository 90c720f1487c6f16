using UnityEngine;

/// <summary>
/// Holds one car per ship and leaves only the ship chosen in the menu active.
/// </summary>
public class AwakeInst : MonoBehaviour {

	public static AwakeInst Instance;
	public GameObject[] Cars;

	void Awake () {
		Instance = this;
		for (int i = 0; i < Cars.Length; i++)
			Cars[i].SetActive(i == Global.TrainSelect);
	}
}
