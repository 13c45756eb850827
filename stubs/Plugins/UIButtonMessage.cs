// A small stand-in for NGUI's UIButtonMessage: the scene's wiring of a button to its handler. A click on the button's
// collider (NGUI's UICamera sends it OnClick) calls functionName on target with the button's GameObject, as NGUI does.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && !string.IsNullOrEmpty(functionName))
			(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
