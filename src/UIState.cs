/// <summary>
/// State set after the hero-skill tip closes (UITipShow): back on the hero screen.
/// </summary>
public static class UIState
{
	public const int HEROUPDATERUNNING = UIconfig.GS_GAME_UPDATE_HERO;
}
