/*
 * Spins this object about its right axis at speed while the stone is alive, then holds a fixed -50
 * degree yaw.
 */
using UnityEngine;

public class RotatePlane : MonoBehaviour {

	public float speed;
	public ForestBossStone stone;
	
	// Update is called once per frame
	void Update () {
		if(!stone.CheckDead())
			transform.RotateAround(transform.right, Time.deltaTime*speed);
		else
			transform.localRotation = Quaternion.Euler(new Vector3(0,-50,0));
	}
}
