/*
 * Drives the game scene through Play's helpers and checks scoring, platform and scenery scrolling,
 * the revive and game-over panels, best-score saving, sign-up, login and pausing. Start, Round and
 * MissShort are the building blocks. Start loads a clean scene and lets the next platform slide
 * in, Round builds a bridge long enough to cross and waits the round out, and MissShort builds a
 * bridge that falls short. Each test brings the scene to Start's state, by Start itself or by Load
 * and a wait, before it calls Round or MissShort.
 */
using System.Linq;
using KiiCorp.Cloud.Storage;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// The game scene with the next platform slid in.
	/// </summary>
	static void Start ()
	{
		Load ("game");
		// Sixty frames let the next platform finish sliding from NEW_POS + 320 to NEW_POS.
		Player.Wait (60);
	}

	/// <summary>
	/// A bridge just longer than the river (it grows 3 a frame), and the round played out.
	/// </summary>
	static void Round ()
	{
		// For a river width of 99, this holds for 34 frames and gives a 102 bridge, 3 past the
		// river.
		Player.Hold (Common.RIVER_WIDTH / 3 + 1);
		Player.Wait (500);
	}

	static void MissShort ()
	{
		// A one-frame hold grows the bridge to only 3, which falls short of any wider river, so
		// the hero drops.
		Player.Hold (1);
		Player.Wait (100);
	}

	static void Register (string name)
	{
		// The password is the name plus a fixed suffix, the same pair the tests later pass to
		// XmlManager.UpdateUser so that a stored login can succeed.
		KiiUser.BuilderWithName (name).Build ().Register (name + " password", (user, e) => { });
		Player.Wait (2);
	}

	static float Left (Platform platform)
	{
		// Edges come from the centre x and half the sprite width: a 100-wide sprite at x 0 spans
		// -50 to 50.
		return platform.transform.localPosition.x - platform.GetComponent<UISprite> ().width / 2f;
	}

	static float Right (Platform platform)
	{
		return platform.transform.localPosition.x + platform.GetComponent<UISprite> ().width / 2f;
	}

	static Transform Hero ()
	{
		return GameObject.Find ("hero").transform;
	}

	[Fact]
	public void StartPutsTheHeroOnTheFirstPlatformAndSlidesInTheNext ()
	{
		Load ("game");
		Assert.Equal ("0", Text ("score"));
		// The tests take index 0 as the platform the hero stands on and index 1 as the next one.
		Platform[] platforms = Object.FindObjectsOfType<Platform> ();
		// The hero stands 62 in from the first platform's edge, however narrow it is.
		Assert.InRange (Right (platforms[0]) - Hero ().localPosition.x, 61, 62);
		// Right after loading, the next platform sits 320 beyond its resting spot, and 60 frames
		// later it has arrived.
		Assert.Equal (Common.NEW_POS + 320, platforms[1].transform.localPosition.x);
		Player.Wait (60);
		Assert.Equal (Common.NEW_POS, platforms[1].transform.localPosition.x);
		Assert.Null (GameObject.Find ("bridge"));
		Assert.Equal (5, Find<Transform> ("trees").Cast<Transform> ().Count ());
		Assert.NotNull (GameObject.FindGameObjectWithTag ("cloud"));

		// starter is registered before other, so the final check cannot pass just because starter
		// was the last one registered.
		Register ("starter");
		Register ("other");
		XmlManager.UpdateUser ("starter", "starter password");
		// A stored revive value becomes the starting score when the game is entered.
		PlayerPrefs.SetInt ("revive", 7);
		Enter ("game");
		Player.Wait (2);
		Assert.Equal ("7", Text ("score"));
		Assert.Equal ("starter", KiiUser.CurrentUser.Username);
	}

	[Fact]
	public void ARoundScoresOneAndScrollsTheWorldBack ()
	{
		Start ();
		Platform next = Object.FindObjectsOfType<Platform> ()[1];
		float nextX = next.transform.localPosition.x;
		// The last tree is tracked so that its scroll can be compared with the platforms'.
		Transform tree = Find<Transform> ("trees").Cast<Transform> ().Last ();
		float treeX = tree.localPosition.x;
		Round ();
		Assert.Equal ("1", Text ("score"));
		// After a round the hero is set back to -640 / 2.6, about -246.15.
		Assert.Equal (-640 / 2.6f, Hero ().localPosition.x);
		float shift = nextX - next.transform.localPosition.x;
		Assert.True (shift > 0);
		// Trees scroll a quarter as far as the platforms, compared to two decimal places.
		Assert.Equal (shift / 4, treeX - tree.localPosition.x, 2);
		Platform newest = Object.FindObjectsOfType<Platform> ().Last ();
		// Sprite widths are whole pixels, so the gap may be up to one more than the river.
		Assert.InRange (Left (newest) - Right (next), Common.RIVER_WIDTH, Common.RIVER_WIDTH + 1);
	}

	[Fact]
	public void AShortOrLongBridgeDropsTheHeroToTheReviveScreen ()
	{
		Start ();
		Round ();
		MissShort ();
		// -960 / 6.5 is about -147.7, and the hero ends below it after falling.
		Assert.True (Hero ().localPosition.y < -960 / 6.5f);
		Assert.NotNull (GameObject.Find ("Revive(Clone)"));
		// A miss after scoring 1 stores that score as revive.
		Assert.Equal (1, PlayerPrefs.GetInt ("revive"));

		// A 300-frame hold makes a 900 bridge, which overshoots.
		Start ();
		Player.Hold (300);
		Player.Wait (300);
		Assert.True (Hero ().localPosition.y < -960 / 6.5f);
		Assert.NotNull (GameObject.Find ("Revive(Clone)"));
		// A miss at score 0 stores -1, not 0.
		Assert.Equal (-1, PlayerPrefs.GetInt ("revive"));
	}

	[Fact]
	public void ReviveKeepsTheScoreOnceThenTheGameIsOver ()
	{
		// A miss at 0 is stored apart from a score to keep, and revives at 0.
		foreach (string score in new[] { "1", "0" }) {
			Start ();
			if (score == "1")
				Round ();
			MissShort ();
			// The trailer button revives, and 61 frames later the score is as it was before the
			// miss.
			Player.Tap ("trailerBtn");
			Player.Wait (61);
			Assert.Equal (score, Text ("score"));
			// A second miss in the same game skips the revive panel and ends the game.
			MissShort ();
			Assert.Null (GameObject.Find ("Revive(Clone)"));
			Assert.NotNull (GameObject.Find ("GameOver(Clone)"));
		}
	}

	[Fact]
	public void GameOverShowsTheScoreAndKeepsAnUnbeatenBest ()
	{
		Start ();
		// Best is set after Start so that Load's clearing does not wipe it, and a round worth 1
		// leaves it unbeaten.
		PlayerPrefs.SetInt ("best", 5);
		Round ();
		MissShort ();
		Player.Tap ("closeBtn");
		Player.Wait (2);
		Assert.Null (GameObject.Find ("Revive(Clone)"));
		Assert.Equal ("1", Text ("over_score"));
		Assert.Equal ("5", Text ("over_best"));
		Assert.Equal (5, PlayerPrefs.GetInt ("best"));
		// Closing the revive panel resets the stored revive to 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("revive"));
		Assert.False (Find<UIButton> ("pauseBtn").enabled);
		Assert.Null (GameObject.Find ("waiting"));
	}

	[Fact]
	public void ABeatenBestIsSavedAndSentForASignedUpPlayer ()
	{
		Load ("game");
		// Registering, storing the login and entering without clearing means the round is played
		// signed in.
		Register ("best");
		XmlManager.UpdateUser ("best", "best password");
		Enter ("game");
		Player.Wait (60);
		Round ();
		MissShort ();
		Player.Tap ("closeBtn");
		Player.Wait (2);
		Assert.Equal (1, PlayerPrefs.GetInt ("best"));
		// Score 1 beats the cleared best of 0, so it is saved and appears as a leaderboard row.
		Assert.Contains (Rows (), row => row.EndsWith (" best 1"));
		Player.Wait (2);
		// Two frames later a uri has been stored.
		Assert.NotEqual ("", PlayerPrefs.GetString ("uri"));
	}

	[Fact]
	public void SignUpRefusesTakenAndEmptyNamesAndGreetsANewPlayer ()
	{
		Start ();
		Register ("taken");
		MissShort ();
		Player.Tap ("closeBtn");
		Player.Tap ("SignUpBtn");
		Assert.NotNull (GameObject.Find ("InputBg(Clone)"));
		// A taken name and an empty one both get the same failure text, and the OK button is off
		// while the check runs and on again after it.
		foreach (string name in new[] { "taken", "" }) {
			Player.Type ("Label", name);
			Player.Tap ("OKBtn");
			Assert.False (Find<UIButton> ("OKBtn").enabled);
			Player.Wait (2);
			Assert.Equal ("It's already exist,pleasy try another one!", Text ("failInfo"));
			Assert.True (Find<UIButton> ("OKBtn").enabled);
		}
		Player.Type ("Label", "newcomer");
		Player.Tap ("OKBtn");
		Player.Wait (4);
		// A free name is stored and greeted, and the sign-up button is removed.
		Assert.Equal ("newcomer", PlayerPrefs.GetString ("name"));
		Assert.Contains ("newcomer", Text ("hello"));
		Assert.Null (GameObject.Find ("SignUpBtn"));
		Assert.NotEqual ("", PlayerPrefs.GetString ("uri"));
		Player.Wait (30);
		Assert.Null (GameObject.Find ("InputBg(Clone)"));

		// The next start logs in; another phone that knows only the name does not.
		Assert.Contains ("Login succeeded", Log (() => { Enter ("game"); Player.Wait (2); }));
		// With only the name left in storage, the login fails.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetString ("name", "newcomer");
		Assert.Contains ("Login failed", Log (() => { Enter ("game"); Player.Wait (2); }));
	}

	[Fact]
	public void PauseStopsTheGameUntilContinued ()
	{
		Start ();
		Player.Tap ("pauseBtn");
		Assert.NotNull (GameObject.Find ("PausePanel(Clone)"));
		// Holding while paused builds no bridge.
		Player.Hold (10);
		Assert.Null (GameObject.Find ("bridge"));
		Player.Tap ("continueBtn");
		Player.Wait (1);
		Assert.Null (GameObject.Find ("PausePanel(Clone)"));
		Player.Hold (10);
		// Ten frames held after continuing grow the bridge to 10 × 3 = 30.
		Assert.Equal (30, Find<UISprite> ("bridge").height);
	}

	[Fact]
	public void PausePanelRestartsAFreshRoundOrGoesHome ()
	{
		Start ();
		PlayerPrefs.SetInt ("revive", 3);
		Player.Tap ("pauseBtn");
		// Restart sets the score and the stored revive back to 0 and clears STOP_FLAG.
		Player.Tap ("restartBtn");
		Player.Wait (1);
		Assert.Equal ("0", Text ("score"));
		Assert.Equal (0, PlayerPrefs.GetInt ("revive"));
		Assert.False (Common.STOP_FLAG);
		Player.Tap ("pauseBtn");
		// Home loads the scene whose Main Camera carries Welcome.
		Player.Tap ("homeBtn");
		Player.Wait (1);
		Assert.NotNull (Find<Welcome> ("Main Camera"));
	}
}
