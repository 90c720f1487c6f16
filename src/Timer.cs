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



		// A second is counted once 0.99 s have built up and the remainder is dropped, so the
		// display drifts against real time.
		if (milsec >= 0.99f)

		{

			milsec = 0;

			sec = sec + 1;



		}



		if (sec >= 60f) {

			sec = 0f;

			min = min+1;

		}



		// формирование строки таймера

		timer = min.ToString("00")+"."+sec.ToString("00")+milsec.ToString(".00");

		timerLeft.text = timer;



	}

}
