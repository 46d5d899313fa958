// Stand-in for UnityEngine.Input, Touch, TouchPhase, KeyCode and Camera (Unity engine): touches, mouse and keys that the host
// queues through Engine.Touch/Press/Release/KeyDown; screen and world coordinates are the same.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Mouse0 = 323 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static List<(int kind, Vector2 pos)> queue = new List<(int, Vector2)>();
		internal static HashSet<KeyCode> queuedKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Touch[] now = new Touch[0];
		static Vector3 mouse;
		static bool held, upNext;
		static GameObject pressed;

		public static int touchCount => now.Length;
		public static Touch[] touches => (Touch[])now.Clone();
		public static Vector3 mousePosition => mouse;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		internal static void Reset()
		{
			queue.Clear(); queuedKeys.Clear(); keys.Clear();
			now = new Touch[0];
			mouse = Vector3.zero;
			held = upNext = false;
			pressed = null;
		}

		static void Set(TouchPhase phase) => now = new[] { new Touch { position = mouse, phase = phase } };

		// the input part of a frame: last frame's tap ends, a held press drags, then the queued actions happen
		internal static void Frame()
		{
			keys = queuedKeys;
			queuedKeys = new HashSet<KeyCode>();
			now = new Touch[0];
			if (upNext) { upNext = false; MouseUp(); Set(TouchPhase.Ended); }
			else if (held) { Set(TouchPhase.Stationary); if (pressed != null && pressed.Live) Engine.Deliver(pressed, "OnMouseDrag", null); }
			foreach (var (kind, pos) in queue.ToList())
			{
				if (kind == 2)
				{
					if (held || upNext) { MouseUp(); Set(TouchPhase.Ended); }
					held = upNext = false;
					continue;
				}
				mouse = pos;
				Set(TouchPhase.Began);
				held = kind == 1;
				upNext = kind == 0;
				pressed = Physics2D.At(pos, Physics2D.DefaultRaycastLayers)?.go;
				if (pressed != null) Engine.Deliver(pressed, "OnMouseDown", null);
			}
			queue.Clear();
		}

		static void MouseUp()
		{
			GameObject p = pressed;
			pressed = null;
			if (p != null && !p.dead) Engine.Deliver(p, "OnMouseUp", null);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main =>
			Engine.Objects(false).Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>
		/// Returns the point unchanged, unlike Unity, which maps screen pixels through the camera's
		/// projection into world space.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
	}
}
