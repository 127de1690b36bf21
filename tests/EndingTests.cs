/*
 * Plays the lift to its endings through Play and the Lift helpers and asserts on the text that
 * Show and Do return. Both long tests share UseTheKey and then differ only in the flag given to
 * Lift.WithTheKey. The theory skips play and sends HappyEnding straight to the GUI object.
 */
using UnityEngine;
using Xunit;

public class EndingTests
{
	/// <summary>Uses the key on the panel; asserts that it unlocks button 8 instead of opening the panel.</summary>
	static void UseTheKey(Play play)
	{
		Assert.Contains("active=True", play.Show("fpsKey"));
		play.Do("look none", "wait 0.6", "look Lift_Buttons", "wait 0.2");
		Assert.Contains("texture=keyTexture", play.Show("panelIcon"));
		Assert.Contains("sound sfxKey", play.Do("tap", "wait 0.5"));
		Assert.Contains("active=True", play.Show("floor8Key"));
		Assert.Contains("active=False", play.Show("fpsKey"));
		// Lift_Buttons at x 1.20 is the closed panel, as against 0.71 when open, so the tap used
		// the key and left the panel shut.
		Assert.Contains("pos=(1.20,", play.Show("Lift_Buttons"));
		Lift.Look(play, "Inventory", 0.5f);
		Assert.Contains("pos=(0.10, 0.45,", play.Show("3"));
		play.Do("look none", "wait 0.6", "look Lift_Buttons", "wait 0.1", "tap", "wait 0.7", "look Button8", "wait 0.1");
		// The added space makes "buttonOn " match when the list ends the string, and still rejects
		// a list such as buttonOn,baseOn, so Button8 must show buttonOn alone.
		Assert.Contains("materials=buttonOn ", play.Show("Button8") + " ");
	}

	[Fact]
	public void TheKeyAndTheGoodDeedLeadToRoom8aAndTheGoodEnding()
	{
		Play play = Lift.WithTheKey(true);
		UseTheKey(play);
		// From this tap: room8a and music08 by 10 s, then by 24 s the left door back at the shut
		// -0.60 and the good card, credits by 33 s, and a tap loads level 0 only after 9 s more.
		play.Do("tap", "wait 10");
		Assert.Contains("active=True", play.Show("room8a"));
		Assert.Contains("clip=music08", play.Show("Main Camera"));
		Assert.Contains("active=False", play.Show("screenCover"));
		play.Do("wait 14");
		Assert.Contains("pos=(-0.60,", play.Show("DoorLeft"));
		Assert.Contains("playing=False", play.Show("SFX_Room1"));
		Assert.Contains("animator=GoodTurn", play.Show("Child_Playing"));
		Assert.Contains("active=True", play.Show("FadeTo"));
		Assert.Contains("texture=endingGood", play.Show("GameGui"));
		play.Do("wait 9");
		Assert.Contains("texture=endingCredits", play.Show("GameGui"));
		Assert.DoesNotContain("level 0", play.Do("tap", "wait 1"));
		play.Do("wait 8");
		Assert.Contains("level 0", play.Do("tap"));
	}

	[Fact]
	public void WithoutTheGoodDeedTheLiftFallsAndThePatientPlaysEachStage()
	{
		Play play = Lift.WithTheKey(false);
		UseTheKey(play);
		// From this tap: the dirt room by 8 s, the lift light at 0 by 12, the room tilted about 14
		// degrees at 33, EvilTurn at 42 and level again at 47.
		string arrival = play.Do("tap", "wait 8");
		Assert.Contains("active=True", play.Show("28_RoomDirt"));
		Assert.Contains("active=False", play.Show("room8a"));
		Assert.Contains("sound sfxSlam", arrival);
		Assert.Contains("sound sfxBuild", arrival);
		play.Do("wait 4");
		Assert.Contains("intensity=0.00", play.Show("Lift light"));
		play.Do("wait 21");
		GameObject room = Play.Find("28_RoomDirt");
		Assert.InRange(room.transform.eulerAngles.z, 13.5f, 14.5f);
		play.Do("wait 9");
		Assert.Contains("animator=EvilTurn", play.Show("Child_Playing"));
		play.Do("wait 5");
		// Quaternion.eulerAngles here returns 0 to 360, so this range holds only for a tilt from 0
		// to 0.1 degrees; a tilt of -0.05 would read 359.95.
		Assert.InRange(room.transform.eulerAngles.z, -0.1f, 0.1f);
		int sightings = 0;
		bool shown = false;
		// 360 steps of 0.03 s cover 10.8 s; a sighting counts each step where victimLift is found
		// after a step where it was not.
		for (int i = 0; i < 30 * 12; i++)
		{
			play.Do("wait 0.03");
			bool now = Play.Find("victimLift") != null;
			if (now && !shown)
				sightings++;
			shown = now;
		}
		Assert.Equal(2, sightings);
		Assert.Contains("animator=Hanging", play.Show("patient"));
		Assert.Contains("active=True", play.Show("dust"));
		string[] stages = { "Crying", "Spider", "Agro" };
		foreach (string stage in stages)
		{
			Lift.Look(play, "patient", 4f);
			Assert.Contains("animator=" + stage, play.Show("patient"));
		}
		Assert.Contains("sound sfxBadEnd", Lift.Look(play, "patient"));
		play.Do("wait 5.5");
		Assert.Contains("texture=endingBadNoDocs", play.Show("GameGui"));
		play.Do("wait 10");
		Assert.Contains("texture=endingCredits", play.Show("GameGui"));
		play.Do("wait 8");
		Assert.Contains("level 0", play.Do("tap"));
	}

	[Theory]
	[InlineData(true, false, "endingGood")]
	[InlineData(false, true, "endingBad")]
	[InlineData(false, false, "endingBadNoDocs")]
	public void HappyEndingShowsOneOfThreeCards(bool good, bool docs, string card)
	{
		Play play = Lift.Start();
		// SendMessage returns at once on an inactive object, so the GUI is found by tag in the
		// object list, which FindGameObjectWithTag would skip while inactive, and activated first.
		GameObject gui = System.Linq.Enumerable.First(Engine.Objects, o => o.tag == "gameGui");
		gui.SetActive(true);
		gui.GetComponent<Ep2Gui>().docsInInventory = docs;
		gui.SendMessage("HappyEnding", good);
		play.Do("wait 1");
		Assert.Contains("texture=" + card, play.Show("GameGui"));
	}
}
