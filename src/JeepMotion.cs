/*
 * Keeps a jeep fixed ahead of its aircraft's nose while connected, drives it forward while
 * departing, and leaves it still when parked. connectVehicle, sendVehicleAway and hideVehicle move
 * it through these states, and the wheel speed they set is what SpinJeepWheels reads to turn the
 * wheels.
 */
using UnityEngine;

public class JeepMotion : MonoBehaviour {

	public Aircraft aircraft;
	public string state = "parked";

	public float targetJeepWheelSpeed;
	public bool pushback = false;
	
	private Vector3 startPos;
	private Vector3 startRot;
	
	void Start ()
	{
		startPos = transform.position;
		startRot = transform.eulerAngles;
	}
	
	void Update ()
	{
		// Mirrors the aircraft's pushback flag each frame so SpinJeepWheels can read it.
		pushback = aircraft.pushback;


		if (aircraft.aircraftType == AircraftType.DH8 || 
		    aircraft.aircraftType == AircraftType.DH8C || 
		    aircraft.aircraftType == AircraftType.C172F ||
		    aircraft.aircraftType == AircraftType.CL215F ||
		    aircraft.aircraftType == AircraftType.DHC2F ||
		    aircraft.aircraftType == AircraftType.DHC3F ||
		    aircraft.aircraftType == AircraftType.DHC6F ||
		    aircraft.aircraftType == AircraftType.GLF4 ||
		    aircraft.aircraftType == AircraftType.SW4 ||
		    aircraft.aircraftType == AircraftType.BER2 ||
		    aircraft.aircraftType == AircraftType.CL215L ||
		    aircraft.aircraftType == AircraftType.DC10 ||
		    aircraft.aircraftType == AircraftType.DC6)
		{
			// For these aircraft types the jeep is never moved.
			return;
		}

		if (state == "connected")
		{
			
			float offsetY = aircraft.main.fieldElevation - 2.8f;
			// Heading 90 gives radHeading 0, so the jeep sits noseWheelOffset.z + 8 units along
			// +X; heading 0 puts it the same distance along +Z.
			float radHeading = (-90f + aircraft.heading) * Mathf.Deg2Rad;
			float posX = Mathf.Cos (radHeading) * (aircraft.noseWheelOffset.z + 8f);
			float posZ = -Mathf.Sin (radHeading) * (aircraft.noseWheelOffset.z + 8f);
			gameObject.transform.position = aircraft.transform.position + new Vector3 (posX, 0f, posZ);
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, offsetY, gameObject.transform.position.z);
			
			gameObject.transform.rotation = aircraft.transform.rotation;
		}
		else if (state == "departing")
		{
			// Moves 14 units per second along the jeep's own forward axis.
			transform.Translate (Vector3.forward * Time.deltaTime * 14f);
		}
		
	}
	
	public void connectVehicle ()
	{
		transform.position = startPos;
		transform.eulerAngles = startRot;
		
		state = "connected";
		targetJeepWheelSpeed = -300;
	}
	
	public void sendVehicleAway ()
	{
		state = "departing";

		// Delay in seconds, per airport, before the jeep stops and is marked parked.
		if(GameManager.airport == Airport.TorontoIsland) Invoke ("hideVehicle", 31);
		else if(GameManager.airport == Airport.RockyMountain) Invoke ("hideVehicle", 19);
		else if(GameManager.airport == Airport.LaGuardia) Invoke ("hideVehicle", 19);
		else Invoke ("hideVehicle", 16);

		targetJeepWheelSpeed = 300;
	}
	
	public void hideVehicle ()
	{
		state = "parked";
		targetJeepWheelSpeed = 0;
	}
}
