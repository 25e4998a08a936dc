// Stand-in for UnityEngine's static services: Time, Screen, Input, Application, PlayerPrefs (kept in
// a plain text file), Resources (the placeholder art in the game's Resources folder), Debug and WWW.
// The host feeds input and time through StandIn.Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get { return Engine.Pointer; } }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.PointerDown; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.PointerDown && !Engine.PointerWasDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Engine.PointerDown && Engine.PointerWasDown; }
		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
		public static int touchCount { get { return Engine.Touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.Touches[index]; }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.SceneName; } }
		/// <summary>Loads the named scene on the next frame; names match without regard to case.</summary>
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void OpenURL(string url)
		{
			Engine.OpenedUrls.Add(url);
			Engine.Print("[url] " + url);
		}
		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Print("[quit]");
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		/// <summary>The file the values are kept in; null keeps them in memory only.</summary>
		public static string FilePath;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) values = Read(FilePath);
				return values;
			}
		}

		internal static void Reset(string path)
		{
			FilePath = path;
			values = null;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		internal static IEnumerable<string> Keys() { return Values.Keys.OrderBy(k => k, StringComparer.Ordinal).ToList(); }

		/// <summary>One value a line: type, key and value, tab separated, with \, tab and newline escaped.</summary>
		public static void Save()
		{
			if (FilePath == null) return;
			var sb = new StringBuilder();
			foreach (var kv in Values.OrderBy(k => k.Key, StringComparer.Ordinal))
				sb.Append(kv.Value is int ? "int" : "string").Append('\t').Append(Escape(kv.Key)).Append('\t')
					.Append(Escape(kv.Value.ToString())).Append('\n');
			File.WriteAllText(FilePath, sb.ToString());
		}

		static Dictionary<string, object> Read(string path)
		{
			var d = new Dictionary<string, object>();
			if (path == null || !File.Exists(path)) return d;
			foreach (string line in File.ReadAllLines(path)) {
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				int i;
				if (f[0] == "int" && int.TryParse(f[2], out i)) d[Unescape(f[1])] = i;
				else if (f[0] == "string") d[Unescape(f[1])] = Unescape(f[2]);
			}
			return d;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
				} else sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		/// <summary>The folder of placeholder art; the game's build copies its Resources folder beside it.</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>
		/// An empty .wav is an AudioClip, an empty .png a Texture2D, and a .prefab a GameObject whose file
		/// names one component type a line. Null for a name that isn't there.
		/// </summary>
		public static Object Load(string name)
		{
			Object o;
			if (loaded.TryGetValue(name, out o)) return o;
			string file = Directory.Exists(Folder)
				? Directory.GetFiles(Folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name) : null;
			if (file == null) return null;
			switch (Path.GetExtension(file)) {
				case ".wav": o = new AudioClip(); break;
				case ".png": o = new Texture2D(); break;
				case ".prefab": o = Prefab(file); break;
				default: return null;
			}
			o.name = name;
			loaded[name] = o;
			return o;
		}

		static GameObject Prefab(string file)
		{
			Engine.CreatingAsset = true;
			try {
				var go = new GameObject();
				foreach (string line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
					go.AddComponent(Type.GetType("UnityEngine." + line, true));
				return go;
			} finally {
				Engine.CreatingAsset = false;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) { Application.LoadLevel(name); }
	}
}
