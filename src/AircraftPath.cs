/*
 * Steers one aircraft along a queue of waypoints and fires one-shot events as it passes named
 * points on the approach, runway, taxiways and gates. Each frame, Update first aims the aircraft
 * at the head of waypointList, then drops that head once the aircraft is inside a square box
 * around it, then tests every named event point against the same box. The box half-width,
 * detectionDistance, is chosen in the second step and read in the third, so the order of the three
 * calls matters. Passing a named point sets its expired flag so it acts at most once, and changes
 * flight phase, speed, heading or instruction on the Aircraft component, often refreshing the
 * panel through Main. Several methods are virtual so a derived path can supply layout-specific
 * behavior.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Sits on the same GameObject as the Aircraft it drives. Go fetches that component with
/// GetComponent, so if no Aircraft is present, aircraft is null and Go throws at its first use.
/// </summary>
public class AircraftPath : MonoBehaviour
{
	/// <summary>
	/// When true, Update returns before any steering or hit testing, so headingAssigned keeps its
	/// last value and no waypoint can expire.
	/// </summary>
	public bool inactive;

	public Aircraft aircraft;
	public Main main;
	/// <summary>
	/// Ordered route consumed from the front: index 0 is the current steering target, and each step
	/// that reaches or skips it calls RemoveAt(0). An empty list means nothing is steered at and
	/// nothing is removed.
	/// </summary>
	public List<Waypoint> waypointList;

	public string path;

	/// <summary>
	/// Child object called radar under the aircraft. It is hidden on a low enough threshold
	/// crossing and shown again at rotation.
	/// </summary>
	public GameObject radarBlip;


	/// <summary>
	/// Degrees per radian, rounded. Multiplying an Atan2 result by it gives degrees, e.g. 0.5 rad ×
	/// 57.3 = 28.65.
	/// </summary>
	public float MATH180DIVPI = 57.3f;
	/// <summary>
	/// Half-width of the square capture box used by every hit test: a point counts as reached when
	/// both |dx| and |dz| are below it. activePointHitTest overwrites it every frame before the
	/// event checks read it.
	/// </summary>
	public float detectionDistance = 40f;
	/// <summary>
	/// Multiplied by the aircraft's speed to give the steering cone radius. At speed 50 the cone is
	/// 100 units, and the outer skip ring in directActivePoint is 1.5 times that, 150.
	/// </summary>
	public float coneOfAmbiguity = 2f;
	public float runwayAlignment = 360f;  // must be an out of bounds value

	/// <summary>
	/// The heading last assigned while outside the cone. Inside the cone, directActivePoint reuses
	/// it instead of re-aiming at the point, so the heading stays fixed while close, where small
	/// position changes give large bearing changes.
	/// </summary>
	private float headingHoldInsideCone;

	// path waypoints
	public Waypoint ld = new Waypoint(10000, 10000, 10000, string.Empty); //ld = left downwind
	public Waypoint lb = new Waypoint(10000, 10000, 10000, string.Empty); //lb = left base
	public Waypoint rd = new Waypoint(10000, 10000, 10000, string.Empty); //rd = right downwind
	public Waypoint rb = new Waypoint(10000, 10000, 10000, string.Empty); //rb = right base
	/// <summary>
	/// finalLb and finalRb are the third point appended by addNearestCircuitPointsToList for the
	/// left and right circuit. Reaching either one sets the final phase without snapping the
	/// heading.
	/// </summary>
	public Waypoint finalLb = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint finalRb = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// final, final2 and final3 each snap the yaw and set the heading when reached. threshold then
	/// decides between flare and go-around.
	/// </summary>
	public Waypoint final = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint final2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint final3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint threshold = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// Reached during flare or landing roll, it counts the landing and locks the heading to
	/// runwayAlignment.
	/// </summary>
	public Waypoint delayDeceleration = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint decelerateForExit = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint exit = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// These three points switch the ground phase. They are tested only while the aircraft sits at
	/// exactly its elevation.
	/// </summary>
	public Waypoint makeAircraftATaxiIn = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint makeAircraftATaxiShort = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint makeAircraftATaxiShort2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint makeAircraftATaxiShort_early = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// parkingQueue asks the aircraft to pick a gate. gateAlignN and gateStopN then slow and stop
	/// the aircraft, with gateAlignN slowing only an aircraft whose gate equals N.
	/// </summary>
	public Waypoint parkingQueue = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateBank1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateBank2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateBank3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign5 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign6 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign7 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign8 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign9 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign10 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign11 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign12 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop5 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop6 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop7 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop8 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop9 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop10 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop11 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateStop12 = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// pushbackStopN acts only for a departure whose gate is N. It frees the gate and ends
	/// pushback.
	/// </summary>
	public Waypoint pushbackStop1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop5 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop6 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop7 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop8 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop9 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop10 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop11 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pushbackStop12 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint apronTurn1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint apronTurn2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint apronTurn3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint apronTurn4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign1B = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign2B = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign3B = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign4B = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign5B = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign6B = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign7B = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign8B = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint gateAlign9B = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// No event check in this class reads the inner, outer or turn points. Here they serve only as
	/// steering targets once placed in waypointList.
	/// </summary>
	public Waypoint inner1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner5 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner6 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner7 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner8 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner9 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner10 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner11 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner12 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner13 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint inner14 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer5 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer6 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer7 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer8 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer9 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer10 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer11 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer12 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer13 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer14 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer15 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer16 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer17 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer18 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer19 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer20 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer21 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer22 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer23 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer24 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer25 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer26 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer27 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer28 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer29 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer30 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer31 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer32 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer33 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint outer34 = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// holdShortLine and lineUp stop the aircraft only if the matching instruction is active when
	/// they are reached. Otherwise they expire without effect.
	/// </summary>
	public Waypoint holdShortLine = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pastHoldShortLine = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turnToLineUp = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint lineUp = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// accelerate starts the takeoff roll. Among rotate_s, rotate_m and rotate_l, the first one
	/// that applies puts the aircraft into rotate and expires the later ones.
	/// </summary>
	public Waypoint accelerate = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint rotate_s = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint rotate_m = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint rotate_l = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn5 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn6 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn7 = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// Each holdForOther point stops an aircraft under a holdShort instruction. Each
	/// pastHoldForOther point updates the runway-crossing state and the phase once the aircraft is
	/// beyond it.
	/// </summary>
	public Waypoint holdForOther = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pastHoldForOther = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint holdForOther1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pastHoldForOther1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint holdForOther2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pastHoldForOther2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint holdForOther3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pastHoldForOther3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint holdForOther4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pastHoldForOther4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint departureTurn = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// endOfPath1 and endOfPath2 remove a departure when reached. goAroundEndOfPath removes an
	/// aircraft that is still going around and applies a score penalty.
	/// </summary>
	public Waypoint endOfPath = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint endOfPath1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint endOfPath2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint goAroundEndOfPath2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint goAroundEndOfPath = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint crosswind = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint downwind = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint drop = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint arrive = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint decelerateForExit_early = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint exit_early = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint holdForOther_early = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint pastHoldForOther_early = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn1_early = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint turn2_early = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// Each changeArrowDirection point flips an arrow field kept on airportScript between left and
	/// right and sends the result to this aircraft.
	/// </summary>
	public Waypoint changeArrowDirection1 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint changeArrowDirection2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint changeArrowDirection3 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint changeArrowDirection4 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint changeArrowDirection5 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint changeArrowDirection6 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint changeArrowDirectionDown = new Waypoint(10000, 10000, 10000, string.Empty);
	/// <summary>
	/// offerCrossTwice sets a flag on the aircraft, the two dontOffer points clear it, and the two
	/// cancel points call cancelCrossBoth.
	/// </summary>
	public Waypoint offerCrossTwice = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint dontOfferCrossTwice = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint dontOfferCrossTwice2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint cancelCrossTwice = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint cancelCrossTwice2 = new Waypoint(10000, 10000, 10000, string.Empty);
	public Waypoint requestBacktrack = new Waypoint(10000, 10000, 10000, string.Empty);


	/// <summary>
	/// Empty, but virtual so a derived path can hook Awake. All setup happens in Go, which is
	/// reached from Start, after every object's Awake has run.
	/// </summary>
	protected virtual void Awake()
	{

	}

	/// <summary>
	/// Calls Go once, before this component's first Update, so the references Update needs are in
	/// place by then.
	/// </summary>
	protected virtual void Start()
	{
		Go();
	}

	/// <summary>
	/// Resolves the references the per-frame methods use: a scene object found by the name main,
	/// and the Aircraft on this GameObject. If either is missing, the next dereference throws and
	/// the remaining lines do not run, leaving later fields unset.
	/// </summary>
	protected virtual void Go()
	{
		main = GameObject.Find("main").GetComponent<Main>();
		aircraft = GetComponent<Aircraft>();
		// The aircraft takes its runway alignment from this path. The delayDeceleration point
		// later forces the rollout heading to the same value.
		aircraft.runwayAlignment = runwayAlignment;
		// transform.Find returns null when no child called radar exists, and reading gameObject
		// from it then throws, so every aircraft needs that child.
		radarBlip = aircraft.transform.Find("radar").gameObject;
		
	}

	/// <summary>
	/// The three steps run in a fixed order each frame: aim at the head, remove the head if it has
	/// been reached, then fire events. The event pass relies on the detectionDistance that
	/// activePointHitTest chose in the same frame.
	/// </summary>
	protected virtual void Update()
	{
		if (inactive) return;

		directActivePoint();
		activePointHitTest();
		waypointEventsHitTest();
	}

	/// <summary>
	/// Turns the bearing to waypointList[0] into headingAssigned and altitudeAssigned, and drops
	/// points the aircraft can no longer line up with. When the list is empty or the aircraft is
	/// parked, only the final wrap of headingAssigned runs.
	/// </summary>
	public void directActivePoint()
	{
	float bearing;
	float bearingSplit = 0f;

	// figure out the heading direction.
	if (waypointList.Count > 0 && !aircraft.parked)
		{
			float dx = waypointList[0].x - gameObject.transform.position.x;
			float dz = waypointList[0].z - gameObject.transform.position.z;
 
			// Atan2(dx, dz) measures clockwise from +z. A point due east (dx 100, dz 0) gives
			// about 90, and one to the southwest (dx -100, dz -100) gives about -135, which
			// fixDegrees maps to 225.
			bearing = (Mathf.Atan2(dx, dz) * MATH180DIVPI);

			// The altitude target follows the head point's y, so each waypoint also carries the
			// height to fly toward it.
			aircraft.altitudeAssigned = waypointList[0].y;

			// This is the absolute difference between heading and the bearing put in 0..360 like the
			// heading. The checks below accept values near 0 or near 360, so a split that only looks
			// large because of wraparound counts as aligned.
			bearingSplit = Mathf.Abs(aircraft.heading - fixDegrees(bearing));


			// below is to handle extreme cases where the bearing is more than 20% under-tolerance for the outer point -- 
			//  ie, more than 20 degrees 
			// gets bypassed in special conditions (below) for the path -- basically when it hasn't been grabbed for runway change
			// or comes to the end of the path (well before the "parked" flag is assigned)
			if (getDistance(waypointList[0]) < aircraft.speed * coneOfAmbiguity * 1.5f && (bearingSplit > 20 && bearingSplit < 340)) // 20% padding on the "ray" when outer
			{
				// With speed 50 and a cone of 2, this fires within 150 units when the split is
				// between 20 and 340 degrees. For example, heading 90 and bearing 140 give a split
				// of 50, so the point is dropped.
				Debug.Log ("OUTER more than 20 degrees!  skipping " + waypointList[0].name); // this is for testing; preserve 
				// Removing here shifts the next waypoint to index 0, and the cone test below runs
				// against that new head in the same frame; with none left there is nothing to steer at.
				waypointList.RemoveAt(0);
				if (waypointList.Count == 0) return;
			}

			// the cone of ambiguity
			if (getDistance(waypointList[0]) > aircraft.speed * coneOfAmbiguity) 
			{
				// Outside the cone, more than speed × coneOfAmbiguity away, the heading is
				// re-aimed every frame and stored for use once inside the cone.
				if (aircraft.pushback) 
				{
					// During pushback the nose points away from the target, so 180 is added. A
					// bearing of 90 gives 270, and a bearing of 270 gives 450, which fixDegrees
					// brings back to 90.
					aircraft.headingAssigned = fixDegrees(bearing + 180); 							// backin'
					headingHoldInsideCone = aircraft.headingAssigned;
				} else 
				{
					aircraft.headingAssigned = fixDegrees(bearing); 								// regular
					headingHoldInsideCone = aircraft.headingAssigned;
				}
			} else
			{
				// inside the cone, we hold the heading
				aircraft.headingAssigned = headingHoldInsideCone;

				// This split is recomputed against the current head. Inside the cone, a split of
				// more than 4 degrees on either side of north (hence 356) means the aircraft will
				// pass beside the point, so the point is dropped and the next one becomes the
				// target.
				bearingSplit = Mathf.Abs(aircraft.heading - fixDegrees(bearing));
				if (bearingSplit > 4 && bearingSplit < 356) // 1% padding on the "ray" when inside the cone
				{
					Debug.Log ("INNER more than 4 degrees!  skipping " + waypointList[0].name); // this is for testing; preserve 
					waypointList.RemoveAt(0);
				}
			}
		}

		// fix the angles of the assignment to keep them within 0-360 limits
		if (aircraft.headingAssigned > 360) aircraft.headingAssigned -= 360f;
		// This wrap runs even when the list is empty or the aircraft is parked, so any value
		// between -360 and 720 ends up in 0..360. For example, 370 becomes 10 and -20 becomes 340.
		if (aircraft.headingAssigned < 0) aircraft.headingAssigned += 360f;
		
	} // directActivePoint()

	/// <summary>
	/// Chooses the capture radius for this frame, then removes the head of waypointList if the
	/// aircraft is inside the square around it. Later assignments override earlier ones, so the
	/// priority is: an arrival with two points left (42), then any expired gateAlign (5), then the
	/// type rule (70), then the phase (100 for airborne phases and runway change, 40 otherwise).
	/// </summary>
	public void activePointHitTest()
	{
		if (aircraft.flightPhase == FlightPhase.arrival 	|| 
			aircraft.flightPhase == FlightPhase.baseLeg 	||
		    aircraft.flightPhase == FlightPhase.final 		||
		    aircraft.flightPhase == FlightPhase.climbout 	||
		    aircraft.flightPhase == FlightPhase.goAround ||
			aircraft.flightPhase == FlightPhase.runwayChange)
		        detectionDistance = 100f;
		    else
		    {
		    	// Ground phases start at 40. The block below may widen the radius for three types.
		    	detectionDistance = 40f;

			// Only DH8, DH8C and SW4 departures that are not pushing back can get 70, and only in
			// taxiOut or taxiShort while none of pushbackStop1 to pushbackStop9 has expired. Once
			// one of those expires, the radius returns to 40.
			if (aircraft.aircraftType == AircraftType.DH8 || 
				aircraft.aircraftType == AircraftType.DH8C||
				aircraft.aircraftType == AircraftType.SW4)  // adjust for gates conflicts
			{
				// This unbraced if governs the whole departure block that follows.
				if (!aircraft.pushback)
				if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
				{
					if (!pushbackStop1.expired && !pushbackStop2.expired && !pushbackStop3.expired &&
						!pushbackStop4.expired && !pushbackStop5.expired && !pushbackStop6.expired &&
						!pushbackStop7.expired && !pushbackStop8.expired && !pushbackStop9.expired)// only when has not been set and is in a terminal
					{
						if (aircraft.flightPhase == FlightPhase.taxiOut || aircraft.flightPhase == FlightPhase.taxiShort) // only in these two flightPhases
							detectionDistance = 70f;
					} else detectionDistance = 40f;
				}
			}
		}

		    // Once any gateAlign point has expired, the box shrinks to 5 units for both the list
		    // head and the event points, so gate stops are captured only when the aircraft is
		    // nearly on them.
		    if (gateAlign1.expired 	|| gateAlign2.expired 	|| gateAlign3.expired 	|| gateAlign4.expired 	|| 
		    	gateAlign5.expired 	|| gateAlign6.expired 	|| gateAlign7.expired 	|| gateAlign8.expired 	||
		    	gateAlign9.expired 	|| gateAlign10.expired 	|| gateAlign11.expired 	|| gateAlign12.expired)
				detectionDistance = 5;


		    // An arrival down to its last two points uses 42 regardless of the rules above,
		    // including the gate value of 5.
		    if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival && waypointList.Count == 2)
		    	detectionDistance = 42;

		// The test is a square, not a circle: with a radius of 40, a point 39 east and 39 north of
		// the aircraft (about 55 away) counts as reached.
		if (waypointList.Count > 0)
		{	
			if (Mathf.Abs(gameObject.transform.position.x - waypointList[0].x) < detectionDistance)
			{
				if (Mathf.Abs(gameObject.transform.position.z - waypointList[0].z) < detectionDistance)
				{
					// After this removal, directActivePoint aims at the next point on the
					// following frame. During pushback, reaching any list point ends the pushback.
					waypointList.RemoveAt(0);
					if (aircraft.pushback)
						pushbackComplete();
				} // if
			} // if
		} 
		// if not, then we have reached the end of the list -- this only occurs with arrivals, and is taken care of with "drop" and "arrive"
	} // activePointHitTest()

	/// <summary>
	/// Checks every named event point against the square box, each guarded by its expired flag so
	/// it acts once. Many ground points require transform.position.y to equal aircraft.elevation
	/// exactly, so they cannot fire while the aircraft is above that height. All checks run in one
	/// pass in a fixed order, so several may fire in the same frame. A return inside the hold
	/// checks ends the pass early, and the remaining checks wait for the next frame.
	/// </summary>
	public void waypointEventsHitTest()
	{
		// ARRIVAL waypoints
		if (!ld.expired)
		if (Mathf.Abs(gameObject.transform.position.x - ld.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - ld.z) < detectionDistance)
		{ 
			// ld and rd set baseLeg from any phase, unlike lb and rb, which are skipped during
			// climbout and go-around.
			ld.expired = true;
			aircraft.flightPhase = FlightPhase.baseLeg;
			main.refreshPanel(gameObject);
		}	

		if (!rd.expired)
		if (Mathf.Abs(gameObject.transform.position.x - rd.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - rd.z) < detectionDistance)
		{ 
			rd.expired = true;
			aircraft.flightPhase = FlightPhase.baseLeg;
			main.refreshPanel(gameObject);
		}	

		if (!lb.expired)
		if (Mathf.Abs(gameObject.transform.position.x - lb.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - lb.z) < detectionDistance)
		if (aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround)
		{ 
			// lb is only reached here outside climbout and go-around. In those phases it stays
			// unexpired and can still fire on a later pass.
			lb.expired = true;
			aircraft.flightPhase = FlightPhase.baseLeg;
			main.refreshPanel(gameObject);
		}	


		if (!rb.expired)
		if (Mathf.Abs(gameObject.transform.position.x - rb.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - rb.z) < detectionDistance)
		if (aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround)
		{ 
			rb.expired = true;
			aircraft.flightPhase = FlightPhase.baseLeg;
			main.refreshPanel(gameObject);
		}	

		// finalLb and finalRb move to final but, unlike final, do not snap the heading.
		if (!finalLb.expired)
		if (Mathf.Abs(gameObject.transform.position.x - finalLb.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - finalLb.z) < detectionDistance)
		if (aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround)
		{ 
			aircraft.flightPhase = FlightPhase.final;
			main.refreshPanel(gameObject);
			finalLb.expired = true;
		}	


		if (!finalRb.expired)
		if (Mathf.Abs(gameObject.transform.position.x - finalRb.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - finalRb.z) < detectionDistance)
		if (aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround)
		{ 
			aircraft.flightPhase = FlightPhase.final;
			main.refreshPanel(gameObject);
			finalRb.expired = true;
		}	

		// final is also held off during a runway change. It stays armed while any of the three
		// excluded phases lasts.
		if (!final.expired)
		if (Mathf.Abs(gameObject.transform.position.x - final.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - final.z) < detectionDistance)

		if (aircraft.flightPhase != FlightPhase.climbout && 
			aircraft.flightPhase != FlightPhase.goAround &&
			aircraft.flightPhase != FlightPhase.runwayChange) // if it's going 'round, everything's shot to hell, don't bother
		{ 
			final.expired = true;
			aircraft.flightPhase = FlightPhase.final;
			
			// The yaw is set directly from directPoint and copied into heading and headingAssigned
			// together, so the aircraft points straight at its target this frame instead of
			// turning toward it. stopPathLineDisplay is called only at this first final point.
			aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(final2), aircraft.transform.localEulerAngles.z);
			aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
			aircraft.stopPathLineDisplay();
		}	

		if (!final2.expired)
		if (Mathf.Abs(gameObject.transform.position.x - final2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - final2.z) < detectionDistance)
		if (aircraft.flightPhase != FlightPhase.climbout && 
			aircraft.flightPhase != FlightPhase.goAround &&
			aircraft.flightPhase != FlightPhase.runwayChange) // if it's going 'round, everything's shot to hell, don't bother
		{ 
			final2.expired = true;
			aircraft.flightPhase = FlightPhase.final;
			
			// final2 and final3 repeat the same snap, so drift on final is removed again at each
			// point.
			aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(final3), aircraft.transform.localEulerAngles.z);
			aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
		}	

		if (!final3.expired)
		if (Mathf.Abs(gameObject.transform.position.x - final3.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - final3.z) < detectionDistance)
		if (aircraft.flightPhase != FlightPhase.climbout && 
			aircraft.flightPhase != FlightPhase.goAround &&
			aircraft.flightPhase != FlightPhase.runwayChange) // if it's going 'round, everything's shot to hell, don't bother
		{ 
			final3.expired = true;
			aircraft.flightPhase = FlightPhase.final;

			aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(threshold), aircraft.transform.localEulerAngles.z);
			aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;

		}	

		// threshold acts only in the final phase. In any other phase it stays armed.
		if (!threshold.expired)
		if (Mathf.Abs(gameObject.transform.position.x - threshold.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - threshold.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.final) // if outside of final, everything's shot to hell, don't bother
		{
			// The point expires before the altitude test, so each arrival gets one decision. At or
			// below 45 it flares; above 45 and up to 200 it goes around; above 200 nothing else
			// happens and it stays on final. For example, y = 120 calls assignedGoAround, and y =
			// 260 changes nothing.
			threshold.expired = true;
			if (gameObject.transform.position.y <= 45) // ensure aircraft is only flaring if the altitude indicates a proper threshold crossing
			{
				aircraft.flightPhase = FlightPhase.flare;
				main.refreshPanel(gameObject);
				radarBlip.SetActive(false);
				// Speed and the horizontal distance to exit are stored on the aircraft at the
				// moment of crossing.
				aircraft.thresholdCrossingSpeed = aircraft.speed;
				aircraft.distanceToExitAtDelayDecelerationPoint = getDistance(exit);

			} else {
				if (gameObject.transform.position.y <= 200)
					aircraft.assignedGoAround();
			}
		}	
		
		// delayDeceleration expires in any phase, but only a flare or landing roll counts a
		// landing and pins the heading.
		if (!delayDeceleration.expired)
		if (Mathf.Abs(gameObject.transform.position.x - delayDeceleration.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - delayDeceleration.z) < detectionDistance) 
		{ 
			delayDeceleration.expired = true;
			if (aircraft.flightPhase == FlightPhase.flare || aircraft.flightPhase == FlightPhase.landingRoll)
			{
				// adjustLandings(1) adds one landing. The heading is then pinned to
				// runwayAlignment, the same value Go gave to the aircraft.
				aircraft.airportScript.adjustLandings(1);
				aircraft.heading = aircraft.headingAssigned = runwayAlignment;
				// Shrinks the box for the checks that follow in this pass, e.g. 40 to 8. The next
				// frame's activePointHitTest sets the radius again.
				detectionDistance *= .20f;
			}
		}	

		if (!decelerateForExit.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - decelerateForExit.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - decelerateForExit.z) < detectionDistance)  
		{ 
			decelerateForExit.expired = true;
			if (aircraft.flightPhase == FlightPhase.landingRoll) // only when in landingRoll, handles rundown issues too
			{
			}
		}	

		// exit turns a landing roll into taxiShort. In any other phase the point only expires, so
		// it cannot fire again for this path.
		if (!exit.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - exit.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - exit.z) < detectionDistance) 
		{ 
			exit.expired = true;
			if (aircraft.flightPhase == FlightPhase.landingRoll)
			{// when doing a rundown, still will only be landingRoll
				aircraft.flightPhase = FlightPhase.taxiShort;
				main.refreshPanel(gameObject);

				// The current speed is set as well as the assigned one, so the aircraft drops to
				// taxi speed at the exit itself.
				aircraft.speed = aircraft.speedAssigned = aircraft.taxiSpeed;
				aircraft.speedAdjustment = SpeedAdjustment.normal;
				// DHC6 and DO28 then have assigned, taxi and turn speeds all set to 8. Their
				// current speed stays at the taxiSpeed value read just above.
				if (aircraft.aircraftType == AircraftType.DHC6 || aircraft.aircraftType == AircraftType.DO28)
				{
					aircraft.speedAssigned = 8;
					aircraft.taxiSpeed = 8;
					aircraft.turnSpeed= 8;
				}
			}
		}	
		if (!makeAircraftATaxiIn.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - makeAircraftATaxiIn.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - makeAircraftATaxiIn.z) < detectionDistance) 
		{ 
			// Sets taxiIn and a holdShort instruction whatever the phase, so holdShortLine and the
			// holdForOther points will stop the aircraft.
			makeAircraftATaxiIn.expired = true;
			aircraft.flightPhase = FlightPhase.taxiIn;
			aircraft.instruction = Instruction.holdShort;
			main.refreshPanel(gameObject);
		}			

		if (!makeAircraftATaxiShort.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - makeAircraftATaxiShort.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - makeAircraftATaxiShort.z) < detectionDistance) 
		{ 
			// The point expires and the panel refreshes in any phase, but only the three taxi
			// phases are changed to taxiShort.
			makeAircraftATaxiShort.expired = true;
			if (aircraft.flightPhase == FlightPhase.taxiIn || aircraft.flightPhase == FlightPhase.taxiOut || aircraft.flightPhase == FlightPhase.taxiShort) // for those runway crossers that just lose their way homepath
			{
				aircraft.flightPhase = FlightPhase.taxiShort;
			}

			main.refreshPanel(gameObject);
		}			

		if (!makeAircraftATaxiShort2.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - makeAircraftATaxiShort2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - makeAircraftATaxiShort2.z) < detectionDistance) 
		{ 
			// Works like makeAircraftATaxiShort, but also sets holdShort so the next hold point
			// stops the aircraft.
			makeAircraftATaxiShort2.expired = true;
			if (aircraft.flightPhase == FlightPhase.taxiIn || aircraft.flightPhase == FlightPhase.taxiOut || aircraft.flightPhase == FlightPhase.taxiShort) // for those runway crossers that just lose their way homepath
			{
				aircraft.flightPhase = FlightPhase.taxiShort;
				aircraft.instruction = Instruction.holdShort;
			}
			
			main.refreshPanel(gameObject);
		}	
		if (!offerCrossTwice.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - offerCrossTwice.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - offerCrossTwice.z) < detectionDistance) 
		{ 
			// The last of these flag points to fire decides aircraft.offerCrossTwice. If several
			// fire in one frame, they apply in check order.
			offerCrossTwice.expired = true;
			aircraft.offerCrossTwice = true;
		}	

		if (!dontOfferCrossTwice.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - dontOfferCrossTwice.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - dontOfferCrossTwice.z) < detectionDistance) 
		{ 
			dontOfferCrossTwice.expired = true;
			aircraft.offerCrossTwice = false;
		}

		if (!dontOfferCrossTwice2.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - dontOfferCrossTwice2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - dontOfferCrossTwice2.z) < detectionDistance) 
		{ 
			dontOfferCrossTwice2.expired = true;
			aircraft.offerCrossTwice = false;
		}	

		if (!cancelCrossTwice.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - cancelCrossTwice.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - cancelCrossTwice.z) < detectionDistance) 
		{ 
			// Each cancel point calls cancelCrossBoth once when reached on the ground.
			cancelCrossTwice.expired = true;
			aircraft.cancelCrossBoth();
		}

		if (!cancelCrossTwice2.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - cancelCrossTwice2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - cancelCrossTwice2.z) < detectionDistance) 
		{ 
			cancelCrossTwice2.expired = true;
			aircraft.cancelCrossBoth();
		}	

		if (!parkingQueue.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - parkingQueue.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - parkingQueue.z) < detectionDistance) 
		{ 
			// aircraft.gate, which the gateAlign, gateStop and pushbackStop checks read, must hold
			// a usable gate number by the time those points are reached.
			parkingQueue.expired = true;
			aircraft.assignAvailableGate();
		}		

		if (!gateBank1.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateBank1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateBank1.z) < detectionDistance) 
		{ 
			// gateBank points only record passage. No other code in this class reads them.
			gateBank1.expired = true;
		}	

		if (!gateBank2.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateBank2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateBank2.z) < detectionDistance) 
		{ 
			gateBank2.expired = true;
		}	

		if (!gateBank3.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateBank3.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateBank3.z) < detectionDistance) 
		{ 
			gateBank3.expired = true;
		}

		if (!gateAlign1.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign1.z) < detectionDistance) 
		{ 
			// Expires for any aircraft passing on the ground, but slows only a taxiIn arrival
			// bound for gate 1: to 10, or to 8 for the five types listed.
			gateAlign1.expired = true;
			if (aircraft.gate == 1)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
				}
			Debug.Log("gateAlign1");
		}	
		if (!gateAlign2.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign2.z) < detectionDistance) 
		{ 
			gateAlign2.expired = true;
			if (aircraft.gate == 2)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
				}
			// decelerationRate is tripled whenever gateAlign2 fires, whatever the gate or phase.
			// The point fires once per path, so the factor is applied once.
			aircraft.decelerationRate *= 3;
			Debug.Log("gateAlign2");
		}	

		if (!gateAlign3.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign3.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign3.z) < detectionDistance) 
		{ 
			gateAlign3.expired = true;
			if (aircraft.gate == 3)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
				}
			Debug.Log("gateAlign3");
		}	

		
		// gateAlign4 to gateAlign12 repeat the gateAlign1 pattern for their own gate number,
		// without a log line.
		if (!gateAlign4.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign4.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign4.z) < detectionDistance) 
		{ 
			gateAlign4.expired = true;
			if (aircraft.gate == 4)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
				}
		}	

		if (!gateAlign5.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign5.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign5.z) < detectionDistance) 
		{ 
			gateAlign5.expired = true;
			if (aircraft.gate == 5)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
				}
		}	

		if (!gateAlign6.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign6.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign6.z) < detectionDistance) 
		{ 
			gateAlign6.expired = true;
			if (aircraft.gate == 6)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
				}

		}	

		if (!gateAlign7.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign7.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign7.z) < detectionDistance) 
		{ 
			gateAlign7.expired = true;
			if (aircraft.gate == 7)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
			}
		}	

		if (!gateAlign8.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign8.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign8.z) < detectionDistance) 
		{ 
			gateAlign8.expired = true;
			if (aircraft.gate == 8)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
				}
		}	

		if (!gateAlign9.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign9.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign9.z) < detectionDistance) 
		{ 
			gateAlign9.expired = true;
			if (aircraft.gate == 9)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
			}
		}	

		if (!gateAlign10.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign10.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign10.z) < detectionDistance) 
		{ 
			gateAlign10.expired = true;
			if (aircraft.gate == 10)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
			}
		}	

		if (!gateAlign11.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign11.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign11.z) < detectionDistance) 
		{ 
			gateAlign11.expired = true;
			if (aircraft.gate == 11)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
			}
		}	

		if (!gateAlign12.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - gateAlign12.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateAlign12.z) < detectionDistance) 
		{ 
			gateAlign12.expired = true;
			if (aircraft.gate == 12)
			if (aircraft.flightPhase == FlightPhase.taxiIn)
			{
				aircraft.speedAssigned = 10;
				if (aircraft.aircraftType == AircraftType.C172F || 
					aircraft.aircraftType == AircraftType.CL215F || 
					aircraft.aircraftType == AircraftType.DHC2F || 
					aircraft.aircraftType == AircraftType.DHC3F ||
					aircraft.aircraftType == AircraftType.DHC6F) aircraft.speedAssigned = 8;
			}	
		}	

		// gateStop points allow up to 10 units above elevation instead of exact equality, and act
		// only in taxiIn. In any other phase the point stays armed.
		if (!gateStop1.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop1.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop1.expired = true;
			// Only speedAssigned is zeroed here, unlike holdShortLine and the hold points, which
			// also zero the current speed.
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
			Debug.Log("gateStop1");
		}	

		if (!gateStop2.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop2.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop2.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
			Debug.Log("gateStop2");
		}	

		if (!gateStop3.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop3.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop3.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop3.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
			Debug.Log("gateStop3");
		}	

		if (!gateStop4.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop4.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop4.z) < detectionDistance) 
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop4.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	

		if (!gateStop5.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop5.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop5.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop5.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	

		if (!gateStop6.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop6.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop6.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop6.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	

		if (!gateStop7.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop7.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop7.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop7.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	

		if (!gateStop8.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop8.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop8.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)		
		{ 
			gateStop8.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	

		if (!gateStop9.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop9.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop9.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop9.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	

		if (!gateStop10.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop10.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop10.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop10.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	

		if (!gateStop11.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop11.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop11.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)
		{ 
			gateStop11.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	

		if (!gateStop12.expired)
		if (gameObject.transform.position.y <= aircraft.elevation + 10)
		if (Mathf.Abs(gameObject.transform.position.x - gateStop12.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - gateStop12.z) < detectionDistance)
		if (aircraft.flightPhase == FlightPhase.taxiIn)		
		{ 
			gateStop12.expired = true;
			aircraft.speedAssigned = 0;
			aircraft.arrivedAtGate();
		}	
		
		// Acts for a departure at gate 1 whether or not it is pushing back. Like every pushback
		// stop, it does not check height.
		if (!pushbackStop1.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 1)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop1.z) < detectionDistance)
		
		{ 
			pushbackStop1.expired = true;
			if (aircraft.gate == 1)
			{
				// The listed types have their speed set to 5 on reaching the stop. The unbraced if
				// governs only that assignment.
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)

				aircraft.speed = 5;
			}

			// Frees the gate first. pushbackComplete runs only if pushback is still set, so it is
			// not repeated when activePointHitTest already ended pushback this frame.
			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();

		}	

		if (!pushbackStop2.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 2)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop2.z) < detectionDistance)
		{ 
			pushbackStop2.expired = true;
			if (aircraft.gate == 2)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)

				aircraft.speed = 5;
			}

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();
		}	

		if (!pushbackStop3.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 3)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop3.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop3.z) < detectionDistance)
		{ 
			pushbackStop3.expired = true;
			if (aircraft.gate == 3)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)
				
				aircraft.speed = 5;
			}

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();
		}	

		if (!pushbackStop4.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 4)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop4.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop4.z) < detectionDistance)
		{ 
			pushbackStop4.expired = true;
			if (aircraft.gate == 4)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)


				aircraft.speed = 5;
			}

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();
		}	

		if (!pushbackStop5.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 5)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop5.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop5.z) < detectionDistance)
		{ 
			pushbackStop5.expired = true;
			if (aircraft.gate == 5)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)


				aircraft.speed = 5;
			}		

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();

		}			

		if (!pushbackStop6.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 6)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop6.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop6.z) < detectionDistance)
		{ 
			pushbackStop6.expired = true;
			if (aircraft.gate == 6)
			{
				// Gate 6 adds GLF4 to the list and sets speed to 8 instead of 5.
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.GLF4 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)

				aircraft.speed = 8;
			}		

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();
		}	

		if (!pushbackStop7.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 7)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop7.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop7.z) < detectionDistance)
		{ 
			pushbackStop7.expired = true;
			if (aircraft.gate == 7)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)


				aircraft.speed = 5;
			}	

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();	
		}			

		if (!pushbackStop8.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 8)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop8.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop8.z) < detectionDistance)
		{ 
			pushbackStop8.expired = true;
			if (aircraft.gate == 8)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)
				
				aircraft.speed = 5;
			}	

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();	
		}												

		if (!pushbackStop9.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 9)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop9.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop9.z) < detectionDistance)

		{ 
			pushbackStop9.expired = true;
			if (aircraft.gate == 9)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)

				aircraft.speed = 5;
			}	

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();

		}	

		if (!pushbackStop10.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 10)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop10.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop10.z) < detectionDistance)
		{ 
			pushbackStop10.expired = true;
			if (aircraft.gate == 10)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)
				
				aircraft.speed = 5;
			}	

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();	
		}	

		if (!pushbackStop11.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 11)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop11.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop11.z) < detectionDistance)
		{ 
			pushbackStop11.expired = true;
			if (aircraft.gate == 11)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)
				
				aircraft.speed = 5;
			}		

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();

		}			

		if (!pushbackStop12.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (aircraft.gate == 12)
		if (Mathf.Abs(gameObject.transform.position.x - pushbackStop12.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pushbackStop12.z) < detectionDistance)
		{ 
			pushbackStop12.expired = true;
			if (aircraft.gate == 12)
			{
				if (aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C ||
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.CL215L || 
					aircraft.aircraftType == AircraftType.DC6 || 
					aircraft.aircraftType == AircraftType.SW4 ||
					aircraft.aircraftType == AircraftType.DC10)
				
				aircraft.speed = 5;
			}	

			aircraft.makeGateAvailable();
			if (aircraft.pushback)
				pushbackComplete();
		}	


		// apronTurn1 and apronTurn2 only record passage on the ground.
		if (!apronTurn1.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - apronTurn1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - apronTurn1.z) < detectionDistance)
		{ 
			apronTurn1.expired = true;
		}

		if (!apronTurn2.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - apronTurn2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - apronTurn2.z) < detectionDistance)
		{ 
			apronTurn2.expired = true;
		}	



		// Stops the aircraft only when holdShort is the instruction at the moment it arrives. The
		// point expires either way, so a holdShort given after passing has no effect here.
		if (!holdShortLine.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - holdShortLine.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - holdShortLine.z) < detectionDistance)
		{ 
			holdShortLine.expired = true;
			if (aircraft.instruction == Instruction.holdShort)
			     aircraft.speed = aircraft.speedAssigned = 0;
		}

		if (!pastHoldShortLine.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - pastHoldShortLine.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pastHoldShortLine.z) < detectionDistance)
		{ 
			// pastHoldShortLine sets pastHoldLine whatever the instruction or the previous phase.
			pastHoldShortLine.expired = true;
			aircraft.flightPhase = FlightPhase.pastHoldLine;
			main.refreshPanel(gameObject);
		}

		if (!turnToLineUp.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - turnToLineUp.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - turnToLineUp.z) < detectionDistance)
		{ 
			turnToLineUp.expired = true;
		}	

		if (!lineUp.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - lineUp.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - lineUp.z) < detectionDistance)
		{ 
			// lineUp stops the aircraft only when the instruction is lineUp, zeroing both current
			// and assigned speed.
			lineUp.expired = true;
			if (aircraft.instruction == Instruction.lineUp)
			    aircraft.speed = aircraft.speedAssigned = 0;
		}


		
		// departures
		if (!accelerate.expired)
		if (gameObject.transform.position.y == aircraft.elevation)  // departure is if NOT arrival -- handled in makeAircraftADeparture()
		if (Mathf.Abs(gameObject.transform.position.x - accelerate.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - accelerate.z) < detectionDistance)
		{ 
			// Starts the takeoff roll: departure speed, takeoff phase, one takeoff counted and the
			// aircraft's score added.
			accelerate.expired = true;

			aircraft.speedAssigned = aircraft.departureSpeed;
			aircraft.flightPhase = FlightPhase.takeoff;
			
			main.refreshPanel(gameObject);

			// Tire smoke is shown at the aircraft's position for every type except the five
			// listed.
			if (aircraft.aircraftType != AircraftType.C172F && 
				aircraft.aircraftType != AircraftType.CL215F && 
				aircraft.aircraftType != AircraftType.DHC2F && 
				aircraft.aircraftType != AircraftType.DHC3F &&
				aircraft.aircraftType != AircraftType.DHC6F) 
				aircraft.airportScript.showTireSmoke(gameObject.transform.position.x, 
					gameObject.transform.position.z);

			aircraft.airportScript.adjustScore(aircraft.aircraftScore);
			aircraft.airportScript.adjustTakeoffs(1);
			// Taxi and turn speeds are raised to 20 here, before rotation.
			aircraft.taxiSpeed = 20;
			aircraft.turnSpeed = 20;
			aircraft.immediateTakeoffAssigned = false;
			// The yaw snaps toward the target from directPoint, and the arrow is switched to down.
			aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(rotate_s), aircraft.transform.localEulerAngles.z);
			aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
			aircraft.changeArrowDirection(ArrowDirection.down);
		}
		if (!rotate_s.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - rotate_s.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - rotate_s.z) < detectionDistance)
		{ 
			rotate_s.expired = true;
			// rotate_s acts only for the eight listed types in takeoff. For any other type it just
			// expires, and the roll continues to rotate_m.
			if (aircraft.flightPhase == FlightPhase.takeoff)
			{
				if (aircraft.aircraftType == AircraftType.DHC6F || 
					aircraft.aircraftType == AircraftType.DH8 || 	
					aircraft.aircraftType == AircraftType.DH8C || 
					aircraft.aircraftType == AircraftType.BER2 || 
					aircraft.aircraftType == AircraftType.SW4 || 
					aircraft.aircraftType == AircraftType.Concorde ||
					aircraft.aircraftType == AircraftType.DHC6 || 
					aircraft.aircraftType == AircraftType.DO28)
				{
					aircraft.flightPhase = FlightPhase.rotate;
					main.refreshPanel(gameObject);
					// Invoke finds setFlightPhaseToClimbout by its name string, so renaming that
					// method stops climbout without a compile error. The phase stays rotate for 2
					// seconds.
					Invoke("setFlightPhaseToClimbout",2.0f);
					// Euler x of 359 tilts the aircraft one degree from level. The yaw is then set
					// in a separate assignment that keeps this pitch.
					aircraft.transform.localEulerAngles = new Vector3(359, aircraft.transform.localEulerAngles.y, aircraft.transform.localEulerAngles.z);
					radarBlip.SetActive(true);
					aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(rotate_m), aircraft.transform.localEulerAngles.z);
					aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
					rotate_l.expired = true;	// not needed in this situation
					rotate_m.expired = true;   // not needed in this situation
				}
			}
		}

		if (!rotate_m.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - rotate_m.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - rotate_m.z) < detectionDistance)
		{ 
			// rotate_m does the same for any type still in takeoff, then expires rotate_l.
			// rotate_l is the last rotation point, for aircraft that passed both earlier ones
			// without rotating.
			rotate_m.expired = true;
			if (aircraft.flightPhase == FlightPhase.takeoff)
			{
				aircraft.flightPhase = FlightPhase.rotate;
				main.refreshPanel(gameObject);
				Invoke("setFlightPhaseToClimbout",2.0f);
				aircraft.transform.localEulerAngles = new Vector3(359, aircraft.transform.localEulerAngles.y, aircraft.transform.localEulerAngles.z);
				radarBlip.SetActive(true);
				aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(rotate_l), aircraft.transform.localEulerAngles.z);
				aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
				rotate_l.expired = true;	// not needed in this situation
			}
		}
		if (!rotate_l.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - rotate_l.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - rotate_l.z) < detectionDistance)
		{ 
			// rotate_l has no later rotation point to cancel. Otherwise it repeats the rotate
			// steps.
			rotate_l.expired = true;
			if (aircraft.flightPhase == FlightPhase.takeoff)
			{
				aircraft.flightPhase = FlightPhase.rotate;
				main.refreshPanel(gameObject);
				Invoke("setFlightPhaseToClimbout",2.0f);
				aircraft.transform.localEulerAngles = new Vector3(359, aircraft.transform.localEulerAngles.y, aircraft.transform.localEulerAngles.z);
				radarBlip.SetActive(true);
				aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(departureTurn), aircraft.transform.localEulerAngles.z);
				aircraft.heading = aircraft.headingAssigned =  aircraft.transform.localEulerAngles.y;

			} // if
		} // if


		// Stops an aircraft that holds a holdShort instruction. When crossTwice is set, the return
		// leaves the whole method and skips every later check this frame. The point has already
		// expired, so the pass continues past it next frame.
		if (!holdForOther.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - holdForOther.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - holdForOther.z) < detectionDistance)
		{
			holdForOther.expired = true;
			if (aircraft.instruction == Instruction.holdShort)
			{
				if (aircraft.crossTwice) return; 
				aircraft.speed = aircraft.speedAssigned = 0;      // for short lines
			}	
		}

		// Requires taxiShort; in any other phase the point stays armed. With crossTwice set, the
		// point expires but the phase and instruction are kept.
		if (!pastHoldForOther.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (aircraft.flightPhase == FlightPhase.taxiShort)   // for crossers
		if (Mathf.Abs(gameObject.transform.position.x - pastHoldForOther.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pastHoldForOther.z) < detectionDistance)
		{
			pastHoldForOther.expired = true;
			if (aircraft.crossTwice) return; // blocks readjustment of flightPhase
			// An arrival returns to taxiIn and a departure to taxiOut, both with holdShort, so the
			// next hold point stops them.
			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival)
			if (aircraft.flightPhase == FlightPhase.taxiShort)
			{
				aircraft.flightPhase = FlightPhase.taxiIn;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}
			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
			if (aircraft.flightPhase == FlightPhase.taxiShort)
			{
				aircraft.flightPhase = FlightPhase.taxiOut;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}	
		}	

		if (!holdForOther1.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - holdForOther1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - holdForOther1.z) < detectionDistance)
		{
			holdForOther1.expired = true;
			if (aircraft.instruction == Instruction.holdShort)
			{
				if (aircraft.crossTwice) return; 
				aircraft.speed = aircraft.speedAssigned = 0;      // for short lines
			}	
		}

		if (!pastHoldForOther1.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (aircraft.flightPhase == FlightPhase.taxiShort) 	 // for crossers
		if (Mathf.Abs(gameObject.transform.position.x - pastHoldForOther1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pastHoldForOther1.z) < detectionDistance)
		{
			pastHoldForOther1.expired = true;
			// The runway crossing moves to runwayCrossing2 before the crossTwice check, so the
			// switch happens for double crossers too. The phase stays taxiShort, and only the
			// instruction changes to holdShort.
			aircraft.runwayCrossing = aircraft.runwayCrossing2;
			if (aircraft.crossTwice) return; // blocks readjustment of flightPhase

			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival)
			if (aircraft.flightPhase == FlightPhase.taxiShort)
			{
				aircraft.flightPhase = FlightPhase.taxiShort;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}
			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
			if (aircraft.flightPhase == FlightPhase.taxiShort)
			{
				aircraft.flightPhase = FlightPhase.taxiShort;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}	
		}	

		if (!holdForOther2.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - holdForOther2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - holdForOther2.z) < detectionDistance)
		{
			holdForOther2.expired = true;
			if (aircraft.instruction == Instruction.holdShort)
			{
				if (aircraft.crossTwice) return; 
				aircraft.speed = aircraft.speedAssigned = 0;      // for short lines
			}	
		}

		if (!pastHoldForOther2.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (aircraft.flightPhase == FlightPhase.taxiShort)  // for crossers
		if (Mathf.Abs(gameObject.transform.position.x - pastHoldForOther2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pastHoldForOther2.z) < detectionDistance)
		{
			pastHoldForOther2.expired = true;
			// Same pattern as pastHoldForOther1, moving to runwayCrossing3.
			aircraft.runwayCrossing = aircraft.runwayCrossing3;
			if (aircraft.crossTwice) return; // blocks readjustment of flightPhase

			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival)
			if (aircraft.flightPhase == FlightPhase.taxiShort)
			{
				aircraft.flightPhase = FlightPhase.taxiShort;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}
			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
			if (aircraft.flightPhase == FlightPhase.taxiShort)
			{
				aircraft.flightPhase = FlightPhase.taxiShort;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}	
		}	

		if (!holdForOther4.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - holdForOther4.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - holdForOther4.z) < detectionDistance)
		{
			// holdForOther4 is checked before holdForOther3. The order only matters when both are
			// reached in one frame.
			holdForOther4.expired = true;
			if (aircraft.instruction == Instruction.holdShort)
 				{
 					if (aircraft.crossTwice) return; 
			aircraft.speed = aircraft.speedAssigned = 0;      // for short lines
			}	
		}

		if (!pastHoldForOther4.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (aircraft.flightPhase == FlightPhase.taxiShort)  // for crossers
		if (Mathf.Abs(gameObject.transform.position.x - pastHoldForOther4.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pastHoldForOther4.z) < detectionDistance)
		{
			pastHoldForOther4.expired = true;
			// Same pattern, moving to runwayCrossing5.
			aircraft.runwayCrossing = aircraft.runwayCrossing5;
			if (aircraft.crossTwice) return; // blocks readjustment of flightPhase

			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival)
			if (aircraft.flightPhase == FlightPhase.taxiShort)
			{
				aircraft.flightPhase = FlightPhase.taxiShort;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}
			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
			if (aircraft.flightPhase == FlightPhase.taxiShort)
			{
				aircraft.flightPhase = FlightPhase.taxiShort;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}
		}	

		if (!holdForOther3.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - holdForOther3.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - holdForOther3.z) < detectionDistance)
		{
			holdForOther3.expired = true;
			if (aircraft.instruction == Instruction.holdShort)
			{
				if (aircraft.crossTwice) return; 
				aircraft.speed = aircraft.speedAssigned = 0;      // for short lines
			}	
		}

		if (!pastHoldForOther3.expired)
		if (gameObject.transform.position.y == aircraft.elevation)
		if (Mathf.Abs(gameObject.transform.position.x - pastHoldForOther3.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - pastHoldForOther3.z) < detectionDistance)  // for crossers
				{
					// pastHoldForOther3 has no taxiShort guard. Instead, during a landing roll or
					// takeoff it returns before expiring, which keeps it armed and also skips
					// every later check that frame.
					if (aircraft.flightPhase == FlightPhase.landingRoll || aircraft.flightPhase == FlightPhase.takeoff) return;
			pastHoldForOther3.expired = true;
			// Moves to runwayCrossing4. Without crossTwice, it then sets taxiIn or taxiOut with
			// holdShort, from any phase other than the two excluded above.
			aircraft.runwayCrossing = aircraft.runwayCrossing4;
			if (aircraft.crossTwice) return; // blocks readjustment of flightPhase

			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival)
			{
				aircraft.flightPhase = FlightPhase.taxiIn;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}
			if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
			{
				aircraft.flightPhase = FlightPhase.taxiOut;
				aircraft.instruction = Instruction.holdShort;
				main.refreshPanel(gameObject);
			}	
		}	


		// departureTurn only records passage, and only for departures.
		if (!departureTurn.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (Mathf.Abs(gameObject.transform.position.x - departureTurn.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - departureTurn.z) < detectionDistance)
		{
			departureTurn.expired = true;
		} // if


		if (!endOfPath1.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (Mathf.Abs(gameObject.transform.position.x - endOfPath1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - endOfPath1.z) < detectionDistance)
		{
			// A departure reaching either end point is removed. Arrivals pass without expiring
			// these points.
			endOfPath1.expired = true;
			aircraft.removeExpiredAircraft();
		}

		if (!endOfPath2.expired)
		if (aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
		if (Mathf.Abs(gameObject.transform.position.x - endOfPath2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - endOfPath2.z) < detectionDistance)
		{
			endOfPath2.expired = true;
			aircraft.removeExpiredAircraft();
		}

		if (!goAroundEndOfPath.expired)
		if (Mathf.Abs(gameObject.transform.position.x - goAroundEndOfPath.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - goAroundEndOfPath.z) < detectionDistance)
		{
			// The point expires in any phase, but the 1000-point penalty and removal apply only
			// while the aircraft is still going around.
			goAroundEndOfPath.expired = true;
			if (aircraft.flightPhase == FlightPhase.goAround)
			{
				aircraft.airportScript.adjustScore(-1000);
				aircraft.removeExpiredAircraft();
			}
		}

		if (!downwind.expired)
		if (Mathf.Abs(gameObject.transform.position.x - downwind.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - downwind.z) < detectionDistance)
		{ 
		 	// downwind sets its phase without refreshing the panel, unlike ld and rd.
		 	downwind.expired = true;
		 	aircraft.flightPhase = FlightPhase.downWind;
		}	

		if (!drop.expired)
		if (Mathf.Abs(gameObject.transform.position.x - drop.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - drop.z) < detectionDistance)
		{ 
		 	drop.expired = true;
		 	aircraft.drop();
		}	

		if (!arrive.expired)
		if (Mathf.Abs(gameObject.transform.position.x - arrive.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - arrive.z) < detectionDistance)
		{ 
		 	// arrive hands runway choice to the aircraft once, in any phase.
		 	arrive.expired = true;
		 	aircraft.assignArrivalRunway(1); // second param, taxi = 1
		}

		// directions from tower to aircraft for arrows
		if (!changeArrowDirection1.expired)
		if (Mathf.Abs(gameObject.transform.position.x - changeArrowDirection1.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - changeArrowDirection1.z) < detectionDistance)
		{ 
		 	// Toggles the field kept on airportScript: any value other than left becomes left, and
		 	// left becomes right, so successive passes alternate left, right, left. The new value
		 	// is then sent to this aircraft's arrow.
		 	changeArrowDirection1.expired = true;

		 	if (aircraft.airportScript.arrowDirection1 != ArrowDirection.left)
				 {
			 		aircraft.airportScript.arrowDirection1 = ArrowDirection.left;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection1);
				 } else 
			if (aircraft.airportScript.arrowDirection1 != ArrowDirection.right)
				{
			 		aircraft.airportScript.arrowDirection1 = ArrowDirection.right;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection1);
				}
				 
		 	
		}	
		if (!changeArrowDirection2.expired)
		if (Mathf.Abs(gameObject.transform.position.x - changeArrowDirection2.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - changeArrowDirection2.z) < detectionDistance)
		{ 
		 	// changeArrowDirection2 to changeArrowDirection6 repeat this toggle, each on its own
		 	// airportScript field.
		 	changeArrowDirection2.expired = true;

		 	if (aircraft.airportScript.arrowDirection2 != ArrowDirection.left)
				 {
			 		aircraft.airportScript.arrowDirection2 = ArrowDirection.left;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection2);
				 } else 
			if (aircraft.airportScript.arrowDirection2 != ArrowDirection.right)
				{
			 		aircraft.airportScript.arrowDirection2 = ArrowDirection.right;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection2);
				}
				 
		 	
		}	

		if (!changeArrowDirection3.expired)
		if (Mathf.Abs(gameObject.transform.position.x - changeArrowDirection3.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - changeArrowDirection3.z) < detectionDistance)
		{ 
		 	changeArrowDirection3.expired = true;

		 	if (aircraft.airportScript.arrowDirection3 != ArrowDirection.left)
				 {
			 		aircraft.airportScript.arrowDirection3 = ArrowDirection.left;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection3);
				 } else 
			if (aircraft.airportScript.arrowDirection3 != ArrowDirection.right)
				{
			 		aircraft.airportScript.arrowDirection3 = ArrowDirection.right;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection3);
				}
				 
		 	
		}	

		if (!changeArrowDirection4.expired)
		if (Mathf.Abs(gameObject.transform.position.x - changeArrowDirection4.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - changeArrowDirection4.z) < detectionDistance)
		{ 
		 	changeArrowDirection4.expired = true;

		 	if (aircraft.airportScript.arrowDirection4 != ArrowDirection.left)
				 {
			 		aircraft.airportScript.arrowDirection4 = ArrowDirection.left;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection4);
				 } else 
			if (aircraft.airportScript.arrowDirection4 != ArrowDirection.right)
				{
			 		aircraft.airportScript.arrowDirection4 = ArrowDirection.right;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection4);
				}
				 
		 	
		}

		if (!changeArrowDirection5.expired)
		if (Mathf.Abs(gameObject.transform.position.x - changeArrowDirection5.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - changeArrowDirection5.z) < detectionDistance)
		{ 
		 	changeArrowDirection5.expired = true;

		 	if (aircraft.airportScript.arrowDirection5 != ArrowDirection.left)
				 {
			 		aircraft.airportScript.arrowDirection5 = ArrowDirection.left;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection5);
				 } else 
			if (aircraft.airportScript.arrowDirection5 != ArrowDirection.right)
				{
			 		aircraft.airportScript.arrowDirection5 = ArrowDirection.right;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection5);
				}
				 
		 	
		}

		if (!changeArrowDirection6.expired)
		if (Mathf.Abs(gameObject.transform.position.x - changeArrowDirection6.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - changeArrowDirection6.z) < detectionDistance)
		{ 
		 	changeArrowDirection6.expired = true;

		 	if (aircraft.airportScript.arrowDirection6 != ArrowDirection.left)
				 {
			 		aircraft.airportScript.arrowDirection6 = ArrowDirection.left;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection6);
				 } else 
			if (aircraft.airportScript.arrowDirection6 != ArrowDirection.right)
				{
			 		aircraft.airportScript.arrowDirection6 = ArrowDirection.right;
			 		aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection6);
				}
				 
		 	
		}	

		if (!changeArrowDirectionDown.expired)
		if (Mathf.Abs(gameObject.transform.position.x - changeArrowDirectionDown.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - changeArrowDirectionDown.z) < detectionDistance)
		{ 
			changeArrowDirectionDown.expired = true;
			 // Sets this aircraft's arrow to down without touching any airportScript field.
			 aircraft.changeArrowDirection(ArrowDirection.down);
		
		}

		if (!requestBacktrack.expired)
		if (Mathf.Abs(gameObject.transform.position.x - requestBacktrack.x) < detectionDistance)
		if (Mathf.Abs(gameObject.transform.position.z - requestBacktrack.z) < detectionDistance)
		{ 
			requestBacktrack.expired = true;
			// Only raises the flag on the aircraft. This class does nothing further with it.
			aircraft.requestBacktrack = true;
		
		}
	} // waypointEventsHitTest()


	/// <summary>
	/// Target of the delayed Invoke from the rotate points. Two seconds after rotation it sets
	/// climbout, refreshes the panel, marks the aircraft airborne and calls wakeOff.
	/// </summary>
	public void setFlightPhaseToClimbout()
	{
		aircraft.flightPhase = FlightPhase.climbout;
		main.refreshPanel(gameObject);
		aircraft.airborne = true;
		aircraft.wakeOff();
	}

	/// <summary>
	/// Appends the align and stop points of the aircraft's gate.
	/// </summary>
	public virtual void addGateWaypoints() 
	{
		// The align point is added before the stop point because the list is consumed from index
		// 0. A gate outside 1..12 matches no case, and nothing is added.
		switch (aircraft.gate)
		{
		case 1:
			waypointList.Add(gateAlign1);
			waypointList.Add(gateStop1);
			break;
		case 2:
			waypointList.Add(gateAlign2);
			waypointList.Add(gateStop2);
			break;
		case 3:
			waypointList.Add(gateAlign3);
			waypointList.Add(gateStop3);
			break;
		case 4:
			waypointList.Add(gateAlign4);
			waypointList.Add(gateStop4);
			break;
		case 5:
			waypointList.Add(gateAlign5);
			waypointList.Add(gateStop5);
			break;
		case 6:
			waypointList.Add(gateAlign6);
			waypointList.Add(gateStop6);
			break;
		case 7:
			waypointList.Add(gateAlign7);
			waypointList.Add(gateStop7);
			break;
		case 8:
			waypointList.Add(gateAlign8);
			waypointList.Add(gateStop8);
			break;
		case 9:
			waypointList.Add(gateAlign9);
			waypointList.Add(gateStop9);
			break;
		case 10:
			waypointList.Add(gateAlign10);
			waypointList.Add(gateStop10);
			break;
		case 11:
			waypointList.Add(gateAlign11);
			waypointList.Add(gateStop11);
			break;
		case 12:
			waypointList.Add(gateAlign12);
			waypointList.Add(gateStop12);
			break;
		}
	}

	/// <summary>
	/// Empty here; being virtual, a derived path can supply its own cone check.
	/// </summary>
	public virtual void checkForCone()
	{

	}

	/// <summary>
	/// Ends pushback: clears the flag, sets assigned speed to zero, and after 5 seconds restores
	/// taxi speed unless setTaxiSpeed is false. The jeep for gate N is jeepList[N - 1]. Any
	/// exception from that lookup or from sendVehicleAway is swallowed, so gate 0 (index -1) or a
	/// missing JeepMotion leaves pushback ended without a jeep.
	/// </summary>
	public void pushbackComplete(bool setTaxiSpeed = true)
	{
		// Cleared first, so the pushbackStop checks later in the same frame do not call this
		// again.
		aircraft.pushback = false;
		aircraft.speedAssigned = 0;

		// The coroutine runs on this component, so destroying the path before 5 seconds pass stops
		// it and leaves speedAssigned at 0.
		StartCoroutine(pushbackAndTurnComplete(5f, setTaxiSpeed));
		try
		{
			aircraft.jeepMotion = aircraft.airportScript.jeepList[aircraft.gate - 1].transform.GetComponent<JeepMotion>();
			aircraft.jeepMotion.sendVehicleAway();
		} catch (Exception) {}
		
	}

	private System.Collections.IEnumerator pushbackAndTurnComplete(float delayTime, bool setTaxiSpeed = true)
	{ 
		yield return new WaitForSeconds(delayTime);
		// Overwrites whatever speedAssigned holds at that moment, including any value set during
		// the wait.
		if (setTaxiSpeed) aircraft.speedAssigned = aircraft.taxiSpeed;
	}


	/// <summary>
	/// Empty here; being virtual, a derived path can supply its own phase logic.
	/// </summary>
	public virtual void setFlightPhase()
	{

	}

    /// <summary>
    /// Appends the three circuit points of the side whose downwind point is nearer in the
    /// horizontal plane. On a tie the right side is chosen, because the comparison is strict.
    /// </summary>
    public void addNearestCircuitPointsToList()
    {
        if (getDistance(ld) < getDistance(rd)) // is it closer than the right downwind?
        {
			waypointList.Add(ld);
			waypointList.Add(lb);
			waypointList.Add(finalLb);
        } else
        {
            // else we know the right one is closer
			waypointList.Add(rd);
			waypointList.Add(rb);
            waypointList.Add(finalRb);
        }
    }

	/// <summary>
	/// Horizontal distance only; y is ignored, so a point 30 east and 40 north is 50 away at any
	/// altitude.
	/// </summary>
	public float getDistance(Waypoint waypoint)
	{
	    float dx = waypoint.x - gameObject.transform.position.x;
	    float dz = waypoint.z - gameObject.transform.position.z;

	    return Mathf.Sqrt(dx * dx + dz * dz);
	}

	/// <summary>
	/// The same horizontal distance, measured to the accelerate point.
	/// </summary>
	public float measureDistanceOnDeparture()
	{
	    float dx = accelerate.x - gameObject.transform.position.x;
	    float dz = accelerate.z - gameObject.transform.position.z;

	    return Mathf.Sqrt(dx * dx + dz * dz);
	}

	/// <summary>
	/// Returns the bearing from the aircraft to waypointList[0], brought into 1..360 by fixDegrees,
	/// and as a side effect sets altitudeAssigned to that point's height. It needs a non-empty
	/// waypointList and throws otherwise.
	/// </summary>
	public float directPoint(Waypoint waypoint)
	{
		float dx = waypointList[0].x - gameObject.transform.position.x;
		float dz = waypointList[0].z - gameObject.transform.position.z;
 
		float heading = (Mathf.Atan2(dx, dz) * MATH180DIVPI);
		aircraft.altitudeAssigned = waypointList[0].y;
		return fixDegrees(heading);
	}

	/// <summary>
	/// Applies one correction: above 360 subtracts 360, and below 1 adds 360. So 0 becomes 360, -90
	/// becomes 270 and 450 becomes 90. Results fall in 1..360 only for inputs from -359 to 720.
	/// </summary>
	public float fixDegrees(float oldHeadingAssigned)
	{
			float newDegrees = oldHeadingAssigned;
			if (newDegrees > 360) 
			newDegrees -= 360f;
		    else 
			    if (newDegrees < 1) 
			       newDegrees += 360f;
			return newDegrees;
	}

	public void destroyPath() // called from Aircraft.DestroyPath() when aircraft is removed 
	{
		// Destroy(this) removes only this component, once the current frame's update finishes. The
		// aircraft GameObject and its Aircraft stay.
		Destroy(this);
	}
}
