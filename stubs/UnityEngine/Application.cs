// Stand-in for UnityEngine.Application, Screen, PlayerPrefs, SystemLanguage and RuntimePlatform (Unity engine):
// settings from the host, a mobile platform, and PlayerPrefs kept in a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English = 10, Korean = 23 }
	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		/// <summary>
		/// Each read creates the folder if it is missing.
		/// </summary>
		public static string persistentDataPath { get { Directory.CreateDirectory(Engine.PersistentDataPath); return Engine.PersistentDataPath; } }
		public static SystemLanguage systemLanguage => Engine.Language;
		/// <summary>
		/// This is always Android, whatever the host runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string bundleIdentifier => "com.example.program";
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
		/// <summary>
		/// Nothing closes here; the host reads Engine.QuitRequested.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
		static string File => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static string GetString(string key, string def = "") => prefs.TryGetValue(key, out string v) ? v : def;
		/// <summary>
		/// Unlike Unity, every set rewrites the whole file at once, and a null value is stored as
		/// empty.
		/// </summary>
		public static void SetString(string key, string value) { prefs[key] = value ?? ""; Save(); }

		public static void Save() =>
			System.IO.File.WriteAllLines(File, prefs.Select(p => Escape(p.Key) + "=" + Escape(p.Value)));

		internal static void Load()
		{
			prefs.Clear();
			if (!System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File))
			{
				int i = line.IndexOf('=');
				if (i > 0) prefs[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
			}
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e");

		static string Unescape(string s)
		{
			var b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
			}
			return b.ToString();
		}
	}
}
