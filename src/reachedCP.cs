/*
 * When the player enters, hides this checkpoint and shows the next one.
 */
using UnityEngine;

public class reachedCP : MonoBehaviour {

	public GameObject self, next, finish;

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			self.SetActive(false);
			next.SetActive(true);
		}
	}
}
