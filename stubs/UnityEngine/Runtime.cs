// Plain stand-in for the Unity engine (not Unity itself): game time, touch and key input, scene
// loading and the saved preferences.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static Touch[] frameTouches = new Touch[0];
		internal static List<KeyCode> frameKeys = new List<KeyCode>();

		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static int touchCount { get { return frameTouches.Length; } }

		public static bool GetKeyDown(KeyCode key) {
			return frameKeys.Contains(key);
		}
	}

	public static class Application {
		// The running scene is replaced at the end of the frame.
		public static void LoadLevel(int index) {
			Host.pending = index;
		}

		public static void Quit() {
			Host.quit = true;
		}
	}

	// Kept as key=value lines in a file of the working folder, read back on first use.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int split = line.IndexOf('=');
						if (split > 0) values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
					}
				}
				return values;
			}
		}

		public static int GetInt(string key) {
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (var pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
