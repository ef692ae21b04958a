/*
 * Tests ground equipment on objects built by hand: the pushback jeep following its aircraft and
 * then driving off, the jeep's wheel spin, service vehicles, door swing and jet bridge angle.
 * Parts are attached as named children so the components can find them. The engine is stepped at
 * 0.02 s or 0.03 s per frame. Loops that need a fresh scene reload "Test" first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The pushback jeep, its wheels, the service vehicles, doors and jet bridges, as a scene holds them.
/// </summary>
public class GroundTests : TestScene
{
	/// <summary>
	/// The child is parented directly, so a Find on the parent reaches it, since Find looks only at
	/// direct children.
	/// </summary>
	static GameObject Child (string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent);
		return child;
	}

	[Fact]
	public void JeepFollowsItsAircraftsNoseThenDrivesAwayAndParksAfterTheAirportsTime ()
	{
		ExampleAirport.Build();
		Aircraft departure = ExampleAirport.Departure("DEP202");
		JeepMotion jeep = ExampleAirport.jeep;
		Vector3 parkedAt = jeep.transform.position;
		Engine.Step(0.02f);
		// Moving the jeep away shows that assignedPushback puts it back at its parked x and z.
		jeep.transform.position = new Vector3(0f, 0f, 0f);
		departure.assignedPushback();
		Assert.Equal(parkedAt.x, jeep.transform.position.x);
		Assert.Equal(parkedAt.z, jeep.transform.position.z);
		Run(1f);
		Vector3 offset = jeep.transform.position - departure.transform.position;
		float nose = departure.heading * Mathf.Deg2Rad;
		// The jeep sits 20 units ahead of the aircraft along its nose direction, at height -2.8
		// and with the same yaw.
		Assert.InRange(offset.x - 20f * Mathf.Sin(nose), -0.01f, 0.01f);
		Assert.InRange(offset.z - 20f * Mathf.Cos(nose), -0.01f, 0.01f);
		Assert.Equal(-2.8f, jeep.transform.position.y, 4);
		Assert.Equal(departure.transform.eulerAngles.y, jeep.transform.eulerAngles.y, 3);

		// With the DH8 type the jeep stays put for a full second.
		departure.aircraftType = AircraftType.DH8;
		Vector3 before = jeep.transform.position;
		Run(1f);
		Assert.Equal(before, jeep.transform.position);

		// Each airport sets how many seconds the jeep drives away before it parks.
		var airports = new (Airport airport, float seconds)[]
		{
			(Airport.TorontoIsland, 31f), (Airport.RockyMountain, 19f), (Airport.LaGuardia, 19f), (Airport.Boston, 16f),
		};
		departure.aircraftType = AircraftType.DHC6;
		departure.pushback = false;
		departure.speed = departure.speedAssigned = 0f;
		foreach (var expected in airports)
		{
			GameManager.airport = expected.airport;
			jeep.connectVehicle();
			// Facing east, the jeep drives along +x at about 14 units per second.
			jeep.transform.eulerAngles = new Vector3(0f, 90f, 0f);
			jeep.sendVehicleAway();
			Vector3 start = jeep.transform.position;
			Run(1f);
			Assert.InRange(jeep.transform.position.x - start.x, 13.9f, 14.1f);
			// Run(1) plus Run(seconds - 1.05) ends 0.05 s before the airport's time, e.g. 30.95 s
			// for TorontoIsland, and the jeep is still departing. The 0.1 s that follow go past
			// the time, and the jeep has parked.
			Run(expected.seconds - 1.05f);
			Assert.Equal("departing", jeep.state);
			Run(0.1f);
			Assert.Equal("parked", jeep.state);
			before = jeep.transform.position;
			Run(1f);
			Assert.Equal(before, jeep.transform.position);
		}
	}

	[Fact]
	public void JeepWheelsTurnBackwardOnPushbackForwardWhenDepartingAndStandStillOtherwise ()
	{
		ExampleAirport.Build();
		Aircraft departure = ExampleAirport.Departure("DEP202");
		JeepMotion jeep = ExampleAirport.jeep;
		SpinJeepWheels wheels = jeep.gameObject.AddComponent<SpinJeepWheels>();
		wheels.jeepMotion = jeep;
		wheels.frontLeftWheel = Child("frontLeft", jeep.transform);
		wheels.frontRightWheel = Child("frontRight", jeep.transform);
		wheels.midLeftWheel = Child("midLeft", jeep.transform);
		wheels.midRightWheel = Child("midRight", jeep.transform);
		wheels.rearLeftWheel = Child("rearLeft", jeep.transform);
		wheels.rearRightWheel = Child("rearRight", jeep.transform);
		GameObject[] six = { wheels.frontLeftWheel, wheels.frontRightWheel, wheels.midLeftWheel, wheels.midRightWheel, wheels.rearLeftWheel, wheels.rearRightWheel };

		// Frames here are 0.03 s, and the wheels stay at 0 until pushback.
		Run(0.3f, 0.03f);
		foreach (GameObject wheel in six) Assert.Equal(0f, wheel.transform.eulerAngles.x);
		departure.assignedPushback();
		Run(0.09f, 0.03f);
		// After three frames of pushback each wheel has turned 27 degrees backward. DeltaAngle
		// maps the 0–360 reading, here 333, back to -27.
		foreach (GameObject wheel in six) Assert.InRange(Mathf.DeltaAngle(0f, wheel.transform.eulerAngles.x), -27.1f, -26.9f);
		jeep.sendVehicleAway();
		departure.pushback = false;
		Run(0.09f, 0.03f);
		// Once the jeep is departing the wheels turn forward: three frames bring them back to 0,
		// and three more bring them to 27.
		foreach (GameObject wheel in six) Assert.InRange(Mathf.DeltaAngle(0f, wheel.transform.eulerAngles.x), -0.1f, 0.1f);
		Run(0.09f, 0.03f);
		foreach (GameObject wheel in six) Assert.InRange(wheel.transform.eulerAngles.x, 26.9f, 27.1f);
	}

	[Fact]
	public void ServiceVehiclesDriveOutForTheirTypesTimeAndBackWithTheirWheelsTurning ()
	{
		foreach (string vehicleType in new[] { "tanker", "cargoTruck" })
		{
			SceneManager.LoadScene("Test");
			GameObject vehicle = new GameObject("vehicle");
			Transform body = Child("body", vehicle.transform).transform;
			foreach (string wheel in new[] { "wheel1", "wheel2", "wheel3", "wheel4" }) Child(wheel, body);
			VehicleMotion motion = vehicle.AddComponent<VehicleMotion>();
			motion.vehicleType = vehicleType;
			// Travel time in seconds is 7 for the tanker and 10 for the cargo truck.
			float travel = vehicleType == "tanker" ? 7f : 10f;
			Engine.Step(0.03f);

			vehicle.transform.position = new Vector3(5f, 0f, 5f);
			motion.moveOut();
			// moveOut sets the vehicle at the origin facing 180 (toward -z), whatever its position
			// before.
			Assert.Equal(new Vector3(0f, 0f, 0f), vehicle.transform.position);
			Assert.InRange(vehicle.transform.eulerAngles.y, 179.9f, 180.1f);
			Run(1.5f, 0.03f);
			// After 1.5 s the vehicle is at z = -21, which is 14 units per second.
			Assert.InRange(vehicle.transform.position.z, -21.1f, -20.9f);
			Assert.NotEqual(0f, body.Find("wheel1").eulerAngles.x);
			// The fourth wheel turns only on the tanker.
			Assert.Equal(vehicleType == "tanker", body.Find("wheel4").eulerAngles.x != 0f);
			Run(travel, 0.03f);
			// The vehicle stops after its travel time, e.g. tanker 14 × 7 = 98 units out and cargo
			// truck 140.
			Assert.InRange(vehicle.transform.position.z, -14f * travel - 0.5f, -14f * travel + 0.5f);

			motion.moveBack();
			Run(travel + 1f, 0.03f);
			Assert.InRange(vehicle.transform.position.z, -0.5f, 0.5f);
			// moveBack returns the vehicle to z = 0 and yaw 0 within its travel time plus one
			// second.
			Assert.InRange(Mathf.DeltaAngle(0f, vehicle.transform.eulerAngles.y), -0.1f, 0.1f);
		}
	}

	[Fact]
	public void DoorsSwingToTheirYawAndHoldTheirWheelsAndShadowLevel ()
	{
		DoorScript door = new GameObject("door").AddComponent<DoorScript>();
		Run(1f);
		// Left closed, the door swings to a yaw of about 344 within one second.
		Assert.InRange(door.transform.localEulerAngles.y, 343.5f, 344.5f);
		door.ChangeDoorState();
		Assert.True(door.open);
		Run(20f);
		Assert.InRange(door.transform.localEulerAngles.y, 359f, 360f);

		door.wheel1 = Child("wheel1", door.transform).transform;
		door.wheel2 = Child("wheel2", door.transform).transform;
		door.shadow = Child("shadow", door.transform).transform;
		// The parts are tilted arbitrarily so that one frame shows the door resetting their height
		// and rotation.
		foreach (Transform part in new[] { door.wheel1, door.wheel2, door.shadow }) part.rotation = Quaternion.Euler(10f, 30f, 5f);
		Engine.Step(0.02f);
		Assert.Equal(4.32f, door.wheel1.position.y);
		Assert.Equal(4.32f, door.wheel2.position.y);
		Assert.Equal(3.95f, door.shadow.position.y);
		Assert.Equal(Quaternion.identity, door.wheel1.localRotation);
		// The shadow keeps only its yaw, so its x and z rotation are 0.
		Assert.Equal(0f, door.shadow.rotation.x);
		Assert.Equal(0f, door.shadow.rotation.z);
	}

	[Fact]
	public void JetBridgeEasesToTheGateAngleWhenClosedAndNeutralWhenOpen ()
	{
		GateHeightScript bridge = new GameObject("bridge").AddComponent<GateHeightScript>();
		bridge.gateAngle = 10f;
		bridge.neutralAngle = -5f;
		Run(30f, 0.03f);
		Assert.InRange(bridge.transform.localEulerAngles.x, 9.9f, 10.1f);
		bridge.ChangeDoorState();
		Assert.True(bridge.open);
		Run(30f, 0.03f);
		// Open, the bridge eases to its neutral -5, which eulerAngles reads as 355.
		Assert.InRange(bridge.transform.localEulerAngles.x, 354.9f, 355.1f);
	}
}
