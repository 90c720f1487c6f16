/*
 * Spawns one copy of the All object when the scene starts.
 */
using UnityEngine;

public class Inst : MonoBehaviour {


	public GameObject All;



	void Start () {
		Instantiate(All);
	}


	void Update () {
	
	}
}
