using UnityEngine;

/// <summary>
/// The player's car's waypoints.
/// </summary>
public class CheckpointReached : MonoBehaviour {
	public Transform[] Targets;
}
