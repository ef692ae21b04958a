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

	/// <summary>
	/// Units a second the altitude moves toward altitudeAssigned while airborne.
	/// </summary>
	public float climbRate = 15f;

	void Start ()
	{
		main = GameObject.Find("main").GetComponent<Main>();
		airportScript = GameObject.Find("airport").GetComponent<AirportScript>();
		aircraftPath = GetComponent<AircraftPath>();
	}

	void Update ()
	{
		if (parked) return;

		// Turns the short way round toward the assigned heading, kept in 0..360.
		float maxTurn = turnSpeed * Time.deltaTime;
		heading = Mathf.Repeat(heading + Mathf.Clamp(Mathf.DeltaAngle(heading, headingAssigned), -maxTurn, maxTurn), 360f);
		speed = Mathf.MoveTowards(speed, speedAssigned, decelerationRate * Time.deltaTime);

		// On the rollout the speed runs down with the distance left to the exit, from the threshold
		// crossing speed to taxi speed at the exit.
		if (flightPhase == FlightPhase.landingRoll)
			speedAssigned = Mathf.Lerp(taxiSpeed, thresholdCrossingSpeed, aircraftPath.getDistance(aircraftPath.exit) / distanceToExitAtDelayDecelerationPoint);

		transform.eulerAngles = new Vector3(transform.eulerAngles.x, heading, transform.eulerAngles.z);
		float distance = (pushback ? -speed : speed) * Time.deltaTime;
		Vector3 position = transform.position + new Vector3(Mathf.Sin(heading * Mathf.Deg2Rad), 0f, Mathf.Cos(heading * Mathf.Deg2Rad)) * distance;

		if (airborne)
		{
			position.y = Mathf.MoveTowards(position.y, altitudeAssigned, climbRate * Time.deltaTime);
			if (flightPhase == FlightPhase.flare && position.y <= elevation)
			{
				position.y = elevation;
				airborne = false;
				flightPhase = FlightPhase.landingRoll;
				main.refreshPanel(gameObject);
			}
		}
		else position.y = elevation;	// the ground waypoints test y == elevation

		transform.position = position;
	}

	/// <summary>
	/// From the "arrive" point: the nearer circuit side, then final down to the parking queue.
	/// </summary>
	public void assignArrivalRunway (int taxi)
	{
		aircraftPath.waypointList.Clear();
		aircraftPath.addNearestCircuitPointsToList();
		aircraftPath.waypointList.Add(aircraftPath.final);
		aircraftPath.waypointList.Add(aircraftPath.final2);
		aircraftPath.waypointList.Add(aircraftPath.final3);
		aircraftPath.waypointList.Add(aircraftPath.threshold);
		aircraftPath.waypointList.Add(aircraftPath.delayDeceleration);
		aircraftPath.waypointList.Add(aircraftPath.decelerateForExit);
		aircraftPath.waypointList.Add(aircraftPath.exit);
		aircraftPath.waypointList.Add(aircraftPath.makeAircraftATaxiIn);
		aircraftPath.waypointList.Add(aircraftPath.parkingQueue);
	}

	public void assignedGoAround ()
	{
		flightPhase = FlightPhase.goAround;
		main.refreshPanel(gameObject);
		aircraftPath.waypointList.Clear();
		aircraftPath.waypointList.Add(aircraftPath.goAroundEndOfPath);
	}

	/// <summary>
	/// The player's pushback command: the parked departure leaves its stand tail first, pushed by
	/// its gate's jeep.
	/// </summary>
	public void assignedPushback ()
	{
		parked = false;
		pushback = true;
		speedAssigned = taxiSpeed;
		try
		{
			jeepMotion = airportScript.jeepList[gate - 1].transform.GetComponent<JeepMotion>();
			jeepMotion.aircraft = this;
			jeepMotion.connectVehicle();
		} catch (System.Exception) {}
	}

	public void assignAvailableGate ()
	{
		GateManager.assignAvailableGate_singleApron(gameObject);
	}

	public void makeGateAvailable ()
	{
		GateManager.makeGateAvailable_singleApron(gameObject);
	}

	public void arrivedAtGate ()
	{
		parked = true;
	}

	public void removeExpiredAircraft ()
	{
		aircraftPath.destroyPath();
		Destroy(gameObject);
	}

	public void cancelCrossBoth ()
	{
		crossTwice = false;
	}

	public void changeArrowDirection (ArrowDirection direction)
	{
		arrowDirection = direction;
	}

	public void stopPathLineDisplay ()
	{
		transform.Find("pathLine").gameObject.SetActive(false);
	}

	public void wakeOff ()
	{
		transform.Find("wake").gameObject.SetActive(false);
	}

	public void drop ()
	{
		transform.Find("drop").gameObject.SetActive(true);
	}
}
