/// <summary>
/// Hold short or line up, as kept in Aircraft.instruction.
/// </summary>
public enum Instruction
{
	holdShort,
	lineUp
}
