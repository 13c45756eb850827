/*
 * Pushes the rig body with Player.self.deathForce every frame for about 0.3 seconds after each
 * enable.
 */
using UnityEngine;

public class RagdollController : MonoBehaviour{
    public Rigidbody rig;
    private float forceTime = 0;
	void Update () {
        if (forceTime < 0) {
            return;
        }

        forceTime -= Time.deltaTime;
        rig.AddForce(Player.self.deathForce);
	}

    void OnEnable() {
        forceTime = 0.3f;
    }
}
