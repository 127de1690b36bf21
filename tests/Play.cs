using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global, as the engine's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as the start does and drives it with the same typed commands.</summary>
public class Play
{
	readonly StringWriter output = new StringWriter();
	int mark;

	public Play()
	{
		Engine.Out = output;
		Engine.QuitRequested = false;
		Engine.LevelBuilder = Levels.Build;
		// Levels start on a whole second, as at the program's start.
		while (Math.Abs(Time.time - Math.Round(Time.time)) > 0.01)
			Engine.Frame(Host.FrameTime);
		Engine.LoadLevel(0);
	}

	/// <summary>Runs the commands; returns what was printed since the last call.</summary>
	public string Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Command(command);
		string printed = output.ToString().Substring(mark);
		mark += printed.Length;
		// A script that throws, or a message nobody receives, is reported and play goes on; here it fails.
		Assert.DoesNotContain("error in ", printed);
		Assert.DoesNotContain("no receiver: ", printed);
		return printed;
	}

	public string Show(string name) => Host.Show(name);
	public static GameObject Find(string name) => GameObject.Find(name);
}
