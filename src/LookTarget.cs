using UnityEngine;

public class LookTarget : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// target must be assigned, or this throws every frame.
		transform.LookAt(target.transform.position);
	}
}
