/*
 * Component that ReverseEnemyManager enables in place of ReverseEnemy; both of its methods are
 * empty.
 */
using UnityEngine;

public class ReverseEnemyDrop : MonoBehaviour {

	private void Start() {
	}
	
	private void FixedUpdate() {
	
	}

}
