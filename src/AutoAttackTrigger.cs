/*
 * Makes the player attack on entry when auto attack is on.
 */
using UnityEngine;

public class AutoAttackTrigger : MonoBehaviour
{

    void OnTriggerEnter ()
    {
        if (Player.self.openAutoAttack) {
            Player.self.attack ();
        }
    }
}
