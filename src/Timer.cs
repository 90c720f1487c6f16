using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public string timer;
	float milsec = 0.0f;
	float sec = 0.0f;
	int min = 0;
	public Text timerLeft;
	public bool OnOffCar;

	void Start () 
	{
		milsec = 0f;
		sec = 0f;
		min = 0;
	}

	// Update is called once per frame
	void Update () 
	{
		milsec += Time.deltaTime;

		// A second is counted once 1 s has built up, and the remainder is kept.
		if (milsec >= 1f)
		{
			milsec -= 1f;
			sec = sec + 1;
		}

		if (sec >= 60f) {
			sec = 0f;
			min = min+1;
		}

		// формирование строки таймера; hundredths stop at .99, so the time never reads 1.00
		timer = min.ToString("00")+"."+sec.ToString("00")+System.Math.Min(milsec, 0.99f).ToString(".00");
		timerLeft.text = timer;
	}

}
