// The host's part of the program: builds the scenes, starts at PreLoad, and plays the game from
// typed commands, one a line, printing what happens.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Session
{
	readonly TextWriter output;

	public Session(TextWriter output, string[] options, int seed)
	{
		// All command output goes to this writer; Host output is routed there too.
		this.output = output;
		// Host state is reset before any option is read or any scene is registered.
		Host.Reset(seed);
		Host.Output = output.WriteLine;
		bool lite = false, gardevo = false;
		// The default prefs file is .puzzle-prefs in the user profile folder.
		string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".puzzle-prefs");
		for (int i = 0; i < options.Length; i++)
		{
			switch (options[i])
			{
			case "--lite": lite = true; break;
			case "--gardevo": gardevo = true; break;
			// options[++i] consumes the next argument. An unknown platform name makes Enum.Parse
			// throw ArgumentException, which Program reports before exiting with 2.
			case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), options[++i]); break;
			case "--prefs": prefs = options[++i]; break;
			default: throw new ArgumentException("unknown option " + options[i]);
			}
		}
		// Prefs are set before the scenes are registered, and PreLoad is loaded last.
		Host.UsePrefsFile(prefs);
		Scenes.Register(lite, gardevo);
		Host.LoadFirst("PreLoad");
	}

	/// <summary>
	/// Runs one command; false once the game has quit or the command was quit.
	/// </summary>
	public bool Run(string line)
	{
		// Runs of spaces are collapsed, and a blank line does nothing but keep the session going.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		try
		{
			switch (words[0])
			{
			// The invariant culture means "0.5" parses the same everywhere.
			case "wait": Host.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "key": Host.KeyUp((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); break;
			case "swipe": Swipe(words[1]); break;
			case "tap": Tap(words[1]); break;
			case "screen":
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
				// A new screen size takes effect by running one frame.
				Host.RunFrame();
				break;
			case "send": Send(words); break;
			case "show": Show(); break;
			case "quit": return false;
			default: output.WriteLine("unknown command " + words[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			output.WriteLine("bad command: " + line.Trim());
		}
		// Returns false if the game asked to quit during the command.
		return !Host.QuitRequested;
	}

	void Swipe(string direction)
	{
		// The gesture is centred at half the screen width and 90 px up. For left, the press is at
		// (w/2 + 50, 90) and the release at (w/2 - 50, 90).
		Vector3 from = new Vector3(Screen.width / 2f, 90f, 0f), by;
		switch (direction)
		{
		case "left": by = new Vector3(-100f, 0f, 0f); break;
		case "right": by = new Vector3(100f, 0f, 0f); break;
		case "up": by = new Vector3(0f, 100f, 0f); break;
		case "down": by = new Vector3(0f, -100f, 0f); break;
		default: throw new ArgumentException(direction);
		}
		Host.MouseDown(from - by / 2f);
		Host.MouseUp(from + by / 2f);
	}

	/// <summary>
	/// A live, active object by name; one with a collider first, as that is what a tap is for.
	/// </summary>
	static GameObject Live(string name)
	{
		GameObject any = null;
		foreach (GameObject go in Host.Objects)
		{
			// Inactive objects and objects with another name are skipped. The first match without
			// a collider is kept as a fallback.
			if (go.name != name || !go.activeInHierarchy) continue;
			if (go.GetComponent<BoxCollider>() != null) return go;
			if (any == null) any = go;
		}
		return any;
	}

	void Tap(string name)
	{
		GameObject go = Live(name);
		if (go == null)
		{
			output.WriteLine("no object " + name);
			return;
		}
		// The object's world position is projected through the main camera, then pressed and
		// released at that point.
		Vector3 point = Camera.main.WorldToScreenPoint(go.transform.position);
		Host.MouseDown(point);
		Host.MouseUp(point);
	}

	void Send(string[] words)
	{
		GameObject go = Live(words[1]);
		if (go == null) output.WriteLine("no object " + words[1]);
		else if (words.Length > 3) go.SendMessage(words[2], words[3]);
		else go.SendMessage(words[2]);
	}

	void Show()
	{
		output.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject go in Host.Objects)
		{
			Renderer r = go.renderer;
			// Only active objects with an enabled renderer are listed.
			if (!go.activeInHierarchy || r == null || !r.enabled) continue;
			string line = go.name;
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			tk2dAnimatedSprite animated = sprite as tk2dAnimatedSprite;
			tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
			TextMesh mesh = go.GetComponent<TextMesh>();
			// An animated sprite shows its clip name instead of its sprite name.
			if (animated != null) line += " clip " + animated.clipName;
			else if (sprite != null) line += " sprite " + sprite.spriteName;
			if (text != null) line += " text \"" + text.committedText.Replace("\n", "\\n") + "\"";
			if (mesh != null) line += " text \"" + mesh.text + "\"";
			if (r.material.mainTexture != null) line += " texture " + r.material.mainTexture.name;
			Color color = sprite != null ? sprite.color : r.material.color;
			// Colour and scale are only printed when they differ from all ones.
			if (color.r != 1f || color.g != 1f || color.b != 1f || color.a != 1f) line += " color " + color;
			Vector3 scale = sprite != null ? sprite.scale : text != null ? text.scale : Vector3.one;
			if (scale != Vector3.one) line += " scale " + scale;
			if (go.transform.localScale != Vector3.one) line += " size " + go.transform.localScale;
			output.WriteLine(line + " at " + go.transform.position);
		}
		// GUI draws are listed after the objects, then any playing audio.
		foreach (string draw in Host.GuiDraws) output.WriteLine("gui " + draw);
		foreach (GameObject go in Host.Objects)
		{
			AudioSource a = go.audio;
			if (a != null && a.isPlaying) output.WriteLine("audio " + go.name + " " + a.clip.name + " volume " + a.volume.ToString("0.00", CultureInfo.InvariantCulture));
		}
	}
}
