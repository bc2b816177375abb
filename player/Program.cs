// The program's start: dotnet run --project player -- [--lite] [--gardevo] [--platform NAME] [--prefs FILE]
using System;

static class Program
{
	static int Main(string[] args)
	{
		Session session;
		try { session = new Session(Console.Out, args, Environment.TickCount); }
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			return 2;
		}
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!session.Run(line)) break;
		return 0;
	}
}
