using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace Host
{
	// The console program: settings from the environment (PROGRAM_DATA save folder, PROGRAM_LANGUAGE Korean|English,
	// PROGRAM_SEED), then one command a line from standard input until quit, end of input or Application.Quit.
	public static class Program
	{
		public static void Main()
		{
			Console.OutputEncoding = Encoding.UTF8;
			string data = Environment.GetEnvironmentVariable("PROGRAM_DATA");
			if (string.IsNullOrEmpty(data))
				data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Program");
			SystemLanguage language = string.Equals(Environment.GetEnvironmentVariable("PROGRAM_LANGUAGE"), "Korean",
				StringComparison.OrdinalIgnoreCase) ? SystemLanguage.Korean : SystemLanguage.English;
			int seed = int.TryParse(Environment.GetEnvironmentVariable("PROGRAM_SEED"), out int s) ? s : Environment.TickCount;

			Console.WriteLine("Program: the fishing game on a console (" + language + ", saves in " + data + ")");
			Console.WriteLine("commands: " + Game.Commands);
			var game = new Game(data, language, seed);
			Console.Write(game.Output);
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			{
				if (line.Trim().ToLowerInvariant() == "quit")
					break;
				Console.Write(game.Run(line));
			}
			// closing a phone app sends it to the background first, where the game saves
			if (!Engine.QuitRequested)
				Console.Write(game.Run("pause"));
		}
	}
}
