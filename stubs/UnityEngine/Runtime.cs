// Stand-in for the Unity engine, which is not rebuilt: time, screen, touches, immediate-mode GUI,
// application, preferences and log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 1f / 30;
		public static int frameCount { get; internal set; }
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>position is in pixels, origin bottom-left.</summary>
	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
	}

	/// <summary>Rects in pixels, origin top-left. The texts drawn in the last frame are in Engine.Texts.</summary>
	public static class GUI {
		public static GUISkin skin;

		public static void Label(Rect position, string text) => Engine.Texts.Add(text);

		/// <summary>True in the frame in which a touch ends inside the rect.</summary>
		public static bool Button(Rect position, string text) {
			Engine.Texts.Add(text);
			return Input.touches.Any(t => t.phase == TouchPhase.Ended && position.Contains(Point(t)));
		}

		/// <summary>Follows a touch inside the rect: topValue at its top, bottomValue at its bottom.</summary>
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) {
			foreach (Touch touch in Input.touches) {
				Vector2 point = Point(touch);
				if (position.Contains(point))
					return topValue + (point.y - position.y) / position.height * (bottomValue - topValue);
			}
			return value;
		}

		static Vector2 Point(Touch touch) => new Vector2(touch.position.x, Screen.height - touch.position.y);
	}

	/// <summary>What the engine would load or open goes to the log.</summary>
	public static class Application {
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Engine.Log.Add("load level " + name);
		}

		public static void OpenURL(string url) => Engine.Log.Add("open URL " + url);

		public static void Quit() => Engine.Log.Add("quit");
	}

	/// <summary>Kept in memory, across scenes.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	public static class Handheld {
		public static void StartActivityIndicator() => Engine.Log.Add("activity indicator started");
	}

	public static class Debug {
		public static void Log(object message) => Engine.Log.Add(message + "");

		public static void LogError(object message) => Engine.Log.Add("error: " + message);
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type type;

		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
