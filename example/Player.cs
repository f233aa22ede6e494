using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: registers the prefabs, the scenes and the house-ad server, loads the
/// title, then passes on the player's touches and runs the frames.
/// </summary>
public static class Player
{
	const int TapFinger = 10;

	public static void Boot()
	{
		Resources.Register("Main", Scenes.MainPrefab);
		Resources.Register("warmming", Scenes.Warning);
		Resources.Register("housead", Scenes.HouseAd);
		Application.sceneBuilder = Scenes.Build;
		WWW.Serve("mads.welbevel.example", HouseAdServer.Answer);
		Application.LoadLevel("gamecover");
		Application.Frame();
	}

	/// <summary>Plays one command; see README.md.</summary>
	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string scene = Application.loadedLevelName;
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
				case "": break;
				case "tap": Tap(Named(w[1])); break;
				case "down": Input.Down(int.Parse(w[1]), At(w[2], w[3], w[4])); Application.Frame(); break;
				case "move": Finger(Input.Move(int.Parse(w[1]), At(w[2], w[3], w[4])), w[1]); break;
				case "up": Finger(Input.Up(int.Parse(w[1])), w[1]); break;
				case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "show": Show(); break;
				case "device": AndroidJavaObject.rotation = int.Parse(w[1]); AndroidJavaObject.orientation = int.Parse(w[2]); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (IndexOutOfRangeException) { Console.WriteLine("too few words: " + line); }
		catch (FormatException) { Console.WriteLine("not a number: " + line); }
		catch (ArgumentException e) { Console.WriteLine(e.Message); }
		// A new scene gets its Start before the next command.
		if (Application.loadedLevelName != scene)
			Application.Frame();
	}

	static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Time.unscaledDeltaTime); i > 0; i--)
			Application.Frame();
	}

	/// <summary>A tk2dButton gets a finger down for one frame, lifted the next; anything else what NGUI sends.</summary>
	static void Tap(GameObject target)
	{
		tk2dButton button = target.GetComponent<tk2dButton>();
		if (button)
			Input.Down(TapFinger, button.viewCamera.WorldToScreenPoint(target.transform.position));
		else
			target.SendMessage("OnPress", true);
		Application.Frame();
		if (button)
			Input.Up(TapFinger);
		else
		{
			target.SendMessage("OnPress", false);
			target.SendMessage("OnClick");
		}
		Application.Frame();
	}

	static void Finger(bool down, string finger)
	{
		if (down)
			Application.Frame();
		else
			Console.WriteLine("finger " + finger + " is not down");
	}

	static GameObject Named(string name)
	{
		GameObject g = GameObject.Find(name);
		if (!g)
			throw new ArgumentException("nothing here is named " + name);
		return g;
	}

	/// <summary>The named object's screen position plus (dx, dy).</summary>
	static Vector2 At(string name, string dx, string dy)
	{
		Vector3 p = Named("tk2dCamera").camera.WorldToScreenPoint(Named(name).transform.position);
		return new Vector2(p.x + float.Parse(dx, CultureInfo.InvariantCulture), p.y + float.Parse(dy, CultureInfo.InvariantCulture));
	}

	/// <summary>Each active object that shows something, with its world scale where it isn't 1.</summary>
	static void Show()
	{
		foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
		{
			tk2dSlicedSprite sliced = c as tk2dSlicedSprite;
			UITexture texture = c as UITexture;
			Texture2D image = texture != null && texture.material != null ? texture.material.mainTexture as Texture2D : null;
			string what = sliced != null ? "sprite " + sliced.spriteName + " width " + sliced.dimensions.x.ToString("0.#", CultureInfo.InvariantCulture)
				: c is tk2dSprite ? "sprite " + ((tk2dSprite)c).spriteName
				: c is EasyFontTextMesh ? "text " + ((EasyFontTextMesh)c).Text
				: image != null ? "texture " + image.width + "x" + image.height
				: c is Camera && ((Camera)c).enabled ? "camera" : null;
			float scale = c.transform.lossyScale.x;
			if (what != null)
				Console.WriteLine(c.name + ": " + what + (scale == 1 ? "" : " scale " + scale.ToString("0.##", CultureInfo.InvariantCulture)));
		}
	}
}
