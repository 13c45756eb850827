using UnityEngine;

/// <summary>
/// Holds the scene containers that spawned enemies (EnemyManager) and road items (coins, traps,
/// boss stones and planes, reverse-boss drops) are parented under while in play.
/// </summary>
public class GameControl : MonoBehaviour
{
    public static GameObject enemys;
    public static GameObject items;

    void Awake()
    {
        enemys = new GameObject("enemys");
        items = new GameObject("items");
    }
}
