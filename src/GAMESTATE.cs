/// <summary>
/// End-of-run states; the values are UIconfig's game states.
/// </summary>
public enum GAMESTATE
{
	GAME_ACCOUNT = UIconfig.GS_GAME_OVER_ACCOUNT,
	GAME_DIE = UIconfig.GS_GAME_DIEOVER,
	GAME_RUN = UIconfig.GS_GAME_RUN
}
