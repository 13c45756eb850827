// A small stand-in for NGUI's TweenAlpha, written from the game's callers: moves the alpha of the widget (else the panel) on its GameObject.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIWidget mWidget;
	UIPanel mPanel;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float a = Mathf.Lerp(from, to, factor);
		if (mWidget == null && mPanel == null)
		{
			mWidget = GetComponent<UIWidget>();
			if (mWidget == null) mPanel = GetComponent<UIPanel>();
			if (mWidget == null && mPanel == null) mWidget = GetComponentInChildren<UIWidget>();
		}
		if (mWidget != null) mWidget.alpha = a;
		else if (mPanel != null) mPanel.alpha = a;
	}
}
