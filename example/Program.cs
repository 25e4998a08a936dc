// Starts the game as Unity would: the engine stand-in loads the first scene (Menu, or the scene named
// by the first argument) and plays it from commands read one a line from standard input.
using System;
using StandIn;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Engine.Reset(Environment.GetEnvironmentVariable("TRAIN_PREFS") ?? "game.prefs", Environment.TickCount);
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : "Menu");
		var player = new Player();
		Console.WriteLine(string.Join("\n", Player.Fold(Engine.Output)));
		Console.WriteLine(Player.Usage);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Console.WriteLine("> " + line.Trim());
			string said = player.Run(line);
			if (said.Length > 0) Console.WriteLine(said);
		}
		PlayerPrefs.Save();
		return 0;
	}
}
