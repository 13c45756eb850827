/*
 * Component holding two inspector-set strings, with no behavior of its own.
 */
using UnityEngine;

public class DeadMode : MonoBehaviour
{
		public string fallDead;
		public string hitWallDead;
}
