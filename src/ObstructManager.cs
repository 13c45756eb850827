using UnityEngine;

/// <summary>
/// Parent of a road segment's obstacles. Pooled segments keep the state of their last run, so
/// MapManager resets them when the segment is reused.
/// </summary>
public class ObstructManager : MonoBehaviour
{
    public void Reset()
    {
        // Every obstacle is shown again, as the segment's enemies are in MapManager.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
