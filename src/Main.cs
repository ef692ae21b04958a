using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's "main" object: field elevation, the aircraft panel, and the gate bookkeeping's start
/// and upkeep.
/// </summary>
public class Main : MonoBehaviour
{
	public float fieldElevation;
	public Text panel;

	void Start ()
	{
		GateManager.initialize();
	}

	void Update ()
	{
		GateManager.freeUpGates();
	}

	public void refreshPanel (GameObject ac)
	{
		panel.text = ac.name + " " + ac.GetComponent<Aircraft>().flightPhase;
	}
}
