/// <summary>
/// An aircraft's stage; Aircraft.Update turns flare into landingRoll at touchdown.
/// </summary>
public enum FlightPhase
{
	arrival,
	downWind,
	baseLeg,
	final,
	flare,
	landingRoll,
	taxiShort,
	taxiIn,
	taxiOut,
	pastHoldLine,
	takeoff,
	rotate,
	climbout,
	goAround,
	runwayChange
}
