using UnityEngine;

public class pelvisrig : MonoBehaviour {

	private Rigidbody rg;
	private Vector3 vel;
	public float magn;
	// Use this for initialization
	void Start () {
		rg = GetComponent<Rigidbody>();
		vel = rg.velocity;
	}
	
	// Update is called once per frame
	void Update () {
		vel = rg.velocity;
		magn = vel.magnitude;
		// At speed 20 or more it stops, and huge drag holds it still.
		if (magn >= 20f) {
			rg.velocity *= 0f;
			rg.drag = 100000f;
		}
	}
}
