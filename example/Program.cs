using System;

/// <summary>dotnet run --project example -- [SCENE] [--seed N] [--data DIR]: reads commands from standard input.</summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "Main", data = null;
		int? seed = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--seed") seed = int.Parse(args[++i]);
			else if (args[i] == "--data") data = args[++i];
			else scene = args[i];
		}
		var player = new Player(scene, seed, data);
		string line;
		while (!player.Quit && (line = Console.ReadLine()) != null)
			if (!player.Execute(line)) break;
		return 0;
	}
}
