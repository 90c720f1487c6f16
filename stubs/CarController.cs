// Stand-in for the outside car-controller asset: the tuning fields and camera presets that the
// game sets, and the finder it is reached by. It drives no car and moves no camera.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	private static RCCCarControllerV2 _instance;
	public float maxspeed, steerAngle, highspeedsteerAngle, engineTorque;

	public static RCCCarControllerV2 Instance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType<RCCCarControllerV2>();
			}
			return _instance;
		}
	}
}

public class RCCCarCamera : MonoBehaviour {
	public float height, heightOffset, distance;
}
