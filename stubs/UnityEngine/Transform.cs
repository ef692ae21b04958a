// Stand-in for the Unity engine: Transform and RectTransform. Each object keeps its own position and
// rotation (no parent/child space composition); the hierarchy serves Find, SetParent and enumeration.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Quaternion rotationValue = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// Normalised on assignment, so a quaternion whose fields were changed stays a rotation.
		/// </summary>
		public Quaternion rotation
		{
			get { return rotationValue; }
			set { rotationValue = value.normalized; }
		}

		public Quaternion localRotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotationValue.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent (Transform newParent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		/// <summary>
		/// A direct child by name, or null.
		/// </summary>
		public Transform Find (string childName)
		{
			foreach (Transform child in children)
				if (child.name == childName) return child;
			return null;
		}

		/// <summary>
		/// Moves in the object's own space.
		/// </summary>
		public void Translate (Vector3 translation)
		{
			position = position + rotationValue * translation;
		}

		/// <summary>
		/// Turns in the object's own space.
		/// </summary>
		public void Rotate (Vector3 eulers)
		{
			rotation = rotationValue * Quaternion.Euler(eulers);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public IEnumerator GetEnumerator ()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
