using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One small airport scene, built in code the way a scene file would hold it: "main" with its
/// panel, "airport" with its tire smoke, and aircraft with their children and
/// their waypoints placed as an inspector would. The runway runs from x 0 to 2400 along z 0, landing
/// toward +x; the gates stand round a point south of it.
/// </summary>
public static class ExampleAirport
{
	public const float runwayHeading = 90f;
	static readonly Vector3 gateCentre = new Vector3(1500f, 0f, -700f);

	public static Main main;
	public static AirportScript airport;
	public static JeepMotion jeep;

	public static void Build ()
	{
		main = new GameObject("main").AddComponent<Main>();
		main.panel = new GameObject("panel").AddComponent<Text>();

		airport = new GameObject("airport").AddComponent<AirportScript>();
		airport.tireSmoke = new GameObject("tireSmoke");
		airport.tireSmoke.SetActive(false);
	}

	static Aircraft Aircraft (string name, AircraftType type, Vector3 position, float heading)
	{
		GameObject ac = new GameObject(name);
		ac.transform.position = position;
		ac.transform.eulerAngles = new Vector3(0f, heading, 0f);
		foreach (string child in new[] { "radar", "pathLine", "wake", "drop" })
			new GameObject(child).transform.SetParent(ac.transform);
		ac.transform.Find("drop").gameObject.SetActive(false);

		Aircraft aircraft = ac.AddComponent<Aircraft>();
		aircraft.aircraftType = type;
		aircraft.heading = aircraft.headingAssigned = heading;
		aircraft.taxiSpeed = 15f;
		aircraft.turnSpeed = 20f;
		aircraft.decelerationRate = 5f;
		aircraft.noseWheelOffset = new Vector3(0f, 0f, 12f);
		AircraftPath path = ac.AddComponent<AircraftPath>();
		path.runwayAlignment = runwayHeading;
		path.waypointList = new List<Waypoint>();
		return aircraft;
	}

	static Waypoint Point (string name, float x, float y, float z)
	{
		return new Waypoint(x, y, z, name);
	}

	/// <summary>
	/// Lays down the path's point of that field name, as the inspector would.
	/// </summary>
	public static void Place (Aircraft aircraft, string name, float x, float y, float z)
	{
		typeof(AircraftPath).GetField(name).SetValue(aircraft.GetComponent<AircraftPath>(), Point(name, x, y, z));
	}

	/// <summary>
	/// GateManager's gate of that number.
	/// </summary>
	public static Gate Gate (int number)
	{
		return (Gate) typeof(GateManager).GetField("gate" + number).GetValue(null);
	}

	/// <summary>
	/// An arrival in flight north-east of the field, its "arrive" point first.
	/// </summary>
	public static Aircraft Arrival (string name)
	{
		Aircraft aircraft = Aircraft(name, AircraftType.DH8, new Vector3(3000f, 500f, 3000f), 270f);
		aircraft.arrivalOrDeparture = ArrivalOrDeparture.arrival;
		aircraft.flightPhase = FlightPhase.arrival;
		aircraft.airborne = true;
		aircraft.speed = aircraft.speedAssigned = 60f;

		AircraftPath path = aircraft.GetComponent<AircraftPath>();
		path.arrive = Point("arrive", 2000f, 500f, 3000f);
		path.ld = Point("ld", -800f, 400f, 1500f);
		path.lb = Point("lb", -1800f, 300f, 1200f);
		path.finalLb = Point("finalLb", -2000f, 250f, 300f);
		path.rd = Point("rd", -800f, 400f, -1500f);
		path.rb = Point("rb", -1800f, 300f, -1200f);
		path.finalRb = Point("finalRb", -2000f, 250f, -300f);
		path.final = Point("final", -1600f, 200f, 0f);
		path.final2 = Point("final2", -1100f, 130f, 0f);
		path.final3 = Point("final3", -600f, 70f, 0f);
		path.threshold = Point("threshold", 0f, 20f, 0f);
		path.delayDeceleration = Point("delayDeceleration", 400f, 0f, 0f);
		path.decelerateForExit = Point("decelerateForExit", 900f, 0f, 0f);
		path.exit = Point("exit", 1400f, 0f, 0f);
		path.makeAircraftATaxiIn = Point("makeAircraftATaxiIn", 1500f, 0f, -200f);
		path.parkingQueue = Point("parkingQueue", 1500f, 0f, -500f);
		path.goAroundEndOfPath = Point("goAroundEndOfPath", 3500f, 600f, 0f);
		// Twelve gates fanned round the gate centre, each with its align point on the way in and its
		// stop further out on the same line.
		for (int gate = 1; gate <= 12; gate++)
		{
			float bearing = (100f + (gate - 1) * 160f / 11f) * Mathf.Deg2Rad;
			Vector3 direction = new Vector3(Mathf.Sin(bearing), 0f, Mathf.Cos(bearing));
			Vector3 align = gateCentre + direction * 150f;
			Vector3 stop = gateCentre + direction * 250f;
			Place(aircraft, "gateAlign" + gate, align.x, 0f, align.z);
			Place(aircraft, "gateStop" + gate, stop.x, 0f, stop.z);
		}
		path.waypointList.Add(path.arrive);
		return aircraft;
	}

	/// <summary>
	/// A departure parked at gate 1, nose to the terminal, with gate 1's jeep, its way out to the
	/// runway and its climb-out laid down.
	/// </summary>
	public static Aircraft Departure (string name)
	{
		Aircraft aircraft = Aircraft(name, AircraftType.DHC6, new Vector3(600f, 0f, -600f), 180f);
		aircraft.arrivalOrDeparture = ArrivalOrDeparture.departure;
		aircraft.flightPhase = FlightPhase.taxiOut;
		aircraft.parked = true;
		aircraft.gate = 1;
		aircraft.departureSpeed = 70f;
		aircraft.decelerationRate = 8f;
		aircraft.aircraftScore = 100;

		AircraftPath path = aircraft.GetComponent<AircraftPath>();
		path.pushbackStop1 = Point("pushbackStop1", 500f, 0f, -450f);
		path.makeAircraftATaxiShort = Point("makeAircraftATaxiShort", 100f, 0f, -400f);
		path.turnToLineUp = Point("turnToLineUp", 0f, 0f, -150f);
		path.accelerate = Point("accelerate", 50f, 0f, 0f);
		path.rotate_s = Point("rotate_s", 700f, 0f, 0f);
		path.rotate_m = Point("rotate_m", 1200f, 0f, 0f);
		path.rotate_l = Point("rotate_l", 1700f, 0f, 0f);
		path.departureTurn = Point("departureTurn", 2600f, 300f, 0f);
		path.endOfPath1 = Point("endOfPath1", 3600f, 600f, -1000f);
		path.waypointList.AddRange(new[] { path.pushbackStop1, path.makeAircraftATaxiShort, path.turnToLineUp,
			path.accelerate, path.rotate_s, path.rotate_m, path.rotate_l, path.departureTurn, path.endOfPath1 });
		GameObject jeepObject = new GameObject("jeep1");
		jeepObject.transform.position = new Vector3(600f, -2.8f, -560f);
		jeep = jeepObject.AddComponent<JeepMotion>();
		jeep.aircraft = aircraft;
		airport.jeepList.Add(jeepObject);
		return aircraft;
	}
}
