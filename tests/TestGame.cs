using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the player does: typed lines, each followed by one second of game time.
static class TestGame
{
	public static string Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Player.Do(line);
			Player.Wait(1);
		}
		return Player.Show();
	}

	// A new player starts the game and types a name at the prompt.
	public static PlayerProfile NewProfile()
	{
		File.Delete("PlayerPrefs.txt");
		Player.Start("RR_INTRO");
		Play("", "type SKATER");
		return PlayerProfileManager.GetInstance().GetCurrentProfile();
	}

	// Runs the program in a process of its own and a new folder; true when the game ended the process.
	public static bool EndsItself(out string output, params string[] lines)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"));
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		start.WorkingDirectory = Directory.CreateTempSubdirectory().FullName;
		using (Process game = Process.Start(start))
		{
			Task<string> read = game.StandardOutput.ReadToEndAsync();
			foreach (string line in lines) game.StandardInput.WriteLine(line);
			game.StandardInput.Flush();
			bool ended = game.WaitForExit(60000);
			if (!ended) game.Kill();
			output = read.Result;
			return ended;
		}
	}
}
