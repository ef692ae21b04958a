/// <summary>
/// down comes first, so an arrow not yet set is neither left nor right.
/// </summary>
public enum ArrowDirection
{
	down,
	left,
	right
}
