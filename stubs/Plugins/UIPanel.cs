// A small stand-in for NGUI's UIPanel, written from the game's callers: a component to find, with its depth and the alpha TweenAlpha moves when no widget is there.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;

	// The panel's drawing order among panels.
	public int depth;

	// Clamped to 0..1, as NGUI does.
	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}
