using UnityEngine;

/// <summary>
/// An enemy's HP bar. Callers only write curValue, so the bar is redrawn from it every frame.
/// </summary>
public class enemyBlood : MonoBehaviour
{
    public float curValue;
    // The bar's x scale is the share of HP left: 1 full, 0 empty.
    public Transform bar;

    private float maxValue;

    /// <summary>
    /// Starts the bar full for an enemy of maxHp hit points.
    /// </summary>
    public void Reset(int maxHp, int level)
    {
        maxValue = maxHp;
        curValue = maxHp;
    }

    void LateUpdate()
    {
        Vector3 scale = bar.localScale;
        scale.x = maxValue > 0 ? Mathf.Clamp01(curValue / maxValue) : 0;
        bar.localScale = scale;
    }
}
