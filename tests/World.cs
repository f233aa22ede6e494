using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh settings file and a fresh world for each test, played through the example's start; the
/// engine is static, so tests never run side by side.
/// </summary>
public abstract class World : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string settings = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	protected World() { Restart(); }

	/// <summary>Starts the program again on the same settings file.</summary>
	protected void Restart()
	{
		Application.Reset();
		AdmobAd.Instance().DestroyBannerAd();
		AndroidJavaObject.rotation = 1;
		AndroidJavaObject.orientation = 2;
		PlayerPrefs.file = settings;
		Console.SetOut(output);
		Player.Boot();
	}

	/// <summary>Plays the commands and returns what the program printed meanwhile.</summary>
	protected string Play(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
			Player.Do(command);
		return output.ToString().Substring(from);
	}

	/// <summary>Runs frames until the program prints the text, for at most a minute.</summary>
	protected string PlayUntil(string text)
	{
		string printed = "";
		for (int i = 0; i < 3000 && !printed.Contains(text); i++)
			printed += Play("wait 0.02");
		Assert.Contains(text, printed);
		return printed;
	}

	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static GameRunCtrl Race { get { return Main.GetSingle().gamerunctrl; } }

	/// <summary>From the title through the level select and loading into the first race.</summary>
	protected string StartRace()
	{
		string printed = Play("tap start", "tap level1", "wait 3.2");
		Assert.Equal("Level1", Application.loadedLevelName);
		return printed;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(settings);
	}
}
