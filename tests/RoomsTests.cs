/*
 * Plays episode two's floors through the Lift helpers, each test building its own ride. The tests
 * assert on printed sound lines, on Show strings for objects (active state, texture, light
 * intensity, position, animator) and on values read straight from Lift_Control or transforms.
 * Press opens the panel and picks a floor, and Take and Hold gaze and tap. The trailing wait of
 * each call sets how much of a room's timed script has run before the next assertion, so the
 * waits' sums carry the timings being checked.
 */
using UnityEngine;
using Xunit;

public class RoomsTests
{
	[Fact]
	public void BusinessCardShowsItsIconEmptiesTheHandAndClosesOnALaterTap()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 2);
		Lift.Take(play, "matchBox");
		// Floor 3 gets a 22 s wait so its timed events are over before the card is inspected. Item
		// 1 is the match box taken on floor 2.
		Lift.Press(play, 3, 22);
		Lift.Hold(play, "1");
		Lift.Look(play, "BusinessCard");
		Assert.Contains("active=True", play.Show("inspectIcon"));
		// The first tap opens the card: fpsBusinessCard shows, the held match (FPS_Match) hides
		// and control is taken away.
		play.Do("tap", "wait 0.1");
		Assert.Contains("active=True", play.Show("fpsBusinessCard"));
		Assert.Contains("active=False", play.Show("FPS_Match"));
		Assert.False(Lift.Control.allowControl);
		// A tap 0.1 s after opening leaves the card open. Only after a further 0.3 s does a tap
		// close it and give control back.
		play.Do("tap", "wait 0.1");
		Assert.Contains("active=True", play.Show("fpsBusinessCard"));
		play.Do("wait 0.3", "tap", "wait 0.1");
		Assert.Contains("active=False", play.Show("fpsBusinessCard"));
		Assert.True(Lift.Control.allowControl);
	}

	[Fact]
	public void RoomTwoPlaysTheToyBoxAfterTheTriggerAndGivesTheMatches()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 2);
		// Looking at the trigger first plays nothing. The ToyBox sound needs the toy box looked at
		// before, and it plays once only, as the third look shows.
		Assert.DoesNotContain("sound ToyBox", Lift.Look(play, "trigger", 0.5f));
		Assert.Contains("sound ToyBox", play.Do("look ToyBox", "wait 0.3", "look trigger", "wait 0.5"));
		Assert.DoesNotContain("sound ToyBox", Lift.Look(play, "trigger", 0.5f));
		Lift.Look(play, "matchBox");
		Assert.Contains("active=True", play.Show("matchBoxIcon"));
		Assert.Contains("sound sfxMatchBox", play.Do("tap", "wait 0.5"));
		Assert.Contains("active=False", play.Show("matchBox"));
		Lift.Look(play, "Inventory", 0.5f);
		// The match box fills inventory slot 1, shown at x -0.30, y 0.53.
		Assert.Contains("pos=(-0.30, 0.53,", play.Show("1"));
	}

	[Fact]
	public void RoomsThreeAndFourLeakGasCaptionTheNewsAndGiveTheDocuments()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 2);
		// A 2 s wait catches the gas leak with the lift light out and red. The later waits trace
		// Button1 still off at 10.2 s after the press and on by 10.7 s, and the white 2.20 light
		// by 12.7 s.
		string leak = Lift.Press(play, 3, 2);
		Assert.Contains("sound sfxGasLeak", leak);
		Assert.Contains("intensity=0.00 color=(1.00, 0.40, 0.40, 1.00)", play.Show("Lift light"));
		play.Do("wait 8.2");
		Assert.Contains("baseOff", play.Show("Button1"));
		play.Do("wait 0.5");
		Assert.Contains("baseOn", play.Show("Button1"));
		play.Do("wait 2");
		Assert.Contains("intensity=2.20 color=(1.00, 1.00, 1.00, 1.00)", play.Show("Lift light"));
		play.Do("wait 10");
		Assert.Contains("active=True", play.Show("BusinessCard"));
		// The blood's height is read from its transform and must lie within half a unit of zero
		// here. After 25 s more it shows at y 0.53.
		float blood = Play.Find("blood").transform.position.y;
		Assert.InRange(blood, -0.5f, 0.5f);
		Assert.Contains("sound sfxBangMetal", play.Do("look trigger", "wait 0.5"));
		// Each news item sets the Subtitles text after 0.3 s of gaze, and looking away hides it.
		Lift.Look(play, "ReadNews01", 0.3f);
		Assert.Contains("text=\"Chemioxin Corp. trial starts today\"", play.Show("Subtitles"));
		Lift.Look(play, "ReadNews02", 0.3f);
		Assert.Contains("active=True", play.Show("Subtitles"));
		Assert.Contains("text=\"Police investigate lawyer fall\"", play.Show("Subtitles"));
		play.Do("look none", "wait 0.3");
		Assert.Contains("active=False", play.Show("Subtitles"));
		play.Do("wait 25");
		Assert.Contains("pos=(0.00, 0.53,", play.Show("blood"));

		// Floor 4's documents fill slot 2 at x -0.10 and switch both business card objects to the
		// dirty texture.
		Lift.Press(play, 4);
		Lift.Look(play, "documents");
		Assert.Contains("active=True", play.Show("documentsIcon"));
		Assert.Contains("sound sfxPaper", play.Do("tap", "wait 0.5"));
		Assert.Contains("active=False", play.Show("documents"));
		Assert.Contains("texture=businessCardDirt", play.Show("BusinessCard"));
		Assert.Contains("texture=businessCardDirt", play.Show("fpsBusinessCard"));
		Lift.Look(play, "Inventory", 0.5f);
		Assert.Contains("pos=(-0.10, 0.53,", play.Show("2"));

		// Going back to floor 3 after the documents gives ManShadowLight the manNoShadow cookie.
		Lift.Press(play, 3);
		Assert.Contains("cookie=manNoShadow", play.Show("ManShadowLight"));
	}

	[Fact]
	public void LeavingTheDocumentsAtTheToyBoxTakesThemFromTheInventory()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 4);
		Lift.Take(play, "documents");
		Lift.Press(play, 2);
		Lift.Hold(play, "2");
		// Holding slot 2 shows the documents in hand. Tapping the toy box then takes them, and
		// slot 2 drops from y 0.53 to 0.45.
		Assert.Contains("active=True", play.Show("fpsDocs"));
		Lift.Look(play, "ToyBox");
		Assert.Contains("active=True", play.Show("ToyBoxIcon"));
		Assert.Contains("sound sfxPaper", play.Do("tap", "wait 0.5"));
		Assert.Contains("active=False", play.Show("fpsDocs"));
		Lift.Look(play, "Inventory", 0.5f);
		Assert.Contains("pos=(-0.10, 0.45,", play.Show("2"));
	}

	[Fact]
	public void RoomFiveWalksTheManAndUnlocksThePanelWhenHeSearches()
	{
		Play play = Lift.Ride();
		// With a 4 s wait the light is out and button 1 off. The man's z goes from 16.5–25.5 at 14
		// s to 0.75–9 at 26 s, and his searching at 51 s lights button 6 but not 7.
		Lift.Press(play, 5, 4);
		Assert.Contains("intensity=0.00", play.Show("Lift light"));
		Assert.Contains("baseOff", play.Show("Button1"));
		play.Do("wait 10");
		Assert.InRange(Play.Find("Man_Null").transform.position.z, 16.5f, 25.5f);
		play.Do("wait 12");
		Assert.Contains("active=False", play.Show("light01"));
		Assert.Contains("active=True", play.Show("light02"));
		Assert.InRange(Play.Find("Man_Null").transform.position.z, 0.75f, 9f);
		play.Do("wait 25");
		Assert.Contains("animator=Searching", play.Show("suite"));
		Assert.Contains("active=True", play.Show("light03"));
		Assert.Contains("baseOn", play.Show("Button6"));
		Assert.Contains("baseOff", play.Show("Button7"));
		// Leaving by floor 1 hides the corridor and light03. Coming back to floor 5 for 10 s plays
		// music07, leaves the man at z 25.5–26 and hides suite.
		Lift.Press(play, 1);
		Assert.Contains("active=False", play.Show("25_Corridor"));
		Assert.Contains("active=False", play.Show("light03"));
		Lift.Press(play, 5, 10);
		Assert.Contains("clip=music07", play.Show("Main Camera"));
		Assert.InRange(Play.Find("Man_Null").transform.position.z, 25.5f, 26f);
		Assert.Contains("active=False", play.Show("light01"));
		Assert.Contains("active=False", play.Show("suite"));
	}

	[Fact]
	public void RoomFiveAfterRoomSixWithTheMatchesUnlocksButtonSeven()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 2);
		Lift.Take(play, "matchBox");
		Lift.Press(play, 6);
		play.Do("look TV", "wait 0.3", "look CCTV", "wait 0.3", "look BangingBox", "wait 2", "look TV", "wait 0.5", "look neverSleep", "wait 1.5");
		// Here the matches were taken and room 6 played first, so 55 s on floor 5 lights button 7.
		Lift.Press(play, 5, 55);
		Assert.Contains("baseOn", play.Show("Button7"));
	}

	[Fact]
	public void RoomSixBangsAfterBothScreensThenShowsTheGhostAndTheNeverSleepBox()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 6);
		// TV alone leaves button 1 off; the banging starts only once CCTV follows.
		play.Do("look TV", "wait 0.3");
		Assert.Contains("baseOff", play.Show("Button1"));
		Assert.Contains("sound sfxBanging", play.Do("look CCTV", "wait 0.3"));
		Assert.Contains("active=True", play.Show("BangingBox"));
		// Two seconds on the box bring the clatter, hide the box, put the ghost on the CCTV screen
		// and swap the toy blocks.
		Assert.Contains("sound sfxClatter", play.Do("look BangingBox", "wait 2"));
		Assert.Contains("active=False", play.Show("BangingBox"));
		Assert.Contains("texture=ghostTv", play.Show("CCTVScreenImage"));
		Assert.Contains("active=False", play.Show("toyBlockStart"));
		Assert.Contains("active=True", play.Show("toyBlockFinish"));
		Assert.Contains("sound sfxWhisper", play.Do("look TV", "wait 0.5"));
		Assert.Contains("active=True", play.Show("neverSleep"));
		string reveal = play.Do("look neverSleep", "wait 1.5");
		Assert.Contains("sound sfxReveal", reveal);
		// The fade-out leaves the room's source at 0; the reveal is heard at full volume.
		Assert.DoesNotContain("sfxReveal volume=", reveal);
		Assert.Contains("playing=False", play.Show("neverSleep"));
		Assert.Contains("texture=noGhostTv", play.Show("CCTVScreenImage"));
		Assert.Contains("baseOn", play.Show("Button1"));
		// Returning from floor 1 changes both screens: returnTv on the CCTV and matchesAd on the
		// monitor.
		Lift.Press(play, 1);
		Lift.Press(play, 6);
		Assert.Contains("texture=returnTv", play.Show("CCTVScreenImage"));
		Assert.Contains("texture=matchesAd", play.Show("monitor"));
	}

	[Fact]
	public void RoomSixWaitsForBothScreens()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 6);
		// Order matters: CCTV before TV brings no banging, while TV then CCTV does.
		Assert.DoesNotContain("sfxBanging", play.Do("look CCTV", "wait 0.3", "look BangingBox", "wait 0.5"));
		Assert.Contains("sound sfxBanging", play.Do("look TV", "wait 0.3", "look CCTV", "wait 0.3"));
	}

	[Fact]
	public void RoomSevenWalksGivesTheKeyAndTheGhostSendsThePlayerBackToTheLift()
	{
		Play play = Lift.ToRoomSeven(false);
		Assert.Contains("intensity=0.00", play.Show("Lift light"));
		Lift.Look(play, "HospitalWalk");
		Assert.Contains("active=True", play.Show("HospitalWalkIcon"));
		// The footsteps start within 12 s of the tap. By 25 s the player stands at z 13.55 with
		// its source stopped.
		Assert.Contains("sound footsteps", play.Do("tap", "wait 12"));
		play.Do("wait 13");
		Assert.Contains("pos=(0.00, 0.50, 13.55)", play.Show("Player"));
		Assert.Contains("playing=False", play.Show("Player"));
		Assert.Contains("sound sfxKey", Lift.Take(play, "key"));
		Assert.Contains("active=False", play.Show("key"));
		play.Do("wait 11");
		// Eleven seconds after the key is taken, the ghost's alpha lies between 0.1 and 0.6.
		Assert.InRange(Play.Find("GhostVictim").GetComponent<Renderer>().material.color.a, 0.1f, 0.6f);
		// Two 3 s sightings with looks away between them put the room light out. Holding item 1
		// then leads to the door slam within 36 s, the player back at z -2.15, and button 7 lit 4
		// s later.
		play.Do("wait 2", "look GhostVictim", "wait 3", "look none", "wait 7", "look GhostVictim", "wait 3", "look none", "wait 3");
		Assert.Contains("intensity=0.00", play.Show("27_HospitalRoom Light"));
		Lift.Hold(play, "1");
		Assert.Contains("sound sfxDoorSlam", play.Do("wait 36"));
		Assert.Contains("pos=(0.00, 0.00, -2.15)", play.Show("Player"));
		Assert.Contains("pos=(-0.60,", play.Show("DoorLeft"));
		Assert.Contains("baseOff", play.Show("Button7"));
		play.Do("wait 4");
		Assert.Contains("baseOn", play.Show("Button7"));
		Lift.Press(play, 1);
		// Returning to room 7 from floor 1 hides the ghost and shows the patient crying at a fixed
		// spot.
		Assert.Contains("sound sfxCrying", Lift.Press(play, 7, 8));
		Assert.Contains("active=False", play.Show("GhostVictim"));
		Assert.Contains("pos=(-0.01, 0.02, 6.17)", play.Show("patient"));
		Assert.Contains("animator=Crying", play.Show("patient"));
	}

	[Fact]
	public void RoomSevensGhostFadesOnTwoSightingsOnly()
	{
		Play play = Lift.ToRoomSeven(false);
		Lift.Take(play, "key");
		// One 5 s sighting moves the ghost to x 4 with the room light still at 1. The second
		// sighting moves it to z 15, and a third leaves it there.
		play.Do("wait 11", "look GhostVictim", "wait 5");
		Assert.Contains("pos=(4.00, 0.82, 11.58)", play.Show("GhostVictim"));
		Assert.Contains("intensity=1.00", play.Show("27_HospitalRoom Light"));
		play.Do("look none", "wait 7", "look GhostVictim", "wait 3");
		Assert.Contains("pos=(0.00, 0.82, 15.00)", play.Show("GhostVictim"));
		play.Do("look none", "wait 3", "look GhostVictim", "wait 3");
		Assert.Contains("pos=(0.00, 0.82, 15.00)", play.Show("GhostVictim"));
	}
}
