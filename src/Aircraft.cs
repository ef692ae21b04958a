using UnityEngine;

/// <summary>
/// The aircraft's own state and motion, beside its AircraftPath; the path steers it through
/// headingAssigned, speedAssigned and altitudeAssigned and calls back at its waypoints.
/// </summary>
public class Aircraft : MonoBehaviour
{
	public AircraftPath aircraftPath;
	public Main main;
	public AirportScript airportScript;
	public JeepMotion jeepMotion;

	public AircraftType aircraftType;
	public ArrivalOrDeparture arrivalOrDeparture;
	public FlightPhase flightPhase;
	public Instruction instruction;
	public SpeedAdjustment speedAdjustment;
	public ArrowDirection arrowDirection;

	public int arrayPos;
	public int gate;
	public int aircraftScore;

	public float speed;
	public float speedAssigned;
	public float taxiSpeed;
	public float departureSpeed;
	public float decelerationRate;
	public float turnSpeed;
	public float heading;
	public float headingAssigned;
	public float altitudeAssigned;
	public float elevation;
	public float runwayAlignment;
	public float thresholdCrossingSpeed;
	public float distanceToExitAtDelayDecelerationPoint;
	public Vector3 noseWheelOffset;

	public bool airborne;
	public bool parked;
	public bool pushback;
	public bool immediateTakeoffAssigned;
	public bool requestBacktrack;
	public bool crossTwice;
	public bool offerCrossTwice;

	public Waypoint runwayCrossing;
	public Waypoint runwayCrossing2;
	public Waypoint runwayCrossing3;
	public Waypoint runwayCrossing4;
	public Waypoint runwayCrossing5;

	public void assignArrivalRunway (int taxi)
	{
	}

	public void assignedGoAround ()
	{
	}

	public void assignAvailableGate ()
	{
	}

	public void makeGateAvailable ()
	{
	}

	public void arrivedAtGate ()
	{
	}

	public void removeExpiredAircraft ()
	{
	}

	public void cancelCrossBoth ()
	{
	}

	public void changeArrowDirection (ArrowDirection direction)
	{
	}

	public void stopPathLineDisplay ()
	{
	}

	public void wakeOff ()
	{
	}

	public void drop ()
	{
	}
}
