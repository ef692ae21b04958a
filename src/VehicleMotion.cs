/*
 * Drives a vehicle straight out from its start pose and back, stepping every 30 ms. moveOut resets
 * it to the start, turns it around and drives for travelTime seconds; moveBack turns it around
 * again and drives the same time back.
 */
using UnityEngine;

public class VehicleMotion : MonoBehaviour {

	public string vehicleType = "tanker";

	private GameObject wheel1;
	private GameObject wheel2;
	private GameObject wheel3;
	private GameObject wheel4;

	private bool moving = false;
	private float vehicleSpeed = 14f;
	private float wheelSpeed = 300f;
	
	private Vector3 startPos;
	private Vector3 startRot;

	private float travelTime = 10f;

	void Start ()
	{
		startPos = transform.position;
		startRot = transform.eulerAngles;

		InvokeRepeating("UpdateTest", 0.030f, 0.030f);

		wheel1 = transform.FindDeepChild ("wheel1").gameObject;
		wheel2 = transform.FindDeepChild ("wheel2").gameObject;

		// Only tankers look up wheel3 and wheel4; other types leave them null, which UpdateTest
		// checks.
		if (vehicleType == "tanker") wheel3 = transform.FindDeepChild ("wheel3").gameObject;
		if (vehicleType == "tanker") wheel4 = transform.FindDeepChild ("wheel4").gameObject;

		if (vehicleType == "cargoTruck") travelTime = 10f;
		// A tanker drives 7 s, and every other type 10 s.
		if (vehicleType == "tanker") travelTime = 7f;
	}

	public void moveOut ()
	{
		transform.position = startPos;
		transform.eulerAngles = startRot;
		transform.Rotate (new Vector3 (0f,180f,0f));

		moving = true;
		Invoke ("stopVehicle", travelTime);
	}

	public void moveBack ()
	{
		transform.Rotate (new Vector3 (0f,180f,0f));

		moving = true;
		Invoke ("stopVehicle", travelTime);
	}

	public void stopVehicle ()
	{
		moving = false;
	}
	
	void UpdateTest ()
	{
		if (moving)
		{
			// Each tick moves 0.42 units and turns the wheels 9°; a 7 s tanker run is about 233
			// ticks, roughly 98 units.
			transform.Translate (Vector3.forward * 0.030f * vehicleSpeed);

			wheel1.transform.Rotate(wheelSpeed * 0.030f, 0f, 0f);
			wheel2.transform.Rotate(wheelSpeed * 0.030f, 0f, 0f);
			if (wheel3 != null) wheel3.transform.Rotate(wheelSpeed * 0.030f, 0f, 0f);
			if (wheel4 != null) wheel4.transform.Rotate(wheelSpeed * 0.030f, 0f, 0f);
		}
	}
}
