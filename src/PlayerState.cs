/// <summary>
/// Four states with normal first, so a new field defaults to normal.
/// </summary>
public enum PlayerState
{
	normal,
	idle,
	pause,
	dead
}
