// Part of the plain stand-in for the Unity engine: keys, mouse and tilt, all set by the host, no touches, and an axis that follows the keys.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly bool[] mouseHeld = new bool[3];
		static readonly bool[] mouseDown = new bool[3];
		static readonly bool[] mouseUp = new bool[3];

		// ---- what the scripts read ----

		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && mouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && mouseUp[button]; }

		// In screen pixels, (0,0) at the bottom left; set by the host.
		public static Vector3 mousePosition { get; set; }

		// The device's tilt in g; set by the host (zero: the device lies flat).
		public static Vector3 acceleration { get; set; }

		// "Horizontal" follows the held keys (arrows and A/D) without smoothing; any other axis is 0.
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
			return 0f;
		}

		// No finger is on the screen: the host plays with keys and the mouse.
		public static Touch[] touches { get { return new Touch[0]; } }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// ---- what the host sets ----

		public static void PressKey(KeyCode key)
		{
			if (keysHeld.Add(key)) keysDown.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			keysHeld.Remove(key);
		}

		// Button 0 is the left one. Going down or up shows in GetMouseButtonDown/Up for this frame.
		public static void SetMouseButton(int button, bool pressed)
		{
			if (mouseHeld[button] == pressed) return;
			mouseHeld[button] = pressed;
			if (pressed) mouseDown[button] = true; else mouseUp[button] = true;
		}

		// Lets go of everything: keys, buttons, tilt, pointer.
		public static void ResetAll()
		{
			keysHeld.Clear(); keysDown.Clear();
			for (int i = 0; i < 3; i++) mouseHeld[i] = mouseDown[i] = mouseUp[i] = false;
			acceleration = Vector3.zero;
			mousePosition = Vector3.zero;
		}

		// Called by the frame loop at the end of each frame: the Down and Up of this frame are over.
		public static void EndFrame()
		{
			keysDown.Clear();
			for (int i = 0; i < 3; i++) mouseDown[i] = mouseUp[i] = false;
		}
	}
}
