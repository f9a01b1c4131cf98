/*
 * Stand-in for the Unity engine: PlayerPrefs, Time, Screen, Input and Debug. PlayerPrefs keeps its
 * keys in a plain text file, one "key=value" a line, at the path that the PLAYERPREFS_FILE
 * environment variable names (PlayerPrefs.txt in the working folder by default), so a save
 * outlives the run. Input is fed by the start for the next frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, int> values;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (File.Exists(Path)) {
						foreach (var line in File.ReadAllLines(Path)) {
							int at = line.LastIndexOf('=');
							if (at > 0) { values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1)); }
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key) {
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
			Write();
		}

		public static void DeleteAll() {
			Values.Clear();
			Write();
		}

		static void Write() {
			File.WriteAllLines(Path, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		/// <summary>Drops what is in memory, as the end of a run does; the next read loads the file.</summary>
		internal static void Forget() { values = null; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		static readonly HashSet<int> nextDowns = new HashSet<int>(), nextUps = new HashSet<int>(), held = new HashSet<int>();

		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return held.Contains(button); }

		/// <summary>Fed by the start: the key goes down in the next frame.</summary>
		public static void PressKey(KeyCode key) { nextKeys.Add(key); }

		/// <summary>Fed by the start: the pointer moves now; a button goes down or up in the next frame.</summary>
		public static void Mouse(Vector3 position, int button = -1, bool down = false) {
			mousePosition = position;
			if (button >= 0) { (down ? nextDowns : nextUps).Add(button); }
		}

		internal static void BeginFrame() {
			Move(nextKeys, keys);
			held.UnionWith(nextDowns);
			held.ExceptWith(nextUps);
			nextDowns.Clear();
			nextUps.Clear();
		}

		internal static void EndFrame() {
			keys.Clear();
		}

		internal static void Clear() {
			EndFrame();
			nextKeys.Clear();
			nextDowns.Clear();
			nextUps.Clear();
			held.Clear();
			mousePosition = Vector3.zero;
		}

		static void Move<T>(HashSet<T> from, HashSet<T> to) {
			to.UnionWith(from);
			from.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public class WaitForSeconds {
		public WaitForSeconds(float seconds) { }
	}
}
