using UnityEngine;

public class Destroyer : MonoBehaviour {
	public float life = 1f;
	
	// Update is called once per frame
	void Update () {
		// Removes its object once life seconds have passed, 1 by default.
		life -= Time.deltaTime;
		if (life < 0f) {
			Destroy(gameObject);
		}
	}
}
