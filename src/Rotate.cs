/*
 * Spins the object about its local up axis each frame, scaled by frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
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
    #endregion

    void Update()
    {
        tr.RotateAroundLocal(Vector3.up, Time.deltaTime * rotSpeed);
    }

    void OnEnable()
    {
        // Rerolled between 4 and 6 on every enable, so each activation spins at its own rate.
        rotSpeed = Random.Range(4f, 6f);
    }

	#region Event Method


	#endregion
}
