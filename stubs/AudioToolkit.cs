// Stand-in for Audio Toolkit's AudioController: it prints what it would play instead of playing it.
using System;

public class AudioObject
{
	public float pitch = 1;
}

public static class AudioController
{
	public static AudioObject Play(string audioID)
	{
		Console.WriteLine("sound " + audioID);
		return new AudioObject();
	}

	public static void PlayMusic(string audioID) { Console.WriteLine("music " + audioID); }

	public static void StopAll() { Console.WriteLine("stop all"); }
}
