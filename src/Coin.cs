using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour {

	public GameObject RewardText;
	private AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only objects tagged Player collect. Each pickup adds 10 to the saved Score, which starts
	/// from 0 if unset.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			gameObject.SetActive(false);
			PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 10);
			// The coin's own source stops with the coin, so the clip plays from the coin's place.
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			RewardText.SetActive (true);
			tgGame.Instance.coinsCollected += 1;
		}
	}

}
