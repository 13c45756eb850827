/*
 * On the first trigger entry since the last Reset, the bridge is hidden with a chance of
 * rate_percentage in 100, as long as no item invisibility is active, and a spawned broken copy
 * takes its place under the same parent. Reset brings the original bridge back and destroys the
 * copy.
 */
using UnityEngine;

public class BridgeTrigger : MonoBehaviour {
		
		public GameObject bridge;
		public GameObject prefab;
		public int rate_percentage;

		private GameObject breakBridge;
		public BridgeTrigger bridgeTrigger;
		private bool isBroken;
		
		void OnTriggerEnter () {
				if (!isBroken && Random.Range (0, 100) < rate_percentage && !ItemsFactory.factory.IsItemInvisible ()) {
						bridge.SetActive (false);
						breakBridge = (GameObject)Instantiate (prefab);
						breakBridge.transform.position = bridge.transform.position;
						breakBridge.transform.parent = bridge.transform.parent;
						breakBridge.transform.localRotation = Quaternion.identity;
				}		
				// This is set even when the roll fails, so each bridge gets only one chance until
				// Reset.
				isBroken = true;
		}	
	
		public void Reset () {
				if (!bridge.activeSelf) {
						bridge.SetActive (true);
				}
				if (breakBridge != null) {
						Destroy (breakBridge);
						breakBridge = null;
				}	
				isBroken = false;	
		}

	
}
