// Stand-in for the Unity engine's input and screen (namespace UnityEngine): one finger and the
// Escape key, which the host sets, and the screen's size. Not Unity's code.

namespace UnityEngine {

	public enum KeyCode {
		Escape
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		static bool _escape;

		/// <summary>
		/// The mouse button 0 follows the finger.
		/// </summary>
		public static bool GetMouseButton(int button) {
			return button == 0 && touches.Length > 0 && touches[0].phase < TouchPhase.Ended;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key == KeyCode.Escape && _escape;
		}

		public static void TouchDown(float x, float y) {
			SetTouch(x, y, TouchPhase.Began);
		}

		public static void TouchMove(float x, float y) {
			SetTouch(x, y, TouchPhase.Moved);
		}

		public static void TouchUp() {
			SetTouch(mousePosition.x, mousePosition.y, TouchPhase.Ended);
		}

		public static void TouchCancel() {
			SetTouch(mousePosition.x, mousePosition.y, TouchPhase.Canceled);
		}

		/// <summary>
		/// The Back key, down for the next frame.
		/// </summary>
		public static void PressEscape() {
			_escape = true;
		}

		static void SetTouch(float x, float y, TouchPhase phase) {
			mousePosition = new Vector3(x, y, 0.0f);
			Touch touch = new Touch();
			touch.position = new Vector2(x, y);
			touch.phase = phase;
			touches = new Touch[] { touch };
		}

		/// <summary>
		/// After each frame a new or moved finger is held still, a lifted or cancelled one is gone
		/// and the key is up.
		/// </summary>
		internal static void EndFrame() {
			_escape = false;
			if (touches.Length == 0)
				return;
			if (touches[0].phase >= TouchPhase.Ended)
				touches = new Touch[0];
			else
				touches[0].phase = TouchPhase.Stationary;
		}

		internal static void Clear() {
			touches = new Touch[0];
			_escape = false;
		}
	}

	public struct Resolution {
		public int width;
		public int height;
	}

	public static class Screen {
		public static int width;
		public static int height;
		public static Resolution currentResolution;
	}
}
