/// <summary>
/// Contract for one callback that takes no arguments and returns nothing.
/// </summary>
public interface IEnemyDeadListener
{
	void callback();
}
