/*
 * Drops the model from height onto its starting local position along a parabola, then enables
 * normalAttack. Reset hides the model at the top with its attack off, and OnStart shows it so that
 * Update advances the fall each frame.
 */
using UnityEngine;

public class EnemyAppear : MonoBehaviour {	
	
	public GameObject model;
	public GameObject normalAttack;
	public float height;
	public float startSpeed;
	public float gravity;
	
	private Vector3 initPos;
	private float curTime;
	private bool isAppearEnd = true;
	
	void Awake () {
		initPos = model.transform.localPosition;
	}
	
	void Update () {
		if (!CheckAppearEnd ()) {
			curTime += Time.deltaTime;
			// The offset at time t is height + startSpeed·t + gravity·t²/2, so gravity must be
			// negative for the model to land; for example, height 10, startSpeed 0 and gravity -20
			// reach 0 at t = 1.
			float yPos = height + (startSpeed * curTime + gravity * Mathf.Pow (curTime, 2) / 2);
			if (yPos > 0.0f) {			
				model.transform.localPosition = initPos + Vector3.up * yPos;
			} else {
				model.transform.localPosition = initPos;
				isAppearEnd = true;
				normalAttack.SetActive (true);			
			}
		}
	}
	
	void OnDisable () {
		isAppearEnd = true;
		if (model.activeSelf) {
			model.SetActive (false);			
		}	
	}
	
	public void Reset () {
		curTime = 0.0f;
		isAppearEnd = true;
		model.transform.localPosition = initPos + Vector3.up * height;		
		normalAttack.SetActive (false);
		model.SetActive (false);
	}
	
	public void OnStart () {		
		isAppearEnd = false;
		model.SetActive (true);
	}
	
	public bool CheckAppearEnd () {
		return isAppearEnd;	
	}
		
}
