/*
 * Checks the start menu, each test on a fresh Play. Gaze commands pick a door or a sign, Show
 * reads the InteractGui card's texture and alpha, and a tap is expected to print the level it
 * loads.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void GazeAtEpisodeOneShowsItsCardAndATapLoadsIt()
	{
		Play play = new Play();
		play.Do("wait 8", "look Door01", "wait 1");
		Assert.Contains("texture=ep1Gui alpha=1.00", play.Show("InteractGui"));
		Assert.Contains("level 1", play.Do("tap"));
	}

	[Fact]
	public void EachSignShowsItsCardAndEscapeQuits()
	{
		Play play = new Play();
		play.Do("wait 8", "look ComingSoon", "wait 1");
		Assert.Contains("texture=comingSoonGui alpha=1.00", play.Show("InteractGui"));
		play.Do("look Door02", "wait 1");
		Assert.Contains("texture=ep2Gui alpha=1.00", play.Show("InteractGui"));
		// The tap loads episode two while the card shows ep2Gui, the last card raised after the
		// ComingSoon sign.
		Assert.Contains("level 2", play.Do("tap"));
		// A second Play is built for the escape check, and its constructor loads level 0 again, so
		// escape is pressed on the menu rather than in level 2.
		Assert.Contains("quit", new Play().Do("key escape"));
	}

	[Fact]
	public void IntroHidesInSecondFiveAndTheDoorsWaitForSecondSeven()
	{
		Play play = new Play();
		play.Do("wait 4");
		Assert.Contains("texture=introGui alpha=1.00", play.Show("InteractGui"));
		play.Do("wait 1.5");
		Assert.Contains("alpha=0.00", play.Show("InteractGui"));
		play.Do("look Door01", "wait 0.5");
		// The tap comes 6 seconds in (4 + 1.5 + 0.5). The card is hidden by then but must load no
		// level, and it keeps the introGui texture at alpha 0.
		Assert.DoesNotContain("level", play.Do("tap"));
		Assert.Contains("texture=introGui", play.Show("InteractGui"));
	}

	[Fact]
	public void UntaggedGeometryFadesTheCardAndLetsTheDoorRaiseItAgain()
	{
		Play play = new Play();
		// One second on Wall must bring the ep1 card to alpha 0 while keeping its texture, so a
		// later look at the door can raise the same card again.
		play.Do("wait 8", "look Door01", "wait 1", "look Wall", "wait 1");
		Assert.Contains("texture=ep1Gui alpha=0.00", play.Show("InteractGui"));
		play.Do("look Door01", "wait 1");
		Assert.Contains("texture=ep1Gui alpha=1.00", play.Show("InteractGui"));
	}
}
