// Does Unity's part for one run: registers the scenes, loads scene 0 and plays typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class Session
{
	TextWriter output;

	public Session(string prefsFile, TextWriter output)
	{
		this.output = output;
		Engine.Out = output;
		Engine.DataPath = FindData();
		Engine.PrefsPath = prefsFile;
		Engine.RegisterScene(0, "Preload", MenuScenes.BootScene);
		Engine.RegisterScene(1, "newMenuMain", MenuScenes.MenuScene);
		Engine.RegisterScene(14, "NameRoll", MenuScenes.NameRollScene);
		Engine.RegisterScene(15, "Transition", MenuScenes.TransitionScene);
		// Streamed from launch, as in the web player: the menu at once, the loading screen and the
		// levels a few seconds later, so both progress bars show.
		Engine.SetStreamTime("newMenuMain", 0.5f);
		Engine.SetStreamTime("Transition", 7);
		for (int i = 1; i <= 12; i++) {
			Engine.RegisterScene(i + 1, "Scene" + i, LevelScene.Build);
			Engine.SetStreamTime("Scene" + i, 9);
		}
		Engine.LoadScene(0);
	}

	// The repo's data/ folder: the nearest holding UI/country.xml above the program (or, for a build
	// kept elsewhere, above the working folder or this source file).
	static string FindData([CallerFilePath] string source = "")
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), Path.GetDirectoryName(source) })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "data", "UI", "country.xml")))
					return Path.Combine(d.FullName, "data");
		throw new DirectoryNotFoundException("data/UI/country.xml not found above " + AppContext.BaseDirectory);
	}

	/// <summary>
	/// Runs one command line (see the README); a key may be a chord like LeftControl+G.
	/// </summary>
	public void Run(string line)
	{
		int hash = line.IndexOf('#');
		if (hash >= 0)
			line = line.Substring(0, hash);
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		float x;
		try {
			switch (w[0]) {
			case "wait": Frames(Seconds(w[1])); break;
			case "press": Keys(w[1], true); Frames(1); Keys(w[1], false); Frames(1); break;
			case "hold": Keys(w[1], true); Frames(Seconds(w[2])); Keys(w[1], false); Frames(1); break;
			case "click": Click(Find(w)); break;
			case "point": if (float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) Point(new Vector3(x, Number(w[2]), 0)); else Point(ScreenPoint(Find(w))); break;
			case "screen": Screen(); break;
			case "prefs": if (File.Exists(Engine.PrefsPath)) output.Write(File.ReadAllText(Engine.PrefsPath)); break;
			default: output.WriteLine("unknown command: " + w[0]); break;
			}
		} catch (Exception e) {
			output.WriteLine("error: " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
		}
		output.Flush();
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static int Seconds(string s)
	{
		return (int)Math.Round(Number(s) * 60);
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	static void Keys(string chord, bool down)
	{
		foreach (string k in chord.Split('+'))
			Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), k, true), down);
	}

	// `NAME` or `NAME N`: the first, or the Nth, active object of that name (clones share one).
	static GameObject Find(string[] w)
	{
		int n = w.Length > 2 ? int.Parse(w[2]) : 1;
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (t.name == w[1] && --n == 0)
				return t.gameObject;
		throw new ArgumentException("no active object " + w[1] + (w.Length > 2 ? " " + w[2] : ""));
	}

	// A button gets a press and a tap; anything else a left click at its point on the main camera.
	static void Click(GameObject go)
	{
		UIButton button = go.GetComponent<UIButton>();
		if (button != null) {
			POINTER_INFO ptr = new POINTER_INFO();
			ptr.evt = POINTER_INFO.INPUT_EVENT.PRESS;
			button.OnInput(ref ptr);
			ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
			button.OnInput(ref ptr);
			Frames(1);
			return;
		}
		Point(Camera.main.WorldToScreenPoint(go.transform.position));
		Input.SetMouseButton(0, true);
		Frames(1);
		Input.SetMouseButton(0, false);
		Frames(2);
	}

	static void Point(Vector3 p)
	{
		Input.SetMousePosition(p);
		Frames(1);
	}

	// The object's point on the main camera, or on the first camera that has it in view.
	static Vector3 ScreenPoint(GameObject go)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		if (!InView(p))
			foreach (Camera c in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
				if (InView(c.WorldToScreenPoint(go.transform.position)))
					return c.WorldToScreenPoint(go.transform.position);
		return p;
	}

	static bool InView(Vector3 p)
	{
		return p.z > 0 && p.x >= 0 && p.y >= 0 && p.x <= UnityEngine.Screen.width && p.y <= UnityEngine.Screen.height;
	}

	// The scene's name, each active label as NAME: text, what a camera shows, and what plays.
	void Screen()
	{
		output.WriteLine("scene: " + Application.loadedLevelName);
		foreach (SpriteText t in UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)))
			if (t.enabled)
				output.WriteLine(t.name + ": " + t.Text);
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			if (t.enabled)
				output.WriteLine(t.name + ": " + t.text);
		string shown = "shown:", playing = "playing:";
		foreach (Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
			if (r.enabled && Seen(r.transform.position)) {
				string look = Look(r);
				shown += " " + r.name + (look == "" ? "" : " (" + look + ")");
			}
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
			if (a.isPlaying && a.clip != null)
				playing += " " + a.clip.name;
		output.WriteLine(shown);
		output.WriteLine(playing + " (volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture) + ")");
	}

	// In view of an enabled camera.
	static bool Seen(Vector3 position)
	{
		foreach (Camera c in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
			if (c.enabled && InView(c.WorldToScreenPoint(position)))
				return true;
		return false;
	}

	// The first main texture among the renderer's materials, else its material's name.
	static string Look(Renderer r)
	{
		foreach (Material m in r.materials)
			if (m != null && m.mainTexture != null)
				return m.mainTexture.name;
		return r.material == null ? "" : r.material.name;
	}
}
