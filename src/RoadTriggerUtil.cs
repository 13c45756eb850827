/*
 * Re-enables its collider on enable, and marks the road section two levels up as used once its
 * "end" trigger is entered.
 */
using UnityEngine;

public class RoadTriggerUtil : MonoBehaviour {
	void OnEnable(){
		collider.enabled = true;
	}

	void OnTriggerEnter(){
		if (transform.CompareTag ("end")) {
			RoadUtil road = transform.parent.parent.GetComponent<RoadUtil>();
			if(!road.isRoadUsed){
				road.isRoadUsed = true;
			}
		}
	}
}
