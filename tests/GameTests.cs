using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Holds for a bridge just longer than the river; the bridge grows 3 a frame.
	/// </summary>
	static void BuildAcross ()
	{
		Player.Hold (Common.RIVER_WIDTH / 3 + 1);
	}

	[Fact]
	public void ABridgeOfTheRightLengthScoresOne ()
	{
		Load ("game");
		Player.Wait (60);
		BuildAcross ();
		Player.Wait (300);
		Assert.Equal ("1", Text ("score"));
	}
}
