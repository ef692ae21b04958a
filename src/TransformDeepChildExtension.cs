using UnityEngine;

public static class TransformDeepChildExtension
{
	/// <summary>
	/// Searches the whole hierarchy below aParent by name; null when nothing matches.
	/// </summary>
	public static Transform FindDeepChild (this Transform aParent, string aName)
	{
		foreach (Transform child in aParent)
		{
			if (child.name == aName) return child;
			Transform result = child.FindDeepChild(aName);
			if (result != null) return result;
		}
		return null;
	}
}
