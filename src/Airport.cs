/// <summary>
/// The airports on offer; GameManager.airport holds the chosen one.
/// </summary>
public enum Airport
{
	KingstonJamaica,
	TorontoIsland,
	RockyMountain,
	LaGuardia,
	Vancouver,
	Castlegar,
	LosAngeles,
	Boston
}
