using UnityEngine;

/// <summary>
/// Shine on the planes of the slide-in panels: scrolls the texture for moveTime seconds. Callers set
/// upTime back to 0 to run it again (反光效果清零).
/// </summary>
public class MoveUV : MonoBehaviour
{
    public Vector2 speed = new Vector2(1f, 0f);
    public float moveTime = 1f;
    [HideInInspector]
    public float upTime;

    void Update()
    {
        if (upTime < moveTime)
        {
            upTime += Time.deltaTime;
            renderer.material.mainTextureOffset = speed * upTime;
        }
    }
}
