using UnityEngine;

public class KnifeSpin : MonoBehaviour {
	public int speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns speed degrees per frame about local Y, so spin rate follows frame rate.
		transform.Rotate(new Vector3(0f, speed, 0f));
	}
}
