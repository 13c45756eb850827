/*
 * Spawns a copy of prefab at the start object's position, with this object's rotation, unit scale
 * and no parent. The spawned copy then moves on its own.
 */
using UnityEngine;

public class FarAttack : MonoBehaviour {
	public GameObject prefab;
	public GameObject start;
	public int keyFrame;
	public int totalFrame;
	
	[HideInInspector]
	public bool hasCreated;
	
	public void Create(){
		GameObject obj = Instantiate(prefab) as GameObject;
		obj.transform.position = start.transform.position;
		obj.transform.rotation = transform.rotation;
		obj.transform.localScale = Vector3.one;
		obj.transform.parent = null;
	}
}
