// The start, standing in for the Unity player: builds the scenes and reads one command a line
// from standard input. Usage: UnityHost [PREFS_FILE]
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(args.Length > 0 ? args[0] : "player.prefs", Console.Out);
		string line;
		while (!host.quit && (line = Console.ReadLine()) != null)
			host.Execute(line);
	}
}
