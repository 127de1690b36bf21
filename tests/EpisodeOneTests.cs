/*
 * Checks the first episode's timeline, torch battery and chain of scares after loading level 1
 * from the menu, driving Play with wait, look, tap and key commands. Start is the entry for most
 * tests, and ThroughTheScares replays every scare so the ending test can begin at the woman's
 * camera. GaugeStepsAtTheirEdges instead builds a gauge object by hand and calls Gui.OnGUI
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EpisodeOneTests
{
	static Play Start()
	{
		Play play = new Play();
		// Eight seconds on the menu, then a look at Door01 and a tap; the returned text must
		// contain level 1.
		Assert.Contains("level 1", play.Do("wait 8", "look Door01", "tap"));
		return play;
	}

	[Fact]
	public void TitleCardsRoomLightAndGaugeFollowTheTimeline()
	{
		// Times after Start's tap: intro01 at 5 s, the room light on by 12, intro02 at 20, intro03
		// at 35, intro04 at 48 and the GUI renderer off at 52.
		Play play = Start();
		play.Do("wait 5");
		Assert.Contains("texture=intro01 alpha=1.00", play.Show("GameGui"));
		Assert.Contains("active=False", play.Show("roomLight"));
		play.Do("wait 7");
		Assert.Contains("active=True", play.Show("roomLight"));
		play.Do("wait 8");
		Assert.Contains("texture=intro02 alpha=1.00", play.Show("GameGui"));
		play.Do("wait 15");
		Assert.Contains("texture=intro03 alpha=1.00", play.Show("GameGui"));
		Assert.Contains("renderer=on", play.Show("torchGuiObject"));
		play.Do("wait 13");
		Assert.Contains("renderer=on texture=intro04 alpha=1.00", play.Show("GameGui"));
		play.Do("wait 4");
		Assert.Contains("renderer=off", play.Show("GameGui"));
		Assert.Contains("renderer=on", play.Show("torchGuiObject"));
	}

	[Fact]
	public void TorchDrainsStepsTheGaugeDownFlickersDiesAndRecharges()
	{
		Play play = Start();
		// Taps toggle the torch: on, off, then on again for the drain below.
		Assert.Contains("light=on", play.Do("tap", "show torchObject"));
		Assert.Contains("light=off", play.Do("tap", "show torchObject"));
		play.Do("tap");
		Flicker flicker = Play.Find("torchObject").GetComponent<Flicker>();
		List<string> steps = new List<string>();
		bool flickered = false;
		int seconds = 0;
		// At 0.025 a second a full battery lasts 4000 s: a gauge step each 800 s.
		for (; seconds < 4100 && play.Show("torchObject").Contains("light=on"); seconds += 10)
		{
			play.Do("wait 10");
			string texture = play.Show("torchGuiObject").Split(' ').First(w => w.StartsWith("texture="));
			if (steps.LastOrDefault() != texture)
				steps.Add(texture);
			flickered |= flicker.enabled && texture == "texture=t1";
		}
		// The light must go out between 4000 and 4010 s, within one 10 s step of the 4000 s life.
		Assert.InRange(seconds, 4000, 4010);
		// "texture=" has 8 characters, so Substring(8) turns "texture=t3" into "t3".
		Assert.Equal(new[] { "t5", "t4", "t3", "t2", "t1" }, steps.Select(s => s.Substring(8)));
		Assert.True(flickered);
		// At 0.15 a second the battery is back over 80 after about 533 s.
		play.Do("wait 520");
		// From empty, 520 s gives about 78, under the 80 edge, so t4; 20 s more gives about 81 and
		// t5.
		Assert.Contains("texture=t4", play.Show("torchGuiObject"));
		play.Do("wait 20");
		Assert.Contains("texture=t5", play.Show("torchGuiObject"));
	}

	/// <summary>Plays every scare in order up to the woman's camera shown; asserts each on the way.</summary>
	static Play ThroughTheScares()
	{
		Play play = Start();
		// Times after Start's tap: the door slam by 53 s, the ashtray at 55, the eye sound by 135
		// and the chair at about 146, past second 140.
		Assert.Contains("sound doorSlamSfx", play.Do("wait 51", "look door", "wait 2"));
		Assert.Contains("sound cigSfx", play.Do("tap", "look ashtray", "wait 2", "tap"));
		Assert.Contains("sound eye", play.Do("wait 80"));
		play.Do("wait 10", "tap", "look chair", "wait 1");
		Assert.Contains("active=True", play.Show("girlChair"));
		Assert.Contains("active=True", play.Show("liar"));
		string tipped = play.Do("look girlChair", "wait 2");
		Assert.Contains("sound chairMove", tipped);
		Assert.Contains("light=off", play.Show("torchObject"));
		Assert.Contains("active=False", play.Show("girlChair"));
		Assert.Contains("active=True", play.Show("chairTip"));
		Assert.Contains("sound chairFound", play.Do("tap", "look chairTip", "wait 1"));
		Assert.Contains("playing=False", play.Do("look liar", "wait 1", "show liar"));
		play.Do("look door", "wait 1");
		Assert.Contains("active=True", play.Show("hands"));
		Assert.Contains("sound doll1", play.Do("look doll1", "wait 1"));
		Assert.Contains("sound dadaNormalSfx", play.Do("look doll2", "wait 2"));
		Assert.Contains("active=True", play.Show("musicBoxObject"));
		play.Do("tap", "look musicBoxObject", "wait 3");
		Assert.Contains("clip=musicPlaying playing=True", play.Show("musicBoxObject"));
		Assert.Contains("active=False", play.Do("tap", "wait 6", "show woman"));
		play.Do("wait 2", "tap", "look woman", "wait 1");
		Assert.Contains("active=True", play.Show("womanCam"));
		return play;
	}

	[Fact]
	public void EachScareFiresOnItsGazeAndTorchConditions() => ThroughTheScares();

	[Fact]
	public void TheWomansCameraEndsTheEpisodeAndATapThenLoadsTheMenu()
	{
		Play play = ThroughTheScares();
		Assert.Contains("sound badSound", play.Do("look womanCam", "wait 0.5"));
		Assert.True(Play.Find("torchObject").GetComponent<FlickeringLight>().enabled);
		play.Do("wait 1");
		Assert.Contains("active=False", play.Show("room"));
		Assert.Contains("active=True", play.Show("snow"));
		Assert.Contains("texture=theEnd", play.Show("GameGui"));
		play.Do("wait 12");
		Assert.Contains("texture=credits", play.Show("GameGui"));
		Assert.Contains("level 0", play.Do("tap"));
	}

	[Fact]
	public void EscapeLoadsTheMenuMidEpisode()
	{
		Assert.Contains("level 0", Start().Do("wait 3", "key escape"));
	}

	[Fact]
	public void AshtrayWaitsForTheSlammedDoorAndTheTorch()
	{
		Play play = Start();
		// The torch is on during this look but the door has not slammed, so no sound; after the
		// slam a look with the torch off is not enough either, and only tapping it on plays
		// cigSfx.
		Assert.DoesNotContain("cigSfx", play.Do("tap", "look ashtray", "wait 3", "tap"));
		play.Do("wait 48", "look door", "wait 2");
		Assert.DoesNotContain("cigSfx", play.Do("look ashtray", "wait 3"));
		Assert.Contains("sound cigSfx", play.Do("tap", "wait 2"));
	}

	[Fact]
	public void ChairWaitsForSecond140()
	{
		Play play = Start();
		play.Do("wait 51", "look door", "wait 2", "tap", "look chair", "wait 1");
		// The chair is looked at 54 s after Start's tap, before second 140, so girlChair must stay
		// hidden.
		Assert.Contains("active=False", play.Show("girlChair"));
	}

	[Fact]
	public void GaugeStepsAtTheirEdges()
	{
		new Play();
		GameObject gauge = new GameObject("gauge");
		gauge.AddComponent<Renderer>();
		Gui gui = gauge.AddComponent<Gui>();
		// Just over 80 shows t5 and exactly 80 shows t4, so each band includes its upper value,
		// and only 0 itself shows t0.
		foreach ((float life, string name) in new[] { (80.01f, "t5"), (80f, "t4"), (60f, "t3"), (40f, "t2"), (20f, "t1"), (0.01f, "t1"), (0f, "t0") })
		{
			gui.t5 = new Texture2D(1, 1) { name = "t5" };
			gui.t4 = new Texture2D(1, 1) { name = "t4" };
			gui.t3 = new Texture2D(1, 1) { name = "t3" };
			gui.t2 = new Texture2D(1, 1) { name = "t2" };
			gui.t1 = new Texture2D(1, 1) { name = "t1" };
			gui.t0 = new Texture2D(1, 1) { name = "t0" };
			// batteryLife is static, so it is shared by every Gui and is left at 0 when the loop
			// ends.
			Gui.batteryLife = life;
			gui.OnGUI();
			Assert.Equal(name, gauge.GetComponent<Renderer>().material.mainTexture.name);
		}
	}
}
