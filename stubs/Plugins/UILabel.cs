// A small stand-in for NGUI's UILabel, written from the game's callers: holds its text and effect colour.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] Color mEffectColor = Color.black;

	public string text { get { return mText; } set { mText = value; } }

	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }
}
