// A small stand-in for NGUI's UIScrollBar, written from the game's callers: a UISlider (as the callers hold it) with a bar size.
using UnityEngine;

public class UIScrollBar : UISlider
{
	[SerializeField] float mSize = 1f;

	// Clamped to 0..1, as NGUI does.
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
