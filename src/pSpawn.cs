/*
 * While the game is not paused, spawns the goZombies prefab here at most once per tdelay. When the
 * timer is zero, this point is 50 to 100 units from a spot 15 units ahead of the player, and the
 * shared count is below pSpawns.maxCol, a 40% roll spawns the prefab facing the player. A spawn
 * raises both counts and restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;


public class pSpawn : MonoBehaviour {

	public bool on;
	public int Col;
	private Transform player;
	private GameObject go;
	private float t;
	public float tdelay;
	private float dstMin, dstMax, dst;


	
	// Use this for initialization
	void Start () {
		Col = 0;
		t = 0;
		dstMin = 50f;
		dstMax = 100f;
		player = RCCCarControllerV2.Instance.transform;
		Object.Destroy(GetComponent<MeshRenderer>());
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0f) {
			player = RCCCarControllerV2.Instance.transform;
			t -= Time.deltaTime;
			if (t <= 0f) {
				t = 0f;
			} else {
				on = false;
			}
			if (t == 0f) {
				dst = Vector3.Distance (transform.position, (player.position + (player.forward * 15f)));
				if (pSpawns.Instance.maxCol > pSpawns.Instance.ColFromOthers 
				    && Random.Range(0, 100) < 40 
				    && dst > dstMin 
				    && dst < dstMax) {
					// Using one random x on both axes offsets the spawn diagonally.
					float x = Random.RandomRange (-1.3f, 1.3f);
					go = (Instantiate (pSpawns.Instance.goZombies, transform.position + new Vector3 (x, 0f, x), Quaternion.identity)) as GameObject;
					go.transform.LookAt (player);
					on = false;
					t = tdelay;
					Col++;
					pSpawns.Instance.ColFromOthers += 1;
				} 
			}
		}
	}
}
