/*
 * Re-enables its own GameObject whenever it gets disabled, so it stays active.
 */
using UnityEngine;

public class BookControl : MonoBehaviour {
	
	void OnDisable(){
        gameObject.SetActive(true);
	}
	
}
