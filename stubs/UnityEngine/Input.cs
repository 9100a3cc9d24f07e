// Stand-in for the Unity engine: touches, mouse, screen and the main camera, all set by the host.
namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch[] touches = new Touch[0];
		static bool held;
		static bool pressed;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		// True only in the frame the button went down.
		public static bool GetMouseButtonDown(int button)
		{
			return pressed;
		}

		// The host's calls: the fingers on the screen, and the mouse.
		public static void SetTouches(params Touch[] fingers)
		{
			touches = fingers;
		}

		public static void SetMouse(Vector3 position, bool buttonHeld)
		{
			pressed = buttonHeld && !held;
			held = buttonHeld;
			mousePosition = position;
		}

		internal static void EndFrame()
		{
			pressed = false;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	// An orthographic camera looking along z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The enabled camera on the object tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				Camera camera = go == null ? null : go.GetComponent<Camera>();
				return camera != null && camera.enabled ? camera : null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3((d.x / HalfWidth + 1) * Screen.width / 2, (d.y / orthographicSize + 1) * Screen.height / 2, d.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3((position.x * 2 / Screen.width - 1) * HalfWidth, (position.y * 2 / Screen.height - 1) * orthographicSize, 0);
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}
}
