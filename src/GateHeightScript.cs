using UnityEngine;

public class GateHeightScript : MonoBehaviour {

	public bool open;

	[System.NonSerialized]
	public float neutralAngle;

	[System.NonSerialized]
	public float gateAngle;


	[System.NonSerialized]
	public float smooth = 0.5f;
	
	// Use this for initialization
	void Start ()
	{
		// Steps every 30 ms instead of every frame, and each step eases by that 30 ms tick, so the
		// easing rate does not follow frame time.
		InvokeRepeating("UpdateTest", 0.030f, 0.030f);
	}


	public void ChangeDoorState () {
		open = !open;
	}
	
	void UpdateTest ()
	{
		// When open, the bridge eases toward neutralAngle; when not, toward gateAngle, both pitch
		// about local X.
		if (open) {
			Quaternion target = Quaternion.Euler (neutralAngle, 0, 0);
			transform.localRotation = Quaternion.Slerp (transform.localRotation, target, smooth * 0.030f);
		} else {
			Quaternion target = Quaternion.Euler (gateAngle, 0, 0);
			transform.localRotation = Quaternion.Slerp (transform.localRotation, target, smooth * 0.030f);

		}
	}
}
