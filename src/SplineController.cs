using UnityEngine;

/// <summary>
/// A path through its child transforms, in child order. t in [0, 1] runs from the first point to
/// the last; positions follow a Catmull-Rom curve through the points, rotations are blended
/// between them. Run time is measured against duration.
/// </summary>
public class SplineController : MonoBehaviour
{
    // Seconds of Player.naviTime ("1 time for 1 second") that take the player from start to end.
    public float duration = 10;

    private Transform[] nodes;

    void Awake()
    {
        Setup(false);
    }

    /// <summary>
    /// Reads the child points again; hideNodes switches the point markers off.
    /// </summary>
    public void Setup(bool hideNodes)
    {
        nodes = new Transform[transform.childCount];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = transform.GetChild(i);
            if (hideNodes)
            {
                nodes[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Past the end the player stays on the last point.
    /// </summary>
    public Vector3 getPointAtTime(float time)
    {
        return getPoint(time / duration);
    }

    public Vector3 getPoint(float t)
    {
        int i;
        float u = GetSegment(t, out i);
        Vector3 p0 = nodes[Mathf.Max(i - 1, 0)].position;
        Vector3 p1 = nodes[i].position;
        Vector3 p2 = nodes[Mathf.Min(i + 1, nodes.Length - 1)].position;
        Vector3 p3 = nodes[Mathf.Min(i + 2, nodes.Length - 1)].position;
        return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * u * u + (3 * p1 - p0 - 3 * p2 + p3) * u * u * u);
    }

    public Quaternion getQuaternion(float t)
    {
        int i;
        float u = GetSegment(t, out i);
        return Quaternion.Slerp(nodes[i].rotation, nodes[Mathf.Min(i + 1, nodes.Length - 1)].rotation, u);
    }

    // Splits t into the index of the point that starts its piece and the share of that piece,
    // each piece between two neighbouring points taking an equal part of t.
    private float GetSegment(float t, out int i)
    {
        float f = Mathf.Clamp01(t) * (nodes.Length - 1);
        i = Mathf.Min((int)f, Mathf.Max(nodes.Length - 2, 0));
        return f - i;
    }
}
