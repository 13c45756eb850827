/*
 * Each frame, sets local rotation to an angle proportional to total game time, optionally on top
 * of the starting rotation.
 */
using UnityEngine;

public class SimpleRotation : MonoBehaviour {
	
	public float velocity = 0;
	public Vector3 	rotationVector = Vector3.zero;
	
	public bool mantainOriginalRotation = false;
	
	Transform trans;
	Quaternion originalRotation;
	
	// Use this for initialization
	void Start () {
		trans = transform;	
		originalRotation = trans.localRotation;
	}
	
	// Update is called once per frame
	void Update () {		
		if(mantainOriginalRotation)
		{
			// The angle comes from elapsed time, not an accumulated sum: rotationVector (0,1,0) at
			// velocity 90 gives a 180 degree yaw at 2 s.
			trans.localRotation = originalRotation * Quaternion.Euler((rotationVector*velocity)*Time.time);

		}
		else{
			trans.localRotation = Quaternion.Euler((rotationVector*velocity)*Time.time);			
		}
	}
}
