using UnityEngine;
using System.Collections.Generic;

public class Coins : MonoBehaviour {
	public List<GameObject> coins;
	private int active;

	// Use this for initialization
	void Start () {
		// Keeps passing over the list, turning each coin that is still off on with 30% chance, until
		// 11 coins are on.
		while (active <= 10) {
			for (int i = 0; i < coins.Count; i++) {
				if (!coins [i].activeSelf && Random.Range (0f, 1f) < 0.3f && active <= 10) {
					coins [i].SetActive (true);
					active++;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
