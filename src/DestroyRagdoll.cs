using UnityEngine;

public class DestroyRagdoll : MonoBehaviour {
	public RCCCarControllerV2[] Targets;
	public Transform player;
	// Use this for initialization
	void Start () {
		player = AwakeInst.Instance.Cars[Global.TrainSelect].transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Past 100 units from the selected car it is destroyed, freeing one slot in ColFromOthers.
		if (Vector3.Distance(player.position, transform.position) > 100) {
			pSpawns.Instance.ColFromOthers -= 1;
			Destroy(this.gameObject);
		}

	}
}
