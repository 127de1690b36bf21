using UnityEngine;
using Xunit;

/// <summary>Episode two driven as a player would: the intro, the panel, the floors.</summary>
public static class Lift
{
	/// <summary>Level 2 through its intro cards, with button 0 available.</summary>
	public static Play Start()
	{
		Play play = new Play();
		Assert.Contains("level 2", play.Do("wait 8", "look Door02", "tap"));
		play.Do("wait 10", "look Inventory", "wait 14", "look none", "wait 10");
		return play;
	}

	/// <summary>Level 2 with the ride started (buttons 0 to 6).</summary>
	public static Play Ride()
	{
		Play play = Start();
		Assert.Contains("sound sfxButtonTap", Press(play, 0, 1));
		return play;
	}

	/// <summary>Opens the panel and presses a button; returns what the wait after it printed.</summary>
	public static string Press(Play play, int button, float wait = 12) =>
		play.Do("look none", "wait 0.6", "look Lift_Buttons", "wait 0.1", "tap", "wait 0.7",
			"look Button" + button, "wait 0.1", "tap", "wait " + wait);

	/// <summary>Looks at something after looking away; returns what the wait after it printed.</summary>
	public static string Look(Play play, string name, float wait = 0.2f) =>
		play.Do("look none", "wait 0.3", "look " + name, "wait " + wait);

	/// <summary>Looks at something after looking away, and taps.</summary>
	public static string Take(Play play, string name) =>
		Look(play, name) + play.Do("tap", "wait 0.5");

	/// <summary>Takes an inventory item into the hand.</summary>
	public static string Hold(Play play, string item) =>
		Look(play, "Inventory", 0.5f) + play.Do("look " + item, "wait 0.2", "tap", "wait 0.5");

	public static Lift_Control Control => GameObject.Find("Main Camera").GetComponent<Lift_Control>();

	/// <summary>Room 2's matches, then room 6 played through, so button 7 is lit.</summary>
	public static Play ToRoomSeven(bool leaveDocuments)
	{
		Play play = Ride();
		Press(play, 2);
		Take(play, "matchBox");
		if (leaveDocuments)
		{
			Press(play, 4);
			Take(play, "documents");
			Press(play, 2);
			Hold(play, "2");
			Take(play, "ToyBox");
		}
		Press(play, 6);
		play.Do("look TV", "wait 0.3", "look CCTV", "wait 0.3", "look BangingBox", "wait 2",
			"look TV", "wait 0.5", "look neverSleep", "wait 1.5");
		Press(play, 7);
		return play;
	}

	/// <summary>Room 7 played through to the key held and the panel back.</summary>
	public static Play WithTheKey(bool leaveDocuments)
	{
		Play play = ToRoomSeven(leaveDocuments);
		Take(play, "key");
		play.Do("wait 11", "look GhostVictim", "wait 3", "look none", "wait 7", "look GhostVictim", "wait 3", "look none", "wait 3");
		Hold(play, "1");
		play.Do("wait 45");
		Hold(play, "3");
		return play;
	}
}
