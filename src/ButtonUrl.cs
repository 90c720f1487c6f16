/*
 * Opens the url set in the inspector when a UI button calls OpenUrl.
 */
using UnityEngine;

public class ButtonUrl : MonoBehaviour {
	public string url;

	public void OpenUrl(){
		Application.OpenURL(url);
	}
}
