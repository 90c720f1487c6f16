using UnityEngine;

/// <summary>
/// An AI car's waypoints.
/// </summary>
public class AICheckpointReached : MonoBehaviour {
	public Transform[] Targets;
}
