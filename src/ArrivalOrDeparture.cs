/// <summary>
/// Whether an aircraft lands here or leaves; Aircraft.arrivalOrDeparture holds it.
/// </summary>
public enum ArrivalOrDeparture
{
	arrival,
	departure
}
