// A small stand-in for NGUI's UIButton, written from the game's callers: holds whether it is enabled, and switches its collider to match as NGUI does.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	[SerializeField] bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return mIsEnabled; }
		set
		{
			mIsEnabled = value;
			Collider c = collider;
			if (c != null) c.enabled = value;
		}
	}
}
