// Stands in for the Unity engine's Application (scenes by index and name, streaming progress, browser
// calls printed), PlayerPrefs (kept in the file Engine.PrefsPath names) and WWW (file:// only).
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath { get { return Engine.DataPath; } }
		public static bool isWebPlayer { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.loadedLevel < 0 ? "" : Engine.sceneNames[Engine.loadedLevel]; } }

		/// <summary>Swaps the scene at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			if (Engine.sceneNames.ContainsKey(index)) Engine.pendingLevel = index;
			else Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
		}
		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index >= 0) Engine.pendingLevel = index;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>1 for a registered scene once its stream time (Engine.SetStreamTime) has passed; 0 for an unknown one.</summary>
		public static float GetStreamProgressForLevel(int index) { return Engine.StreamProgress(index); }
		public static float GetStreamProgressForLevel(string name) { return Engine.StreamProgress(Engine.SceneIndex(name)); }
		public static bool CanStreamedLevelBeLoaded(string name) { return GetStreamProgressForLevel(name) == 1; }

		// No browser here: print what it would be asked to do.
		public static void ExternalEval(string script) { Engine.Out.WriteLine("ExternalEval: " + script); }
		public static void OpenURL(string url) { Engine.Out.WriteLine("OpenURL: " + url); }
	}

	/// <summary>Saved as lines "int key=value" / "float key=value", rewritten on each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string path;

		internal static void Load(string file)
		{
			path = file;
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int space = line.IndexOf(' '), eq = line.IndexOf('=');
				if (space < 0 || eq < space) continue;
				string key = line.Substring(space + 1, eq - space - 1), text = line.Substring(eq + 1);
				if (line.StartsWith("int ")) values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (line.StartsWith("float ")) values[key] = float.Parse(text, CultureInfo.InvariantCulture);
			}
		}

		static void Save()
		{
			if (path == null) return;
			var lines = new List<string>();
			foreach (var pair in values)
				lines.Add((pair.Value is int ? "int " : "float ") + pair.Key + "=" + ((System.IFormattable)pair.Value).ToString(null, CultureInfo.InvariantCulture));
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			File.WriteAllLines(path, lines);
		}

		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { values[key] = value; Save(); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	/// <summary>A download: file:// URLs read the file; there is no network, so other URLs end with an error.</summary>
	public class WWW
	{
		public string url { get; private set; }
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public string text { get; private set; }
		public Texture2D texture { get { return new Texture2D(0, 0); } }

		public WWW(string url)
		{
			this.url = url;
			text = "";
			isDone = true;
			if (!url.StartsWith("file://")) { error = "Couldn't resolve host '" + Host(url) + "'"; return; }
			string file = url.Substring("file://".Length);
			while (file.StartsWith("//")) file = file.Substring(1);
			if (File.Exists(file)) text = File.ReadAllText(file);
			else error = "Couldn't open file " + file;
		}

		static string Host(string url)
		{
			int start = url.IndexOf("://");
			string rest = start < 0 ? url : url.Substring(start + 3);
			int slash = rest.IndexOf('/');
			return slash < 0 ? rest : rest.Substring(0, slash);
		}
	}
}
