using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Plays a command script through the host, as `dotnet run --project host` does, in a data folder
// of its own, and returns what it printed.
public static class Play
{
	public static string NewDataDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	// A later start, the first-run guide done: the loading screen, then the main menu.
	public const string LaterStart = "call Canvas/Loading LoadingMgr.AnimaOver\nwait 1\ncall Canvas/Loading LoadingMgr.changeToStart\nwait 0.1\n";

	// The data folder of a later start, with these PlayerPrefs saved.
	public static string Saved(string prefs)
	{
		string dir = NewDataDir();
		File.WriteAllText(Path.Combine(dir, "Login.txt"), "1");
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
		return dir;
	}

	public static string Run(string script, string dataDir = null, string locale = null)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			StandardOutputEncoding = System.Text.Encoding.UTF8,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		start.Environment["GAME_DATA_DIR"] = dataDir ?? NewDataDir();
		start.Environment["GAME_SEED"] = "7";
		if (locale != null) start.Environment["LC_ALL"] = locale;
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(script);
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
			p.WaitForExit();
			Assert.DoesNotContain("EXCEPTION", output);
			Assert.DoesNotContain("ERROR", output);
			return output;
		}
	}

	public static string Example(string name, string dataDir = null)
	{
		return Run(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "examples", name)), dataDir);
	}

	// The lines that `show` printed for one object, from its command on.
	public static string Shown(string output, string path, int nth = 0)
	{
		int at = -1;
		for (int i = 0; i <= nth; i++) at = output.IndexOf("> show " + path + "\n", at + 1);
		Assert.True(at >= 0, "no show of " + path);
		int end = output.IndexOf("\n> ", at + 1);
		return end < 0 ? output.Substring(at) : output.Substring(at, end - at);
	}
}
