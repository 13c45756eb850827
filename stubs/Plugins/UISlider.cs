// A small stand-in for NGUI's UISlider, written from the game's callers: holds its value.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] protected float mValue = 1f;

	// Clamped to 0..1, as NGUI does.
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}
