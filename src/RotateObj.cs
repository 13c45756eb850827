using UnityEngine;

/// <summary>
/// Wheel sprite of the slide-in panels: turns for turnTime seconds. Callers set upTime back to 0 to
/// turn it again.
/// </summary>
public class RotateObj : MonoBehaviour
{
    //每秒转动角度
    public float speed = 360f;
    public float turnTime = 1f;
    [HideInInspector]
    public float upTime;

    void Update()
    {
        if (upTime < turnTime)
        {
            upTime += Time.deltaTime;
            transform.Rotate(0, 0, speed * Time.deltaTime);
        }
    }
}
