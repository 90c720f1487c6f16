// Stand-ins for the outside ad and analytics services: no ad is shown and nothing leaves the
// machine; each call is recorded and written as a line.
using System.Collections.Generic;
using UnityEngine;

public class GBNHZshow {
	public static GBNHZshow Instance { get; } = new GBNHZshow();
	public int shown;

	public void Show(){
		ShowWithDelay(0f);
	}

	public void ShowWithDelay(float seconds){
		shown++;
		Debug.Log("Ad requested, delay " + seconds + " s");
	}
}

public class GBNFlurry {
	public static GBNFlurry Instance { get; } = new GBNFlurry();
	public List<string> events = new List<string>();

	public void pSetEventStr(string text){
		events.Add(text);
		Debug.Log("Analytics event: " + text);
	}
}
