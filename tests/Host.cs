using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Plays the game as a user does: the host in a fresh process, in a folder of its own, typing commands.
/// </summary>
static class Host {
	public static string Folder (string prefs = "") {
		string folder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid());
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
		return folder;
	}

	public static string Run (string folder, params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll")) {
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process host = Process.Start(start)) {
			host.StandardInput.Write(string.Join("\n", commands) + "\n");
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			Assert.DoesNotContain("Exception", output);
			return output;
		}
	}

	/// <summary>
	/// What each show printed, in order.
	/// </summary>
	public static string[] Shows (string output) {
		return output.Split("--- show\n").Skip(1).Select(s => s.Split("---\n")[0]).ToArray();
	}

	/// <summary>
	/// The first line of a show that starts with the object's name, or null.
	/// </summary>
	public static string Line (string show, string name) {
		return show.Split('\n').FirstOrDefault(l => l.StartsWith(name + " "));
	}

	public static float X (string line) {
		return float.Parse(line.Split('(', ',')[1]);
	}

	public static float Y (string line) {
		return float.Parse(line.Split(',', ')')[1]);
	}
}
