/*
 * Eases this object's local Y rotation each frame toward an open or closed angle picked by the
 * open flag, which ChangeDoorState toggles. When both wheels and the shadow are set, it also pins
 * their heights and clears their tilt.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {
	
	public bool open;

	/// <summary>
	/// NonSerialized keeps inspector edits from overriding these defaults.
	/// </summary>
	[System.NonSerialized]
	public float doorOpenAngle = -0.014f;
	[System.NonSerialized]
	public float doorCloseAngle = -40.014f;
	
	[System.NonSerialized]
	public float smooth = 0.5f;


	public Transform wheel1;
	public Transform wheel2;
	Vector3 temp;
	Quaternion tempQuat;
	public Transform shadow;


	// Use this for initialization
	void Start () 
	{
	}


	public void ChangeDoorState () {
		open = !open;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (open) {
			Quaternion target = Quaternion.Euler (0, doorOpenAngle, 0);
			// Each frame covers smooth times deltaTime of the remaining angle, about 0.8% at 60
			// fps, so the door eases in without landing exactly on the target.
			transform.localRotation = Quaternion.Slerp (transform.localRotation, target, smooth * Time.deltaTime);
		} else {
			Quaternion target = Quaternion.Euler (0, doorCloseAngle, 0);
			transform.localRotation = Quaternion.Slerp (transform.localRotation, target, smooth * Time.deltaTime);
		}

		if (wheel1 != null && wheel2 != null && shadow != null) 
		{
			// Zeroing x and z keeps only the quaternion's y and w parts.
			tempQuat = shadow.rotation;
			tempQuat.x = 0f;
			tempQuat.z = 0f;
			shadow.rotation = tempQuat;
			temp = shadow.position;
			temp.y = 3.95f;
			shadow.position = temp;

			tempQuat = wheel1.localRotation;
			tempQuat.x = 0f;
			tempQuat.y = 0f;
			tempQuat.z = 0f;
			wheel1.localRotation = tempQuat;

			tempQuat = wheel2.localRotation;
			tempQuat.x = 0f;
			tempQuat.y = 0f;
			tempQuat.z = 0f;
			wheel2.localRotation = tempQuat;

			temp = wheel1.position;
			temp.y = 4.32f;
			wheel1.position = temp;

			temp = wheel2.position;
			temp.y = 4.32f;
			wheel2.position = temp;
		}
	}
}
