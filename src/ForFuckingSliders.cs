/*
 * Each frame copies four UI slider values into the car controller in rcc: top speed, steer angle,
 * steer angle at speed and engine torque. It also writes each value into its label after a fixed
 * text prefix, rounded to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForFuckingSliders : MonoBehaviour {

	public RCCCarControllerV2 rcc;

	public Slider SpeedSlider;
	public Text SpeedSliderT;

	public Slider MaximSteerAngle;
	public Text MaximSteerAngleT;

	public Slider MaximSteerAngleAtSpeed;
	public Text MaximSteerAngleAtSpeedT;

	public Slider MaximEngineTorque;
	public Text MaximEngineTorqueT;


	void Start () {


	}

	void Update () {
		
		// This is written every frame, so the car keeps following the slider.
		rcc.maxspeed = SpeedSlider.value;
		SpeedSliderT.text = SpeedSlider.value.ToString ("MaxSpeed:0");

		rcc.steerAngle = MaximSteerAngle.value;
		MaximSteerAngleT.text = MaximSteerAngle.value.ToString ("MaximSteerAngle:0");

		rcc.highspeedsteerAngle = MaximSteerAngleAtSpeed.value;
		MaximSteerAngleAtSpeedT.text = MaximSteerAngleAtSpeed.value.ToString ("MaximSteerAngleAtSpeed:0");

		rcc.engineTorque = MaximEngineTorque.value;
		MaximEngineTorqueT.text = MaximEngineTorque.value.ToString ("MaximEngineTorque:0");

	}


}
