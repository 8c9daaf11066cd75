using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

/// <summary>
/// Plays the game as a user does: the host in a fresh process, in a folder of its own, typing commands.
/// </summary>
sealed class Host : IDisposable {
	readonly Process process;
	readonly StringBuilder output = new StringBuilder();
	/// <summary>
	/// What the game printed between the last two shows.
	/// </summary>
	public string printed;

	public Host (string folder) {
		process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll")) {
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true });
	}

	public static string Folder (string prefs = "") {
		string folder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid());
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
		return folder;
	}

	public static string Run (string folder, params string[] commands) {
		using (Host host = new Host(folder)) {
			host.Type(commands);
			return host.End();
		}
	}

	public void Type (params string[] commands) {
		foreach (string command in commands) {
			process.StandardInput.WriteLine(command);
		}
	}

	/// <summary>
	/// Types the commands and show, and returns what the show printed.
	/// </summary>
	public string Show (params string[] commands) {
		Type(commands.Append("show").ToArray());
		StringBuilder read = new StringBuilder();
		for (string line = process.StandardOutput.ReadLine(); line != null && line != "---"; line = process.StandardOutput.ReadLine()) {
			read.Append(line + "\n");
		}
		output.Append(read + "---\n");
		string[] parts = read.ToString().Split("--- show\n");
		printed = parts[0];
		return parts[1];
	}

	/// <summary>
	/// Clicks the car on the car screen, and returns the first show of its run, at most 0.1 s in.
	/// </summary>
	public string Play (string car) {
		Type("click " + car);
		string show = Show();
		while (Line(show, "Gameplay(Clone)") == null) {
			show = Show("wait 0.1");
		}
		return show;
	}

	public string End () {
		process.StandardInput.Close();
		output.Append(process.StandardOutput.ReadToEnd());
		process.WaitForExit();
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	public void Dispose () {
		if (!process.HasExited) {
			End();
		}
	}

	/// <summary>
	/// What each show printed, in order.
	/// </summary>
	public static string[] Shows (string output) {
		return output.Split("--- show\n").Skip(1).Select(s => s.Split("---\n")[0]).ToArray();
	}

	/// <summary>
	/// The first line of a show that starts with the name, or null.
	/// </summary>
	public static string Line (string show, string name) {
		return Lines(show, name).FirstOrDefault();
	}

	public static IEnumerable<string> Lines (string show, string name) {
		return show.Split('\n').Where(l => l.StartsWith(name));
	}

	public static float X (string line) {
		return float.Parse(line.Split(" (")[1].Split(',')[0]);
	}

	public static float Y (string line) {
		return float.Parse(line.Split(" (")[1].Split(',', ')')[1]);
	}
}
