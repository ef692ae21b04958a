using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scene's "airport" object: score and counts, tire smoke, the tower's arrows and the pushback
/// jeeps, gate N's jeep at index N - 1.
/// </summary>
public class AirportScript : MonoBehaviour
{
	public int score;
	public int landings;
	public int takeoffs;

	public GameObject tireSmoke;

	public ArrowDirection arrowDirection1;
	public ArrowDirection arrowDirection2;
	public ArrowDirection arrowDirection3;
	public ArrowDirection arrowDirection4;
	public ArrowDirection arrowDirection5;
	public ArrowDirection arrowDirection6;

	public List<GameObject> jeepList = new List<GameObject>();

	public void adjustScore (int points)
	{
		score += points;
	}

	public void adjustLandings (int count)
	{
		landings += count;
	}

	public void adjustTakeoffs (int count)
	{
		takeoffs += count;
	}

	public void showTireSmoke (float x, float z)
	{
		tireSmoke.transform.position = new Vector3(x, tireSmoke.transform.position.y, z);
		tireSmoke.SetActive(true);
	}
}
