/*
 * Spins all six jeep wheels about their local X axis every 30 ms while the linked JeepMotion is
 * pushing back or departing.
 */
using UnityEngine;

public class SpinJeepWheels : MonoBehaviour 
{
	public GameObject frontLeftWheel;
	public GameObject frontRightWheel;

	public GameObject midLeftWheel;
	public GameObject midRightWheel;

	public GameObject rearLeftWheel;
	public GameObject rearRightWheel;

	public JeepMotion jeepMotion;

	void Start ()
	{
		// Ticks every 30 ms and scales by that tick, so spin rate does not follow frame time.
		InvokeRepeating("UpdateTest", 0.030f, 0.030f);
	}

	void UpdateTest ()
	{
		if (jeepMotion.pushback || jeepMotion.state == "departing")
		{
			// Each tick turns a wheel by speed times 0.03 degrees: 300 gives 9°, −300 during
			// pushback gives 9° the other way, and 0 after parking gives none.
			frontLeftWheel.transform.Rotate(jeepMotion.targetJeepWheelSpeed * 0.030f, 0f, 0f);
			frontRightWheel.transform.Rotate(jeepMotion.targetJeepWheelSpeed * 0.030f, 0f, 0f);
			
			midLeftWheel.transform.Rotate(jeepMotion.targetJeepWheelSpeed * 0.030f, 0f, 0f);
			midRightWheel.transform.Rotate(jeepMotion.targetJeepWheelSpeed * 0.030f, 0f, 0f);
			
			rearLeftWheel.transform.Rotate(jeepMotion.targetJeepWheelSpeed * 0.030f, 0f, 0f);
			rearRightWheel.transform.Rotate(jeepMotion.targetJeepWheelSpeed * 0.030f, 0f, 0f);
		}
	}
}
