/*
 * Drives whole aircraft jobs in the example airport by stepping the engine in 0.02 s frames and
 * checking phases, paths, score, gates and ground equipment. TestScene's constructor resets the
 * scene and game statics first, and then this constructor builds the airport. Tests that loop over
 * cases reload the "Test" scene and rebuild it, so no aircraft, score or expired point carries
 * over from one case to the next. Helpers reach waypoints by the names of AircraftPath's public
 * fields, put an aircraft on the ground on a chosen route, and run until a condition holds or time
 * runs out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The aircraft's jobs in the example airport's scene.
/// </summary>
public class FlightTests : TestScene
{
	/// <summary>
	/// Runs after the base constructor, so the airport goes into the freshly loaded, empty "Test"
	/// scene.
	/// </summary>
	public FlightTests ()
	{
		ExampleAirport.Build();
	}

	static AircraftPath Path (Aircraft aircraft)
	{
		return aircraft.GetComponent<AircraftPath>();
	}

	/// <summary>
	/// Reads the AircraftPath field with this name by reflection, so cases can name points as
	/// strings, e.g. "gateAlign" + 7. A name with no matching field makes GetField return null, and
	/// the call then throws.
	/// </summary>
	static Waypoint Point (Aircraft aircraft, string name)
	{
		return (Waypoint) typeof(AircraftPath).GetField(name).GetValue(Path(aircraft));
	}

	/// <summary>
	/// Puts the aircraft on the ground at taxi speed, following the named points of its path.
	/// </summary>
	static Aircraft OnGround (Aircraft aircraft, FlightPhase phase, Vector3 position, float heading, params string[] route)
	{
		aircraft.transform.position = position;
		// The current and assigned heading, and below them the speed, are set to the same value,
		// so the aircraft starts already on its target.
		aircraft.heading = aircraft.headingAssigned = heading;
		aircraft.parked = aircraft.airborne = false;
		aircraft.flightPhase = phase;
		aircraft.speed = aircraft.speedAssigned = aircraft.taxiSpeed;
		// Clearing first makes the given route replace the spawned one; an empty route leaves the
		// aircraft with no waypoints.
		Path(aircraft).waypointList.Clear();
		foreach (string point in route) Path(aircraft).waypointList.Add(Point(aircraft, point));
		return aircraft;
	}

	/// <summary>
	/// Loops until done() holds or the time is used up, then asserts done(), so a timeout fails the
	/// test instead of hanging; 20 s allows about 1000 frames.
	/// </summary>
	static void RunUntil (Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds && !done(); t += 0.02f) Engine.Step(0.02f);
		Assert.True(done());
	}

	[Fact]
	public void ArrivalFliesTheCircuitLandsTaxisInAndParksAtItsGate ()
	{
		Aircraft arrival = ExampleAirport.Arrival("ARR101");
		List<FlightPhase> phases = new List<FlightPhase> { arrival.flightPhase };
		float speedAfterAlign = -1f;
		// The 20000-frame cap (400 s of game time) makes an arrival that never parks fail the
		// assertions below instead of looping forever.
		for (int frame = 0; frame < 20000 && !arrival.parked; frame++)
		{
			Engine.Step(0.02f);
			// A phase is added only when it differs from the last one recorded, so the list holds
			// the sequence of distinct phases rather than one entry per frame.
			if (phases[phases.Count - 1] != arrival.flightPhase) phases.Add(arrival.flightPhase);
			// Gate 0 is the value an aircraft has while it holds no gate (see QueuedArrival), so
			// no "gateAlign0" lookup is made. The assigned speed is captured on the first frame
			// the align point shows as expired.
			if (speedAfterAlign < 0f && arrival.gate > 0 && Point(arrival, "gateAlign" + arrival.gate).expired)
				speedAfterAlign = arrival.speedAssigned;
		}
		Assert.Equal(new[] { FlightPhase.arrival, FlightPhase.baseLeg, FlightPhase.final, FlightPhase.flare,
			FlightPhase.landingRoll, FlightPhase.taxiShort, FlightPhase.taxiIn }, phases);
		Assert.Equal(1, ExampleAirport.airport.landings);
		Assert.True(ExampleAirport.Gate(arrival.gate).taken);
		Assert.Equal(10f, speedAfterAlign);
		Assert.True(arrival.parked);
		Waypoint stop = Point(arrival, "gateStop" + arrival.gate);
		// Only x and z are compared: the summed distance to the stop point must be within 10
		// units.
		Assert.InRange(Mathf.Abs(arrival.transform.position.x - stop.x) + Mathf.Abs(arrival.transform.position.z - stop.z), 0f, 10f);
		Assert.False(arrival.transform.Find("pathLine").gameObject.activeSelf);
	}

	[Fact]
	public void ThresholdCrossedTooHighSendsAroundAndTheGoAroundsEndCostsAndRemoves ()
	{
		// One altitude lies on each side of 200: at 120 the aircraft goes around, and at 250 the
		// threshold is only spent.
		foreach (float altitude in new[] { 120f, 250f })
		{
			SceneManager.LoadScene("Test");
			ExampleAirport.Build();
			Aircraft arrival = ExampleAirport.Arrival("ARR101");
			arrival.transform.position = new Vector3(-500f, altitude, 0f);
			arrival.heading = arrival.headingAssigned = 90f;
			arrival.flightPhase = FlightPhase.final;
			// The threshold sits at the origin, at the aircraft's own altitude. At heading 90 the
			// aircraft flies along +x from x = -500 to reach it.
			ExampleAirport.Place(arrival, "threshold", 0f, altitude, 0f);
			// Replacing the first entry makes the threshold the aircraft's next target.
			Path(arrival).waypointList[0] = Point(arrival, "threshold");
			Run(10f);
			Assert.True(Point(arrival, "threshold").expired);
			if (altitude > 200f)
			{
				// Above 200 the threshold is only spent.
				Assert.Equal(FlightPhase.final, arrival.flightPhase);
				continue;
			}
			Assert.Equal(FlightPhase.goAround, arrival.flightPhase);
			// A go-around leaves the path holding the single goAroundEndOfPath point.
			Assert.Equal(new[] { Point(arrival, "goAroundEndOfPath") }, Path(arrival).waypointList);
			Assert.Equal("ARR101 goAround", ExampleAirport.main.panel.text);
			RunUntil(() => GameObject.Find("ARR101") == null, 120f);
			// A go-around costs 1000 points and does not count as a landing.
			Assert.Equal(-1000, ExampleAirport.airport.score);
			Assert.Equal(0, ExampleAirport.airport.landings);
		}
	}

	/// <summary>
	/// An arrival taxied to the parking queue while all twelve gates are taken.
	/// </summary>
	static Aircraft QueuedArrival ()
	{
		Aircraft arrival = OnGround(ExampleAirport.Arrival("ARR101"), FlightPhase.taxiIn, new Vector3(1500f, 0f, -300f), 180f, "parkingQueue");
		Engine.Step(0.02f);
		// All twelve gates are marked taken, so none can be given when the aircraft reaches the
		// queue point.
		for (int gate = 1; gate <= 12; gate++) ExampleAirport.Gate(gate).taken = true;
		RunUntil(() => Point(arrival, "parkingQueue").expired, 20f);
		// The extra three seconds let the aircraft come to a stop, after which it waits with gate
		// 0 as the only aircraft in the single-apron queue.
		Run(3f);
		Assert.Equal(0, arrival.gate);
		Assert.Equal(0f, arrival.speed);
		Assert.Equal(new[] { arrival.gameObject }, GateManager.waitingAircraftSingleApron);
		return arrival;
	}

	[Fact]
	public void QueuedArrivalGetsTheGateThatADeparturesPushbackFrees ()
	{
		Aircraft departure = ExampleAirport.Departure("DEP202");
		Aircraft arrival = QueuedArrival();
		// The departure holds gate 1, so its pushback is what frees the only gate the queued
		// arrival can get.
		departure.assignedPushback();
		RunUntil(() => Point(departure, "pushbackStop1").expired, 20f);
		Assert.Equal(1, arrival.gate);
		Assert.Equal(new[] { Point(arrival, "gateAlign1"), Point(arrival, "gateStop1") }, Path(arrival).waypointList);
		Assert.Equal(arrival.taxiSpeed, arrival.speedAssigned);
		Assert.Empty(GateManager.waitingAircraftSingleApron);
	}

	[Fact]
	public void FreeUpGatesServesTheWaitingArrivalOnceAGateIsFree ()
	{
		Aircraft arrival = QueuedArrival();
		// Freeing gate 7 directly is enough: a single frame gives it to the waiting arrival, marks
		// it taken again and empties the queue.
		ExampleAirport.Gate(7).taken = false;
		Engine.Step(0.02f);
		Assert.Equal(7, arrival.gate);
		Assert.True(ExampleAirport.Gate(7).taken);
		Assert.Equal(new[] { Point(arrival, "gateAlign7"), Point(arrival, "gateStop7") }, Path(arrival).waypointList);
		Assert.Equal(arrival.taxiSpeed, arrival.speedAssigned);
		Assert.Empty(GateManager.waitingAircraftSingleApron);
	}

	[Fact]
	public void PushbackBacksOutWithTheJeepThenFreesTheGateAndTaxisFiveSecondsLater ()
	{
		Aircraft departure = ExampleAirport.Departure("DEP202");
		Engine.Step(0.02f);
		// Gate 1 is marked taken after the first frame, so the test can watch it being freed.
		ExampleAirport.Gate(1).taken = true;
		Vector3 start = departure.transform.position;
		departure.assignedPushback();
		Run(2f);
		Vector3 moved = departure.transform.position - start;
		float nose = departure.heading * Mathf.Deg2Rad;
		// This projects the displacement onto the nose direction (heading 0 is +z, 90 is +x).
		// Below -5 means the aircraft moved more than 5 units tail first.
		Assert.True(moved.x * Mathf.Sin(nose) + moved.z * Mathf.Cos(nose) < -5f, "tail first");
		Assert.Equal("connected", ExampleAirport.jeep.state);
		Assert.True(ExampleAirport.Gate(1).taken);

		RunUntil(() => Point(departure, "pushbackStop1").expired, 20f);
		Assert.False(departure.pushback);
		Assert.False(ExampleAirport.Gate(1).taken);
		Assert.Equal("departing", ExampleAirport.jeep.state);
		// Run(4.9) and then Run(0.2) bracket the five-second delay: the assigned speed is still 0
		// at 4.9 s and is taxi speed by 5.1 s.
		Run(4.9f);
		Assert.Equal(0f, departure.speedAssigned);
		Run(0.2f);
		Assert.Equal(departure.taxiSpeed, departure.speedAssigned);
	}

	[Fact]
	public void DepartureTakesOffRotatesAtItsTypesPointClimbsOutAndIsRemoved ()
	{
		// Each type rotates at its own point: DHC6 at rotate_s and GLF4 at rotate_m. In the third
		// case, with no medium point on the path, GLF4 rotates at rotate_l.
		var departures = new (AircraftType type, string rotateAt)[]
		{
			(AircraftType.DHC6, "rotate_s"), (AircraftType.GLF4, "rotate_m"), (AircraftType.GLF4, "rotate_l"),
		};
		foreach (var expected in departures)
		{
			SceneManager.LoadScene("Test");
			ExampleAirport.Build();
			Aircraft departure = ExampleAirport.Departure("DEP202");
			departure.aircraftType = expected.type;
			OnGround(departure, FlightPhase.taxiShort, new Vector3(0f, 0f, -100f), 0f,
				"accelerate", "rotate_s", "rotate_m", "rotate_l", "departureTurn", "endOfPath1");
			if (expected.rotateAt == "rotate_l")
			{
				// A runway with no medium rotation point laid out.
				Path(departure).waypointList.Remove(Point(departure, "rotate_m"));
				// The point is also moved far off the airport, so it can't be reached by
				// proximity.
				ExampleAirport.Place(departure, "rotate_m", 10000f, 10000f, 10000f);
			}

			RunUntil(() => departure.flightPhase == FlightPhase.takeoff, 10f);
			// The start of the takeoff roll scores 100 and counts one takeoff; tire smoke appears
			// at the aircraft's x and z.
			Assert.Equal(100, ExampleAirport.airport.score);
			Assert.Equal(1, ExampleAirport.airport.takeoffs);
			Assert.True(ExampleAirport.airport.tireSmoke.activeSelf);
			Assert.Equal(departure.transform.position.x, ExampleAirport.airport.tireSmoke.transform.position.x);
			Assert.Equal(departure.transform.position.z, ExampleAirport.airport.tireSmoke.transform.position.z);

			RunUntil(() => departure.flightPhase == FlightPhase.rotate, 60f);
			// Rotation must begin within 45 units before the expected point along x.
			Assert.InRange(departure.transform.position.x, Point(departure, expected.rotateAt).x - 45f, Point(departure, expected.rotateAt).x);
			Assert.True(departure.transform.Find("radar").gameObject.activeSelf);
			float rotatedAt = Time.time;
			RunUntil(() => departure.flightPhase == FlightPhase.climbout, 3f);
			// Climbout follows rotation after two seconds; the window allows for 0.02 s frame
			// granularity.
			Assert.InRange(Time.time - rotatedAt, 1.99f, 2.03f);
			Assert.True(departure.airborne);
			Assert.False(departure.transform.Find("wake").gameObject.activeSelf);
			// The point is fetched while the aircraft still exists, because it is checked after
			// the aircraft has been removed.
			Waypoint endOfPath = Point(departure, "endOfPath1");
			RunUntil(() => GameObject.Find("DEP202") == null, 120f);
			Assert.True(endOfPath.expired);
		}
	}

	[Fact]
	public void HoldLinesStopAnAircraftToldToHoldShortAndLineUpOneToldToLineUp ()
	{
		// Each case lists the line point, the instruction, crossTwice, and whether the aircraft
		// should stop. A hold-short line stops holdShort, holdForOther stops unless crossTwice is
		// set, and lineUp stops only lineUp.
		var lines = new (string point, Instruction instruction, bool crossTwice, bool stops)[]
		{
			("holdShortLine", Instruction.holdShort, false, true),
			("holdShortLine", Instruction.lineUp, false, false),
			("holdForOther", Instruction.holdShort, false, true),
			("holdForOther", Instruction.holdShort, true, false),
			("lineUp", Instruction.lineUp, false, true),
			("lineUp", Instruction.holdShort, false, false),
		};
		foreach (var line in lines)
		{
			SceneManager.LoadScene("Test");
			ExampleAirport.Build();
			Aircraft aircraft = ExampleAirport.Departure("DEP202");
			// The line is 200 units ahead of the aircraft, which starts at z = -400 facing +z with
			// an empty route.
			ExampleAirport.Place(aircraft, line.point, 0f, 0f, -200f);
			OnGround(aircraft, FlightPhase.taxiShort, new Vector3(0f, 0f, -400f), 0f);
			aircraft.instruction = line.instruction;
			aircraft.crossTwice = line.crossTwice;
			Run(20f);
			Assert.True(Point(aircraft, line.point).expired);
			Assert.Equal(line.stops, aircraft.speed == 0f);
			// A stopped aircraft is still below z = -150, within 50 units past the line.
			Assert.Equal(line.stops, aircraft.transform.position.z < -150f);
		}
	}

	[Fact]
	public void SinglePointsEachHaveTheirEffect ()
	{
		Aircraft first = OnGround(ExampleAirport.Arrival("ARR101"), FlightPhase.taxiIn, new Vector3(0f, 0f, -2000f), 0f);
		Aircraft second = OnGround(ExampleAirport.Arrival("ARR102"), FlightPhase.taxiIn, new Vector3(0f, 0f, -2000f), 0f);
		// Both arrivals stand still, so they reach a point only when moved onto it below.
		first.speed = first.speedAssigned = second.speed = second.speedAssigned = 0f;
		// crossTwice starts true so that cancelCrossTwice has something to clear.
		first.crossTwice = true;
		var points = new (string point, Aircraft aircraft, Func<bool> effect)[]
		{
			("downwind", first, () => first.flightPhase == FlightPhase.downWind),
			("drop", first, () => first.transform.Find("drop").gameObject.activeSelf),
			("changeArrowDirection1", first, () => first.arrowDirection == ArrowDirection.left),
			("changeArrowDirection1", second, () => second.arrowDirection == ArrowDirection.right),
			("changeArrowDirectionDown", first, () => first.arrowDirection == ArrowDirection.down),
			("requestBacktrack", first, () => first.requestBacktrack),
			("offerCrossTwice", first, () => first.offerCrossTwice),
			("dontOfferCrossTwice", first, () => !first.offerCrossTwice),
			("cancelCrossTwice", first, () => !first.crossTwice),
		};
		float x = 0f;
		foreach (var point in points)
		{
			// Each point goes 300 units further along x than the last, so an aircraft moved onto
			// one point is far from the others.
			x += 300f;
			ExampleAirport.Place(point.aircraft, point.point, x, 0f, 0f);
			// The effect must be absent before the aircraft is moved onto the point and present
			// after one frame there.
			Assert.False(point.effect());
			point.aircraft.transform.position = new Vector3(x, 0f, 0f);
			Engine.Step(0.02f);
			Assert.True(point.effect(), point.point);
		}
		// The airport's arrowDirection1 ends as right, the direction the second aircraft got at
		// the same point.
		Assert.Equal(ArrowDirection.right, ExampleAirport.airport.arrowDirection1);
	}

	[Fact]
	public void APointCloseByAndOffTheNoseIsSkippedEvenTheLastOne ()
	{
		Aircraft aircraft = ExampleAirport.Departure("DEP202");
		// The only point is 35 units to the right of and 10 units ahead of the aircraft, which is
		// close by and off the nose.
		ExampleAirport.Place(aircraft, "lineUp", 35f, 0f, -1990f);
		OnGround(aircraft, FlightPhase.taxiOut, new Vector3(0f, 0f, -2000f), 0f, "lineUp");
		Run(0.1f);
		Assert.Empty(Path(aircraft).waypointList);
		// The point was dropped without the aircraft being turned toward it.
		Assert.Equal(0f, aircraft.headingAssigned);
	}

	[Fact]
	public void AircraftTurnsTheShortWayRoundChangesSpeedAtItsRateAndRunsDownOnTheRollout ()
	{
		Aircraft aircraft = OnGround(ExampleAirport.Arrival("ARR101"), FlightPhase.taxiIn, new Vector3(0f, 0f, -2000f), 350f);
		// From 350 the short way to 20 is +30 through north, not -330. After one second the
		// heading reads 10, so the aircraft turned right by 20.
		aircraft.headingAssigned = 20f;
		aircraft.speedAssigned = 0f;
		Run(1f);
		Assert.InRange(aircraft.heading, 9.9f, 10.1f);
		Assert.InRange(aircraft.transform.eulerAngles.y, 9.9f, 10.1f);
		Assert.InRange(aircraft.speed, 9.9f, 10.1f);
		// The height stays at 0 while the aircraft is on the ground.
		Assert.Equal(0f, aircraft.transform.position.y);

		aircraft.flightPhase = FlightPhase.landingRoll;
		aircraft.transform.position = new Vector3(650f, 0f, 0f);
		aircraft.thresholdCrossingSpeed = 60f;
		aircraft.distanceToExitAtDelayDecelerationPoint = 1500f;
		Engine.Step(0.02f);
		// On the landing roll a single frame sets the assigned speed from the threshold-crossing
		// speed (60) and the exit distance (1500), to about 37.3 here.
		Assert.InRange(aircraft.speedAssigned, 37f, 37.6f);
	}
}
