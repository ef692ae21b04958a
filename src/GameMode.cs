/// <summary>
/// Ways to play, kept in GameManager.gameMode for the airport scenes.
/// </summary>
public enum GameMode
{
	continuousPlay,
	buildingTraffic,
	timeTrial,
	move100,
	fire,
	largeFire
}
