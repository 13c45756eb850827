/// <summary>
/// Declares no members, so all behaviour comes from TrapUtil unchanged.
/// </summary>
public class Trap01Util : TrapUtil
{
}
