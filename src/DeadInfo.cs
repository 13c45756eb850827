/*
 * Serializable launch settings: flySpeed defaults to 300 along direction (1, 0.8, 1.8).
 */
using UnityEngine;

[System.Serializable]
public class DeadInfo
{
		public float flySpeed = 300f;
		public Vector3 direction = new Vector3 (1.0f, 0.8f, 1.8f);
}
