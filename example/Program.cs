using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the example airport. It builds the scene, runs frames of
/// 20 ms and prints the panel each time it changes; the departure is pushed back after 2 s.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		const float deltaTime = 0.02f;
		ExampleAirport.Build();
		Aircraft arrival = ExampleAirport.Arrival("ARR101");
		Aircraft departure = ExampleAirport.Departure("DEP202");
		Engine.Step(deltaTime);
		GateManager.gate1.taken = true;	// the departure stands at gate 1

		string panel = string.Empty;
		bool departed = false;
		for (int frame = 1; frame * deltaTime < 600f && !(arrival.parked && departed); frame++)
		{
			if (frame == 100)
			{
				Console.WriteLine("{0,6:F1}s  {1} pushback", Time.time, departure.name);
				departure.assignedPushback();
			}
			Engine.Step(deltaTime);
			if (ExampleAirport.main.panel.text != panel)
			{
				panel = ExampleAirport.main.panel.text;
				Console.WriteLine("{0,6:F1}s  {1}", Time.time, panel);
			}
			if (!departed && GameObject.Find(departure.name) == null)
			{
				departed = true;
				Console.WriteLine("{0,6:F1}s  {1} removed at its end of path", Time.time, departure.name);
			}
		}
		Console.WriteLine("{0,6:F1}s  {1} parked at gate {2}", Time.time, arrival.name, arrival.gate);

		AirportScript airport = ExampleAirport.airport;
		Console.WriteLine("score {0}, landings {1}, takeoffs {2}", airport.score, airport.landings, airport.takeoffs);
		Console.Write("gates taken:");
		for (int gate = 1; gate <= 12; gate++)
			if (ExampleAirport.Gate(gate).taken) Console.Write(" " + gate);
		Console.WriteLine();
	}
}
