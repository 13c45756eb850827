using UnityEngine;

/// <summary>
/// Empty script; nothing runs.
/// </summary>
public class TauntTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
