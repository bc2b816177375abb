using System;
using System.IO;
using System.Reflection;

/// <summary>
/// Runs the player in this process on typed commands, as a user types them. Each game starts the
/// program afresh, with its own prefs file unless one is given.
/// </summary>
class Game
{
	readonly StringWriter output = new StringWriter();
	readonly Session session;
	public readonly string Prefs;

	public Game(string options = "", string prefs = null)
	{
		// A new process would work the platform out afresh.
		typeof(Platforms).GetField("platformCalculated", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		Prefs = prefs ?? Path.GetTempFileName();
		string[] args = (options + " --prefs " + Prefs).Split(' ', StringSplitOptions.RemoveEmptyEntries);
		session = new Session(output, args, 7);
	}

	/// <summary>
	/// A game whose prefs file starts with these lines ("Level25=1", "loadlevel=3").
	/// </summary>
	public static Game WithPrefs(string options, params string[] lines)
	{
		string prefs = Path.GetTempFileName();
		File.WriteAllLines(prefs, lines);
		return new Game(options, prefs);
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public string Do(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
			if (!session.Run(command)) break;
		return output.ToString().Substring(from);
	}

	/// <summary>
	/// What "show" prints now.
	/// </summary>
	public string Show() { return Do("show"); }

	public string Saved() { return File.ReadAllText(Prefs); }

	/// <summary>
	/// From the splash straight into the Play scene at the level the prefs name, past any tutorial page.
	/// </summary>
	public static Game AtLevel(int level, string options = "", params string[] prefs)
	{
		string[] lines = new string[prefs.Length + 1];
		prefs.CopyTo(lines, 0);
		lines[prefs.Length] = "loadlevel=" + level;
		Game game = WithPrefs(options, lines);
		game.Do("tap Logo", "send Menu HardRestartLevel", "wait 0.4", "tap Tutorials(Clone)", "wait 0.4");
		return game;
	}

	/// <summary>
	/// Plays moves such as "LDR" with the arrow keys, each let finish.
	/// </summary>
	public string Moves(string moves)
	{
		string printed = "";
		foreach (char move in moves)
			printed += Do("key " + (move == 'U' ? "UpArrow" : move == 'D' ? "DownArrow" : move == 'L' ? "LeftArrow" : "RightArrow"), "wait 0.8");
		return printed;
	}

	public static string Solution(int level) { return File.ReadAllLines(Path.Combine("data", "solutions.txt"))[level]; }
}
