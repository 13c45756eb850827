// Part of the plain stand-in for the Unity engine: the keys the game's scripts ask Input about, with Unity's numbers.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		A = 97,
		D = 100,
		I = 105,
		J = 106,
		S = 115,
		W = 119,
		Keypad0 = 256,
		Keypad1 = 257,
		Keypad2 = 258,
		Keypad3 = 259,
		// The arrows feed the "Horizontal" axis, as in Unity's default input settings.
		RightArrow = 275,
		LeftArrow = 276,
	}
}
