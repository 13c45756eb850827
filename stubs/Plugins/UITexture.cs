// A small stand-in for NGUI's UITexture, written from the game's callers: holds the texture set on it.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}
