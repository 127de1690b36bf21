/*
 * Reads typed commands one line at a time and turns them into engine frames or printed lines. Run
 * passes each line to Command until input ends or Application.Quit has set QuitRequested, and
 * Command splits off the first word and dispatches on it. Only tap, key and wait advance the game,
 * each in steps of 1/30 second. Look just turns the camera, so its effect shows at the next frame,
 * while show prints at once.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>The host's frame loop and typed commands (look, tap, key, wait, show).</summary>
public static class Host
{
	public const float FrameTime = 1 / 30f;

	public static void Run(TextReader input)
	{
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
			return;
		// Only the first space splits, so "show Main Camera" keeps "Main Camera" whole as the
		// argument.
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "look": Look(arg); break;
			case "tap":
				// The trigger is held for exactly the one frame that runs between these two lines.
				Cardboard.SDK.Triggered = true;
				Engine.Frame(FrameTime);
				Cardboard.SDK.Triggered = false;
				break;
			case "key":
				Engine.Press(arg);
				Engine.Frame(FrameTime);
				break;
			case "wait":
				// "wait 2" gives 2 / (1/30) = 60 frames, while "wait 0.01" rounds 0.3 down to 0
				// and runs none; the loop also stops early once a quit is requested.
				int frames = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / FrameTime);
				for (int i = 0; i < frames && !Engine.QuitRequested; i++)
					Engine.Frame(FrameTime);
				break;
			case "show": Engine.Print(Show(arg)); break;
			default: Engine.Print("unknown command: " + line); break;
		}
	}

	// Points the main camera at an active object, or at empty space (straight up) for "none".
	static void Look(string name)
	{
		GameObject head = GameObject.FindGameObjectWithTag("MainCamera");
		GameObject target = GameObject.Find(name);
		if (head == null || (target == null && name != "none"))
		{
			Engine.Print("nothing to look at: " + name);
			return;
		}
		Vector3 direction = target == null ? Vector3.up : target.transform.position - head.transform.position;
		head.transform.rotation = Quaternion.LookRotation(direction);
	}

	/// <summary>One line on the object NAME, active or not (an active one first).</summary>
	public static string Show(string name)
	{
		// false sorts before true and OrderBy is stable, so an active object wins first, then the
		// earliest made among equals.
		GameObject go = Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		if (go == null)
			return name + " not found";
		string s = name + " active=" + go.activeInHierarchy + " pos=" + go.transform.position;
		if (go.GetComponent<Renderer>() is Renderer r)
			s += " renderer=" + (r.enabled ? "on" : "off") + " texture=" + (r.material.mainTexture?.name ?? "none")
				+ " alpha=" + r.material.color.a.ToString("0.00", CultureInfo.InvariantCulture)
				+ " materials=" + string.Join(",", r.materials.Select(m => m?.name));
		if (go.GetComponent<Light>() is Light l)
			s += " light=" + (l.enabled ? "on" : "off") + " intensity=" + l.intensity.ToString("0.00", CultureInfo.InvariantCulture)
				+ " color=" + l.color + " cookie=" + (l.cookie?.name ?? "none");
		if (go.GetComponent<AudioSource>() is AudioSource a)
			s += " clip=" + (a.clip?.name ?? "none") + " playing=" + a.isPlaying
				+ " volume=" + a.volume.ToString("0.00", CultureInfo.InvariantCulture);
		UnityEngine.UI.Text t = go.GetComponent<UnityEngine.UI.Text>();
		// Only direct children are searched and the first match wins, so Subtitles shows its child
		// SubtitleText's text.
		for (int i = 0; t == null && i < go.transform.childCount; i++)
			t = go.transform.GetChild(i).gameObject.GetComponent<UnityEngine.UI.Text>();
		if (t != null)
			s += " text=\"" + t.text + "\"";
		if (go.GetComponent<Animator>() is Animator an && an.TrueBools.Any())
			s += " animator=" + string.Join(",", an.TrueBools);
		return s;
	}
}
