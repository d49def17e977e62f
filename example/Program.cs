// The start: loads the scene named by the first argument (default "2StuntmasterMenu"; a second
// argument "tutorial" puts the editor tutorial into "LevelEditor"), then runs the commands read
// from standard input, one a line, until the input ends.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.EditorTutorial = args.Length > 1 && args[1] == "tutorial";
		Player.Start(args.Length > 0 ? args[0] : "2StuntmasterMenu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == string.Empty || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			string output = Player.Do(line);
			if (output != string.Empty) Console.WriteLine(output);
		}
	}
}
