/*
 * Component holding three inspector-assigned GameObjects, with no behavior of its own.
 */
using UnityEngine;

public class EnemyDeadMode : MonoBehaviour
{
		public GameObject groundAniDead;
		public GameObject groundDead;
		public GameObject jumpDead;
}
