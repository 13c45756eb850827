/// <summary>
/// Type of LTUIInterface's little-map flag; no script names a member yet.
/// </summary>
public enum UILittleMapState
{
}
