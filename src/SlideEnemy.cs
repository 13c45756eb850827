/*
 * EnablePrefab replaces this object with a spawned copy of deadPrefab that has the same transform
 * and parent, and hides itself. DisablePrefab destroys that copy and shows this object again.
 */
using UnityEngine;

public class SlideEnemy : MonoBehaviour {

	public GameObject deadPrefab;
	private GameObject enemyDead;

	public void EnablePrefab() {
		enemyDead = Instantiate(deadPrefab) as GameObject;
		enemyDead.transform.position = transform.position;
		enemyDead.transform.rotation = transform.rotation;
		enemyDead.transform.localScale = transform.localScale;
		enemyDead.transform.parent = transform.parent;
		gameObject.SetActive(false);
	}

	public void DisablePrefab() {
		if (enemyDead != null) {
			Destroy(enemyDead);
			enemyDead = null;
		}
		gameObject.SetActive(true);

	}

}
