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
	public FlightTests ()
	{
		ExampleAirport.Build();
	}

	static AircraftPath Path (Aircraft aircraft)
	{
		return aircraft.GetComponent<AircraftPath>();
	}

	static Waypoint Point (Aircraft aircraft, string name)
	{
		return (Waypoint) typeof(AircraftPath).GetField(name).GetValue(Path(aircraft));
	}

	static void Place (Aircraft aircraft, string name, float x, float y, float z)
	{
		typeof(AircraftPath).GetField(name).SetValue(Path(aircraft), new Waypoint(x, y, z, name));
	}

	static Gate Gate (int number)
	{
		return (Gate) typeof(GateManager).GetField("gate" + number).GetValue(null);
	}

	/// <summary>
	/// Puts the aircraft on the ground at taxi speed, following the named points of its path.
	/// </summary>
	static Aircraft OnGround (Aircraft aircraft, FlightPhase phase, Vector3 position, float heading, params string[] route)
	{
		aircraft.transform.position = position;
		aircraft.heading = aircraft.headingAssigned = heading;
		aircraft.parked = aircraft.airborne = false;
		aircraft.flightPhase = phase;
		aircraft.speed = aircraft.speedAssigned = aircraft.taxiSpeed;
		Path(aircraft).waypointList.Clear();
		foreach (string point in route) Path(aircraft).waypointList.Add(Point(aircraft, point));
		return aircraft;
	}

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
		for (int frame = 0; frame < 20000 && !arrival.parked; frame++)
		{
			Engine.Step(0.02f);
			if (phases[phases.Count - 1] != arrival.flightPhase) phases.Add(arrival.flightPhase);
			if (speedAfterAlign < 0f && arrival.gate > 0 && Point(arrival, "gateAlign" + arrival.gate).expired)
				speedAfterAlign = arrival.speedAssigned;
		}
		Assert.Equal(new[] { FlightPhase.arrival, FlightPhase.baseLeg, FlightPhase.final, FlightPhase.flare,
			FlightPhase.landingRoll, FlightPhase.taxiShort, FlightPhase.taxiIn }, phases);
		Assert.Equal(1, ExampleAirport.airport.landings);
		Assert.True(Gate(arrival.gate).taken);
		Assert.Equal(10f, speedAfterAlign);
		Assert.True(arrival.parked);
		Waypoint stop = Point(arrival, "gateStop" + arrival.gate);
		Assert.InRange(Mathf.Abs(arrival.transform.position.x - stop.x) + Mathf.Abs(arrival.transform.position.z - stop.z), 0f, 10f);
		Assert.False(arrival.transform.Find("pathLine").gameObject.activeSelf);
	}

	[Fact]
	public void ThresholdCrossedTooHighSendsAroundAndTheGoAroundsEndCostsAndRemoves ()
	{
		foreach (float altitude in new[] { 120f, 250f })
		{
			SceneManager.LoadScene("Test");
			ExampleAirport.Build();
			Aircraft arrival = ExampleAirport.Arrival("ARR101");
			arrival.transform.position = new Vector3(-500f, altitude, 0f);
			arrival.heading = arrival.headingAssigned = 90f;
			arrival.flightPhase = FlightPhase.final;
			Place(arrival, "threshold", 0f, altitude, 0f);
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
			Assert.Equal(new[] { Point(arrival, "goAroundEndOfPath") }, Path(arrival).waypointList);
			Assert.Equal("ARR101 goAround", ExampleAirport.main.panel.text);
			RunUntil(() => GameObject.Find("ARR101") == null, 120f);
			Assert.Equal(-1000, ExampleAirport.airport.score);
		}
	}
}
