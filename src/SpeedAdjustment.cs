/// <summary>
/// The values of Aircraft.speedAdjustment; normal is the only one here.
/// </summary>
public enum SpeedAdjustment
{
	normal
}
