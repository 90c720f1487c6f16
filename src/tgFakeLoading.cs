/*
 * Sets time scale to 1 so the scaled timer runs, then loads MainMenu once fakeLoadingTime passes.
 */
using UnityEngine;

public class tgFakeLoading : MonoBehaviour {
	public float fakeLoadingTime;
	public float timer;

	void Awake () {
		Time.timeScale = 1f;
		timer = 0;
	}
	
	void Update () {
		timer += Time.deltaTime;
		if (timer > fakeLoadingTime) {
			Application.LoadLevel("MainMenu");
		}
	}
}
