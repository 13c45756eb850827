/// <summary>
/// Run-screen states; the values are UIconfig's game states.
/// </summary>
public enum UIGameRunState
{
	RUNING = UIconfig.GS_GAME_RUN,
	GAME_PAUSE = UIconfig.GS_GAME_PAUSE,
	GAME_DIE = UIconfig.GS_GAME_DIEOVER
}
