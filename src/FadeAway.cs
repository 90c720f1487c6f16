/*
 * Over two seconds, fades a white Text from opaque to clear while moving it up from 180 units
 * below its start. It then hides itself and resets, so enabling it again replays the effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeAway : MonoBehaviour {

	private Vector3 initPosition;
	private float t = 2f;
	// Use this for initialization
	void Start () {

		initPosition = transform.localPosition;

	}
	
	// Update is called once per frame
	void Update () {
		t -= Time.deltaTime;
		if (t <= 0) {
			this.gameObject.SetActive(false);
			t = 2f;
			transform.localPosition = initPosition;
		} 
		else {
			GetComponent<Text>().color = new Color(1, 1, 1, t / 2);
			transform.localPosition = new Vector3(initPosition.x, initPosition.y - 90 * t, initPosition.z);
		}
	
	}
}
