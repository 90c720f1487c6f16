/*
 * Holds shared spawn state: the prefab, a live count that spawners raise and DestroyRagdoll
 * lowers, and its cap of 60.
 */
using UnityEngine;

public class pSpawns : MonoBehaviour {

	private static pSpawns _instance;
	public GameObject goZombies;
	public int ColFromOthers;
	public int maxCol = 60;
	
	public static pSpawns Instance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType<pSpawns>();
			}
			return _instance;
		}
	}
}
