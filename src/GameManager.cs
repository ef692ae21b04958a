using UnityEngine;

/// <summary>
/// Choices carried from the menu screens into the airport scenes.
/// </summary>
public class GameManager : MonoBehaviour
{
	public enum TrafficPattern
	{
		PatternA
	}

	public static Airport airport;
	public static GameMode gameMode;
	public static TrafficPattern trafficPattern;
	public static bool forMobile;

	/// <summary>
	/// The full version's purchase; nothing in the game sets it.
	/// </summary>
	public static bool fullMobileVersion = false;
}
