/*
 * Checks the lift episode: intro cards, the button panel, floor rides, the alarm, matches and
 * inventory, and music per room. Most tests start from Lift.Start or Lift.Ride and press buttons
 * through Lift.Press; some call Lift.Control's methods directly to test one rule without playing
 * up to it. Doors and panel are judged by the x position in Show's text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EpisodeTwoTests
{
	[Fact]
	public void IntroCardsGiveControlWaitForTheInventoryAndUnlockButtonZero()
	{
		Play play = new Play();
		// After the tap, intro01 by 4 s and intro02 by 10 s with control allowed; intro02 then
		// stays until the inventory is looked at.
		play.Do("wait 8", "look Door02", "tap", "wait 4");
		Assert.Contains("texture=intro01", play.Show("GameGui"));
		play.Do("wait 6");
		Assert.Contains("texture=intro02", play.Show("GameGui"));
		Assert.True(Lift.Control.allowControl);
		play.Do("wait 10");
		Assert.Contains("texture=intro02", play.Show("GameGui"));
		play.Do("look Inventory", "wait 1");
		Assert.Contains("texture=intro03", play.Show("GameGui"));
		// Button0's base turns on between 5 and 12 s after looking away, with intro05; the GUI is
		// inactive 7 s later.
		play.Do("look none", "wait 5");
		Assert.Contains("texture=intro04", play.Show("GameGui"));
		Assert.Contains("materials=buttonOff,baseOff", play.Show("Button0"));
		play.Do("wait 7");
		Assert.Contains("texture=intro05", play.Show("GameGui"));
		Assert.Contains("materials=buttonOff,baseOn", play.Show("Button0"));
		play.Do("wait 7");
		Assert.Contains("active=False", play.Show("GameGui"));
	}

	[Fact]
	public void PanelOpensTheRideStartsAndFloorButtonsSwapTheRooms()
	{
		Play play = Lift.Start();
		play.Do("look Lift_Buttons", "wait 0.1");
		Assert.Contains("active=True", play.Show("panelIcon"));
		play.Do("tap", "wait 0.7");
		// Lift_Buttons at x 0.71 is the open panel; 1.20 is the closed one.
		Assert.Contains("pos=(0.71,", play.Show("Lift_Buttons"));
		Assert.Contains("sound sfxButtonTap", play.Do("look Button0", "wait 0.1", "tap", "wait 1"));
		// Pressing Button0 at the start unlocks floors 1 to 6 but not 7.
		for (int i = 1; i < 7; i++)
			Assert.Contains("baseOn", play.Show("Button" + i));
		Assert.Contains("baseOff", play.Show("Button7"));
		Assert.Contains("pos=(1.20,", play.Do("look none", "wait 1", "show Lift_Buttons"));
		Lift.Press(play, 1, 7.5f);
		Assert.Contains("active=True", play.Show("21_Room"));
		Assert.Contains("clip=music01 playing=True", play.Show("Main Camera"));
		Assert.Contains("intensity=0.", play.Show("21_Room Light"));
		play.Do("wait 4");
		Assert.Contains("intensity=1.00", play.Show("21_Room Light"));
		// DoorLeft at -1.47 is open; -0.60, seen in later tests, is shut.
		Assert.Contains("pos=(-1.47,", play.Show("DoorLeft"));
		Lift.Press(play, 4);
		Assert.Contains("active=True", play.Show("24_Apartment"));
		Assert.Contains("active=False", play.Show("21_Room"));
		Lift.Press(play, 1);
		Assert.Contains("active=True", play.Show("21_Room"));
	}

	[Fact]
	public void ButtonZeroAfterTheStartRaisesTheAlarmAndASecondPressQuitsToTheMenu()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 0, 0.5f);
		// A red-tinted lift light and the subtitle show the alarm; a second tap half a second in
		// quits.
		Assert.Contains("color=(1.00, 0.40, 0.40, 1.00)", play.Show("Lift light"));
		Assert.Contains("text=\"Press again to exit\"", play.Show("Subtitles"));
		Assert.Contains("level 0", play.Do("tap"));
	}

	[Fact]
	public void AlarmEndsAfterFiveSeconds()
	{
		Play play = Lift.Ride();
		// After 5.5 s the light is white again and a tap no longer quits, so the alarm is over by
		// then.
		Lift.Press(play, 0, 5.5f);
		Assert.Contains("color=(1.00, 1.00, 1.00, 1.00)", play.Show("Lift light"));
		Assert.DoesNotContain("level 0", play.Do("tap", "wait 0.5"));
	}

	[Fact]
	public void MatchIsStruckFromTheInventoryBurnsOutAndTheRemoveItemEmptiesTheHand()
	{
		Play play = Lift.Start();
		play.Do("look Inventory", "wait 0.5");
		// Raised items sit at y 0.53 and lowered ones at 0.45; only item 1, the match, is raised
		// here.
		Assert.Contains("pos=(-0.30, 0.53,", play.Show("1"));
		Assert.Contains("pos=(-0.10, 0.45,", play.Show("2"));
		Assert.Contains("pos=(0.10, 0.45,", play.Show("3"));
		Assert.Contains("sound sfxStrike", play.Do("look 1", "wait 0.2", "tap", "wait 1.5"));
		Assert.Contains("pos=(-0.30, 0.45,", play.Show("1"));
		Assert.Contains("active=True", play.Show("FPS_Match"));
		// Intensity is at least 2.5 after striking and reaches 0 within 11 s more; the match
		// leaves the hand 2 s after that.
		Assert.True(Play.Find("MatchLight").GetComponent<Light>().intensity >= 2.5f);
		play.Do("wait 11");
		Assert.True(Play.Find("MatchLight").GetComponent<Light>().intensity <= 0);
		play.Do("wait 2");
		Assert.Contains("active=False", play.Show("FPS_Match"));
		Lift.Hold(play, "1");
		Lift.Look(play, "Inventory", 0.5f);
		Assert.Contains("pos=(0.30, 0.53,", play.Show("4"));
		play.Do("look 4", "wait 0.2", "tap", "wait 0.5");
		Assert.Contains("active=False", play.Show("FPS_Match"));
		play.Do("look none", "wait 0.5");
		Assert.Contains("pos=(0.30, 0.45,", play.Show("4"));
	}

	[Fact]
	public void FloorButtonsDoNothingWhileTheDoorsAreShut()
	{
		Play play = Lift.Ride();
		Lift.Press(play, 1, 0.5f);
		// The press of 2 comes soon after the press of 1, while the doors are shut, and 12 s later
		// the lift still shows floor 1's room.
		Lift.Press(play, 2, 12);
		Assert.Contains("active=True", play.Show("21_Room"));
		Assert.Contains("active=False", play.Show("22_Room"));
	}

	[Fact]
	public void PanelActiveUnlocksButtonsBelowItsCountAndPanelInactiveLocksAllButTheExit()
	{
		Play play = Lift.Ride();
		Lift.Control.PanelActive(8);
		play.Do("wait 0.1");
		for (int i = 0; i < 8; i++)
			Assert.Contains("baseOn", play.Show("Button" + i));
		Lift.Control.RoomAvailable(8);
		// After RoomAvailable(8), PanelInactive still turns off every button from 0 to 7.
		Lift.Control.PanelInactive();
		play.Do("wait 0.1");
		for (int i = 0; i < 8; i++)
			Assert.Contains("baseOff", play.Show("Button" + i));
		Lift.Control.PanelActive(1);
		Lift.Press(play, 8, 3);
		Assert.Contains("pos=(-0.60,", play.Show("DoorLeft"));
	}

	[Fact]
	public void NewFloorClosesSwapsAndOpensInItsOrder()
	{
		Play play = Lift.Ride();
		// 21_Room is still inactive at 1.9 s and active at 2.1 s with the door shut; the door
		// stays shut at 6.9 s and is open by 9.1 s.
		Lift.Press(play, 1, 1.9f);
		Assert.Contains("active=False", play.Show("21_Room"));
		play.Do("wait 0.2");
		Assert.Contains("active=True", play.Show("21_Room"));
		Assert.Contains("pos=(-0.60,", play.Show("DoorLeft"));
		play.Do("wait 4.8");
		Assert.Contains("pos=(-0.60,", play.Show("DoorLeft"));
		play.Do("wait 2.2");
		Assert.Contains("pos=(-1.47,", play.Show("DoorLeft"));
	}

	[Fact]
	public void InventoryInHandAddsToTheHandAndItemFourEmptiesIt()
	{
		Play play = Lift.Start();
		Lift.Control.InventoryInHand(Play.Find("1"));
		Lift.Control.InventoryInHand(Play.Find("2"));
		play.Do("wait 0.1");
		// Items 1 and 2 put the match and the docs in hand together; item 4 then clears both.
		Assert.Contains("active=True", play.Show("FPS_Match"));
		Assert.Contains("active=True", play.Show("fpsDocs"));
		Lift.Control.InventoryInHand(Play.Find("4"));
		play.Do("wait 0.1");
		Assert.Contains("active=False", play.Show("FPS_Match"));
		Assert.Contains("active=False", play.Show("fpsDocs"));
	}

	[Fact]
	public void NullInventoryClosesTheItemsForOneToThreeAndTheRemoveItemOtherwise()
	{
		Play play = Lift.Start();
		play.Do("look Inventory", "wait 0.5");
		// NullInventory of "4" leaves item 1 raised at 0.53, while "1" lowers it to 0.45.
		Lift.Control.NullInventory("4");
		play.Do("wait 0.5");
		Assert.Contains("pos=(-0.30, 0.53,", play.Show("1"));
		Lift.Control.NullInventory("1");
		play.Do("wait 0.5");
		Assert.Contains("pos=(-0.30, 0.45,", play.Show("1"));
	}

	[Fact]
	public void NewRoomPicksEachFloorsMusicAndKeepsTheLastForAnUnknownName()
	{
		Play play = Lift.Start();
		MusicController music = Play.Find("Main Camera").GetComponent<MusicController>();
		// Entries whose clip repeats the one before (28_RoomDirt, room0, 25_Return, room8a) pass
		// only if that clip is kept or chosen again, so the order of this array matters.
		var rooms = new[] { ("21_Room", "music01"), ("22_Room", "music02"), ("23_Corridor", "music03"), ("24_Apartment", "music04"),
			("25_Corridor", "music05"), ("28_RoomDirt", "music05"), ("26_CCTV", "music06"), ("room0", "music06"),
			("27_HospitalRoom", "music07"), ("25_Return", "music07"), ("HappyEnd", "music08"), ("room8a", "music08") };
		foreach ((string room, string clip) in rooms)
		{
			music.NewRoom(room);
			music.OpenRoom(1);
			// Only the last non-empty line of output is checked, so this pair's clip must be the
			// latest sound.
			Assert.Contains("sound " + clip, play.Do("wait 0.1").Split('\n').Last(l => l.Length > 0));
		}
	}
}
