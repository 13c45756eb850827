using UnityEngine;

/// <summary>
/// Shared body of Trap01Util..Trap15Util, which sit on a road segment beside ObjectUtil. The trap
/// tag is an ObjectPool key: Init takes that trap from the pool and shows it on this segment,
/// Recycle hands it back when the segment goes.
/// </summary>
public class TrapUtil : MonoBehaviour
{
    private GameObject trap;

    public void Init(string trapTag, Transform parent)
    {
        // As in EnemyManager.CreateNewEnemy, a trap still held goes back to the pool first.
        Recycle();
        trap = ObjectPool.self.getObject(trapTag);
        // The trap is laid out in the segment's own space, so it takes the segment's place and
        // turn; parented outside the segment, it is tracked only here until Recycle.
        trap.transform.parent = parent;
        trap.transform.position = transform.position;
        trap.transform.rotation = transform.rotation;
        trap.SetActive(true);
    }

    /// <summary>
    /// Called for every trap component when the segment is disabled, also when Init never ran.
    /// </summary>
    public void Recycle()
    {
        if (trap != null)
        {
            ObjectPool.self.addObject(trap);
            trap = null;
        }
    }
}
