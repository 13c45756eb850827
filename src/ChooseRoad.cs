/// <summary>
/// Three choices; none is value 0 and so the default.
/// </summary>
public enum ChooseRoad
{
	none,
	left,
	right
}
