using UnityEngine;

public class scaleObj : MonoBehaviour {
	float uptime = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// uptime cycles through [0,2); scale goes 1.0 at 0, down to 0.5 at 1, and back to 1.0 at
		// 2.
		uptime += Time.deltaTime;
		uptime = uptime %2;
		float sx =0;
		if(uptime>1)
			sx = 2f*(uptime-1)/4f;
		else
			sx = 2*(1-uptime)/4f;

		transform.localScale = new Vector3(sx+0.5f,sx+0.5f,sx+0.5f);
	}
}
