/*
 * When the object drops below y -10.5, moves it 5 units above the nearest target of its
 * CheckpointReached. If that component is absent, it uses AICheckpointReached instead.
 */
using UnityEngine;

public class RespawnFromUnderwater : MonoBehaviour {

	Transform[] wps;
	
	float WaterHeight = -10.5f;
	
	void   Update()
	{
		if(transform.position.y < WaterHeight)
		{
			RespawnAtNearestWP();
		}
	}
	
	void RespawnAtNearestWP()
	{
		if (GetComponent<CheckpointReached> ()) {
			wps = GetComponent<CheckpointReached> ().Targets;
		} else {
			wps = GetComponent<AICheckpointReached> ().Targets;
		}

		int indexOfNearestWP = 0;
		float shortestDistance = 10000000;
		float currDist;
		for(int i=0; i<wps.Length; i++)
		{
			// Squared distances rank the same as real distances, so no square root is needed.
			currDist = (transform.position-wps[i].position).sqrMagnitude;
			if(currDist < shortestDistance)
			{
				shortestDistance = currDist;
				indexOfNearestWP = i;
			}				
		}  
		transform.position = wps[indexOfNearestWP].position + Vector3.up*5;
	}
}
