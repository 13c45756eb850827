/*
 * On trigger entry, copies this zone's acceleration and jump flag onto the player, replacing the
 * previous values.
 */
using UnityEngine;

public class SplineAcceleration : MonoBehaviour {
	public float acceleration;
	public bool canJump;

	public void OnTriggerEnter()
	{
		Player.self.naviAcceleration = acceleration;
		Player.self.naviCanJump = canJump;
	}
}
