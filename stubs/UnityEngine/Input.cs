// Stands in for the Unity engine's input: it reads the state that the engine's part sets with Press,
// Release and SetAxis.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		// Each held button, key or mouse button, with the frame that it went down on.
		static readonly Dictionary<string, int> held = new Dictionary<string, int>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetButton(string buttonName) => held.ContainsKey(buttonName);
		public static bool GetButtonDown(string buttonName) => held.TryGetValue(buttonName, out int frame) && frame == Engine.frameCount;
		public static bool GetKeyDown(KeyCode key) => GetButtonDown("key " + key);
		public static bool GetMouseButtonDown(int button) => GetButtonDown("mouse " + button);

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		/// <summary>
		/// Holds the button down from the next frame on; that frame alone sees it go down.
		/// </summary>
		public static void Press(string buttonName) => held.TryAdd(buttonName, Engine.frameCount);
		public static void Press(KeyCode key) => Press("key " + key);
		public static void PressMouse(int button) => Press("mouse " + button);

		public static void Release(string buttonName) => held.Remove(buttonName);
		public static void Release(KeyCode key) => Release("key " + key);
		public static void ReleaseMouse(int button) => Release("mouse " + button);

		internal static void Clear()
		{
			axes.Clear();
			held.Clear();
		}
	}
}
