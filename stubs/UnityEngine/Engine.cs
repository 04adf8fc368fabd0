// Stand-in for the Unity player, which does not run here and is not rebuilt: the running scene, the
// player loop that sends the scripts their messages, and the engine services that the scripts
// call. host/ drives it. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	/// <summary>
	/// The player loop. Not Unity's API: the host's way in.
	/// </summary>
	internal static class Engine {
		/// <summary>
		/// The build settings: the scenes in build order, each with the code that builds it.
		/// </summary>
		internal static (string name, Action build)[] scenes;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int loaded, pending = -1;
		/// <summary>
		/// A touch in screen pixels from the top left, for this frame's GUI.Button calls.
		/// </summary>
		internal static Vector3? tap;
		internal static bool quit;

		internal static void Load(int index) {
			loaded = index;
			pending = -1;
			objects = new List<GameObject>();
			scenes[index].build();
			foreach (var component in objects.SelectMany(o => o.components).ToList()) {
				Send(component, "Awake");
			}
		}

		/// <summary>
		/// Start before a behaviour's first Update, then Update and OnGUI for the behaviours that
		/// are enabled on active objects; a scene load asked for completes at the end. Returns
		/// whether one did.
		/// </summary>
		internal static bool Frame() {
			foreach (var behaviour in Live().Where(b => !b.started)) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (var behaviour in Live()) {
				Send(behaviour, "Update");
			}
			foreach (var behaviour in Live()) {
				Send(behaviour, "OnGUI");
			}
			tap = null;
			if (pending < 0) {
				return false;
			}
			Load(pending);
			return true;
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		/// <summary>
		/// Calls the message method of that name, whatever its access, as Unity does.
		/// </summary>
		internal static void Send(Component component, string message, params object[] args) {
			component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Application {
		public static int loadedLevel => Engine.loaded;

		public static void LoadLevel(string name) {
			SceneManager.LoadScene(name);
		}

		public static void LoadLevel(int index) {
			SceneManager.LoadScene(index);
		}

		/// <summary>
		/// There is no browser here: the address is printed.
		/// </summary>
		public static void OpenURL(string url) {
			Console.WriteLine("Open URL: " + url);
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 640;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Save writes the prefs to playerprefs.txt in the working folder, a key=value a line, and the
	/// next start of the program reads them back. A missing key reads 0 or "".
	/// </summary>
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		internal static readonly Dictionary<string, string> values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;

		public static void SetInt(string key, int value) {
			values[key] = value.ToString();
		}

		public static string GetString(string key) => values.GetValueOrDefault(key, "");

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// Finds the scene by name without regard to case, as Unity does. It loads at the end of the
		/// frame.
		/// </summary>
		public static void LoadScene(string sceneName) {
			LoadScene(Array.FindIndex(Engine.scenes, s => string.Equals(s.name, sceneName, StringComparison.OrdinalIgnoreCase)));
		}

		public static void LoadScene(int sceneBuildIndex) {
			Engine.pending = sceneBuildIndex;
		}
	}
}
