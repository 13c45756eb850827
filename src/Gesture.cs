/// <summary>
/// Ten gesture values; none is 0, the default for unset fields.
/// </summary>
public enum Gesture
{
	none,
	left,
	right,
	up,
	down,
	click,
	change,
	leftattack,
	rightattack,
	centerattack
}
