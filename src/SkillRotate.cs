/*
 * Spins the object about its current forward axis each frame at a speed rolled between 0.3 and 0.7
 * on every enable.
 */
using UnityEngine;

//必杀技转动
public class SkillRotate : MonoBehaviour
{
	#region Instance Field

    private Transform tr;

    private float rotSpeed = 0;

    #endregion

    #region Method
    void Awake()
    {
        tr = transform;
    }

    void Update()
    {
        tr.RotateAround(transform.forward, Time.deltaTime * rotSpeed);
    }
    #endregion


    void OnEnable()
    {
        rotSpeed = Random.Range(0.3f, 0.7f);
    }
}
