// The game's start: reads typed commands from standard input and plays them (see Session).
using System;
using System.IO;

public static class Program
{
	/// <summary>
	/// `--prefs FILE` keeps PlayerPrefs in FILE (default ~/.toy-car-racing/prefs.txt).
	/// </summary>
	public static void Main(string[] args)
	{
		string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".toy-car-racing", "prefs.txt");
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--prefs")
				prefs = args[i + 1];
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefs)));

		Session session = new Session(prefs, Console.Out);
		string line;
		while ((line = Console.In.ReadLine()) != null)
			session.Run(line);
	}
}
