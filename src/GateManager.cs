/*
 * Tracks twelve gates in static fields and hands a random free one to each arriving aircraft, or
 * parks the aircraft in a first-come queue when all are taken. initialize must run first, since
 * the gate fields are null until then. Releasing a gate through makeGateAvailable_singleApron, or
 * calling freeUpGates, gives the first queued aircraft a gate and restores its taxi speed. All
 * state is static, so every caller shares the same gates and queue.
 */
using UnityEngine;
using System.Collections.Generic;

public class GateManager : MonoBehaviour 
{
	public static Gate gate1;
	public static Gate gate2;
	public static Gate gate3;
	public static Gate gate4;
	public static Gate gate5;
	public static Gate gate6;
	public static Gate gate7;
	public static Gate gate8;
	public static Gate gate9;
	public static Gate gate10;
	public static Gate gate11;
	public static Gate gate12;
	/// <summary>
	/// Queue of aircraft stopped for lack of a gate; index 0 is served first.
	/// </summary>
	public static List<GameObject> waitingAircraftSingleApron = new List<GameObject>();
	public static List<Gate> availableGateListApron1 = new List<Gate>();
	public static List<Gate> availableGateListApron2 = new List<Gate>();

	/// <summary>
	/// Scratch list rebuilt on every assignment and cleared right after, so it holds nothing
	/// between calls.
	/// </summary>
	public static List<Gate> availableGateListSingleApron = new List<Gate>();

	public static GameObject waitingAircraftApron1;
	public static GameObject waitingAircraftApron2;

	/// <summary>
	/// Replaces every gate with a fresh untaken one, so running it again frees all gates but leaves
	/// the waiting queue as it is.
	/// </summary>
	public static void initialize ()
	{
		gate1 = new Gate(false, 1);
		gate2 = new Gate(false, 2);
		gate3 = new Gate(false, 3);
		gate4 = new Gate(false, 4);
		gate5 = new Gate(false, 5);
		gate6 = new Gate(false, 6);
		gate7 = new Gate(false, 7);
		gate8 = new Gate(false, 8);
		gate9 = new Gate(false, 9);
		gate10 = new Gate(false, 10);
		gate11 = new Gate(false, 11);
		gate12 = new Gate(false, 12);
	}


	public static void assignAvailableGate_singleApron(GameObject ac)
	{
		Debug.Log ("singleApron assignAvailableGate()");

		Aircraft aircraftScript = ac.GetComponent<Aircraft>();


		// With no free gate the aircraft is halted, queued and given gate 0, which matches no case
		// in makeGateAvailable_singleApron.
		if(gate1.taken && 
		   gate2.taken && 
		   gate3.taken && 
		   gate4.taken && 
		   gate5.taken && 
		   gate6.taken && 
		   gate7.taken && 
		   gate8.taken && 
		   gate9.taken && 
		   gate10.taken && 
		   gate11.taken && 
		   gate12.taken )
		{
			Debug.Log ("singleApron all gates taken " + aircraftScript.aircraftPath.path);
			aircraftScript.speed = 0;
			aircraftScript.speedAssigned = 0;
			waitingAircraftSingleApron.Add (ac);
			aircraftScript.gate = 0;
			
		}
		else 
		{
			// Free gates are gathered in order 1 to 12.
			if(!gate1.taken) 
			{
				availableGateListSingleApron.Add(gate1);
			}
			if(!gate2.taken)
				availableGateListSingleApron.Add(gate2);
			if(!gate3.taken)
				availableGateListSingleApron.Add(gate3);
			if(!gate4.taken)
				availableGateListSingleApron.Add(gate4);
			if(!gate5.taken)
				availableGateListSingleApron.Add(gate5);
			if(!gate6.taken)
				availableGateListSingleApron.Add(gate6);
			
			if(!gate7.taken)
				availableGateListSingleApron.Add(gate7);
			if(!gate8.taken)
				availableGateListSingleApron.Add(gate8);
			if(!gate9.taken)
				availableGateListSingleApron.Add(gate9);
			if(!gate10.taken)
				availableGateListSingleApron.Add(gate10);
			if(!gate11.taken)
				availableGateListSingleApron.Add(gate11);
			if(!gate12.taken)
				availableGateListSingleApron.Add(gate12);
			
				int numAvailableGates = availableGateListSingleApron.Count;
				// Random.Range with ints excludes the upper bound, so any index in the list can be
				// drawn; with gates 3 and 7 free the list is [3, 7] and a draw of 0 or 1 yields
				// gate 3 or 7.
				int random = Random.Range (0, availableGateListSingleApron.Count);
				int gateNumber = availableGateListSingleApron [random].gateNumber;
				Debug.Log ("singleApron numAvailableGates " + numAvailableGates + " random " + gateNumber);
				// The gate is marked taken before the list is cleared, which claims it for this
				// aircraft; clearing matters because the list is shared across calls.
				availableGateListSingleApron [random].taken = true;
				availableGateListSingleApron.Clear ();
				
				aircraftScript.gate = gateNumber;
			
				Debug.Log ("singleApron plane " + aircraftScript.arrayPos + " is given gate " + gateNumber);
				
				//give plane waypoints to gate
				aircraftScript.aircraftPath.addGateWaypoints ();
		}


		Debug.Log ("singleApron Gates Taken:  1-" + gate1.taken + 
		           "   2-" + gate2.taken +
		           "    3-" + gate3.taken +
				   "    4-" + gate4.taken +
				   "    5-" + gate5.taken +
				   "    6-" + gate6.taken +
				   "    7-" + gate7.taken +
				   "    8-" + gate8.taken +
				   "    9-" + gate9.taken +
				   "    10-" + gate10.taken +
				   "    11-" + gate11.taken +
				   "    12-" + gate12.taken);


	}


	public static void makeGateAvailable_singleApron (GameObject ac)
	{
		Aircraft aircraftScript = ac.GetComponent<Aircraft>();

		Debug.Log ("singleApron makeGateAvailable() : gate " + aircraftScript.gate);

		// Gate 0, given to queued aircraft, and any number outside 1 to 12 free nothing.
		switch (aircraftScript.gate)
		{
		case 1:
			gate1.taken = false;
			break;
		case 2:
			gate2.taken = false;
			break;
		case 3:
			gate3.taken = false;
			break;
		case 4:
			gate4.taken = false;
			break;
		case 5:
			gate5.taken = false;
			break;
		case 6:
			gate6.taken = false;
			break;
		case 7:
			gate7.taken = false;
			break;
		case 8:
			gate8.taken = false;
			break;
		case 9:
			gate9.taken = false;
			break;
		case 10:
			gate10.taken = false;
			break;
		case 11:
			gate11.taken = false;
			break;
		case 12:
			gate12.taken = false;
			break;
		}

		Debug.Log ( "gate was made available, singleApron Gates Taken:  1-" + gate1.taken + 
		           "   2-" + gate2.taken +
		           "    3-" + gate3.taken +
		           "    4-" + gate4.taken +
		           "    5-" + gate5.taken +
		           "    6-" + gate6.taken +
		           "    7-" + gate7.taken +
		           "    8-" + gate8.taken +
		           "    9-" + gate9.taken +
		           "    10-" + gate10.taken +
		           "    11-" + gate11.taken +
		           "    12-" + gate12.taken);

		// After a release the oldest waiting aircraft is served: it is assigned first and only
		// then removed from the queue, and its assigned speed goes back to taxi speed because
		// queuing had set it to 0.
		if (waitingAircraftSingleApron.Count > 0)
		{
			Debug.Log ("re. error GateManager.cs 264: aircraft=" + aircraftScript + " waitingAircraftSingleAprojn[0]=" + waitingAircraftSingleApron[0] + " count=" + waitingAircraftSingleApron.Count);

			// aircraftScript is reused here to point at the waiting aircraft rather than the one
			// that left.
			aircraftScript = waitingAircraftSingleApron[0].GetComponent<Aircraft>();

			assignAvailableGate_singleApron(waitingAircraftSingleApron[0]);

			waitingAircraftSingleApron.RemoveAt( 0 );

			aircraftScript.speedAssigned = aircraftScript.taxiSpeed;

			Debug.Log ("singleApron waiting aircraft apron 1 dealt with, given gate " + aircraftScript.gate);
		}
	}


	public static void freeUpGates ()
	{
		// Only one waiting aircraft is served per call, and only when some gate is free.
		if( gate1.taken && 
		   gate2.taken &&
		   gate3.taken &&
		   gate4.taken &&
		   gate5.taken &&
		   gate6.taken &&
		   gate7.taken &&
		   gate8.taken &&
		   gate9.taken &&
		   gate10.taken &&
		   gate11.taken &&
		   gate12.taken )
		{
			//nothing can happen because all gates are taken.
		}
		else if (waitingAircraftSingleApron.Count > 0)
		{

			//there is a waiting plane, and at least 1 gate free.

			print ("freeUpGates() successfully assigned a gate to a waiting aircraft");

			Aircraft aircraftScript = waitingAircraftSingleApron[0].GetComponent<Aircraft>();
			
			assignAvailableGate_singleApron(waitingAircraftSingleApron[0]);
			
			waitingAircraftSingleApron.RemoveAt( 0 );
			
			aircraftScript.speedAssigned = aircraftScript.taxiSpeed;

			print ("freeUpGates() work completed");
		}
	}
}
