/*
 * Each CamChange call switches the car camera between a close preset and a high one. Because idCam
 * starts at 0, the first call picks the high preset.
 */
using UnityEngine;

public class camChanger : MonoBehaviour {

	int idCam;

	public void CamChange(){
		idCam++;
		if (idCam > 1) {
			idCam = 0;
		}
		if (idCam == 0) {
			GetComponent<RCCCarCamera> ().height = 5f;
			GetComponent<RCCCarCamera> ().heightOffset = 0.75f;
			GetComponent<RCCCarCamera> ().distance = 10f;
		} else if (idCam == 1) {
			GetComponent<RCCCarCamera> ().height = 32f;
			GetComponent<RCCCarCamera> ().heightOffset = -24f;
			GetComponent<RCCCarCamera> ().distance = 9f;
		}
	}

}
