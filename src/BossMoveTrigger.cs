/*
 * Receives trigger-enter messages and does nothing with them.
 */
using UnityEngine;

public class BossMoveTrigger : MonoBehaviour
{

	void OnTriggerEnter ()
	{
	}
}
