// One launch of the game for a test: Host, Assembly-CSharp and Stubs loaded fresh into their own
// context (every game static starts anew), playing commands through the host's Session.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class GameRun
{
	static readonly string Dir = Path.GetDirectoryName(typeof(GameRun).Assembly.Location);

	readonly StringWriter log = new StringWriter();
	readonly object session;
	readonly MethodInfo run;
	readonly Assembly stubs, game;

	/// <summary>
	/// A new launch with PlayerPrefs in prefsFile (a new temp file when null).
	/// </summary>
	public GameRun(string prefsFile = null)
	{
		PrefsFile = prefsFile ?? NewPrefsFile();
		GameContext context = new GameContext();
		Assembly host = context.LoadFromAssemblyName(new AssemblyName("Host"));
		stubs = context.LoadFromAssemblyName(new AssemblyName("Stubs"));
		game = context.LoadFromAssemblyName(new AssemblyName("Assembly-CSharp"));
		Type type = host.GetType("Session");
		session = Activator.CreateInstance(type, PrefsFile, log);
		run = type.GetMethod("Run");
	}

	public string PrefsFile { get; private set; }

	/// <summary>All output so far.</summary>
	public string Log { get { return log.ToString(); } }

	// The game's three assemblies come fresh from the test folder; the rest is shared.
	class GameContext : AssemblyLoadContext
	{
		public GameContext() : base("game", true) { }

		protected override Assembly Load(AssemblyName name)
		{
			if (name.Name != "Host" && name.Name != "Assembly-CSharp" && name.Name != "Stubs")
				return null;
			return LoadFromAssemblyPath(Path.Combine(Dir, name.Name + ".dll"));
		}
	}

	public static string NewPrefsFile()
	{
		string dir = Path.Combine(Path.GetTempPath(), "toy-car-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return Path.Combine(dir, "prefs.txt");
	}

	/// <summary>Runs one or more command lines; returns what they printed.</summary>
	public string Run(params string[] commands)
	{
		int start = log.GetStringBuilder().Length;
		foreach (string c in commands)
			run.Invoke(session, new object[] { c });
		return log.ToString().Substring(start);
	}

	/// <summary>The active game object of that name (as dynamic), or null.</summary>
	public dynamic Find(string name)
	{
		return stubs.GetType("UnityEngine.GameObject").GetMethod("Find").Invoke(null, new object[] { name });
	}

	/// <summary>A type of the stand-ins or the game, by name.</summary>
	public Type Type(string name)
	{
		return stubs.GetType(name) ?? stubs.GetType("UnityEngine." + name) ?? game.GetType(name);
	}

	/// <summary>A static field or property of a type in the game or the stand-ins.</summary>
	public object Static(string type, string member)
	{
		Type t = Type(type);
		FieldInfo f = t.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
		return f != null ? f.GetValue(null) : t.GetProperty(member).GetValue(null);
	}
}
