/// <summary>
/// The HP bar plane above enemies and bosses; same behaviour as enemyBlood.
/// </summary>
public class enemyBloodPlane : enemyBlood
{
}
