using System;
using System.IO;
using System.Reflection;

/// <summary>
/// Runs the player in this process on typed commands, as a user types them, and returns what it
/// printed. Each run starts the program afresh, with its own prefs file unless one is given.
/// </summary>
static class Driver
{
	public static string Play(string options, params string[] commands)
	{
		return PlayWithPrefs(Path.GetTempFileName(), options, commands);
	}

	public static string PlayWithPrefs(string prefs, string options, params string[] commands)
	{
		// A new process would work the platform out afresh.
		typeof(Platforms).GetField("platformCalculated", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		StringWriter output = new StringWriter();
		string[] args = (options + " --prefs " + prefs).Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Session session = new Session(output, args, 7);
		foreach (string command in commands)
			if (!session.Run(command)) break;
		return output.ToString();
	}

	/// <summary>
	/// The text after the last "show" header.
	/// </summary>
	public static string LastShow(string output)
	{
		return output.Substring(output.LastIndexOf("\nscene ", StringComparison.Ordinal) + 1);
	}
}
