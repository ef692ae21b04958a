/// <summary>
/// A named point of an aircraft's path, laid out in the inspector; expired once it has fired.
/// </summary>
[System.Serializable]
public class Waypoint
{
	public float x;
	public float y;
	public float z;
	public string name;
	public bool expired;

	public Waypoint (float x, float y, float z, string name)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.name = name;
	}
}
