// Stand-in for the Unity engine: the keys and mouse that the host sets for each frame, and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { A, D, S, W, LeftShift, Mouse0, Mouse1 }

	public static class Input
	{
		// The host sets these before a frame: the keys held, and the mouse in screen pixels.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		// At the start of each frame: a key is down on the first frame it is held.
		internal static void NextFrame()
		{
			down = new HashSet<KeyCode>(held);
			down.ExceptWith(last);
			last = new HashSet<KeyCode>(held);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		// There is no renderer to draw on.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
