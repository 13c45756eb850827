// A small stand-in for NGUI's TweenWidth, written from the game's callers: moves a UIWidget's width from `from` to `to`.
using UnityEngine;

public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;

	UIWidget mWidget;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (mWidget == null) mWidget = GetComponent<UIWidget>();
		if (mWidget != null) mWidget.width = Mathf.RoundToInt(from * (1f - factor) + to * factor);
	}

	// Tweens widget's width from what it is to width over duration seconds.
	public static TweenWidth Begin(UIWidget widget, float duration, int width)
	{
		TweenWidth comp = Begin<TweenWidth>(widget.gameObject, duration);
		comp.mWidget = widget;
		comp.from = widget.width;
		comp.to = width;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}
