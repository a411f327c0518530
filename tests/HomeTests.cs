/*
 * Exercises the home scene: the banner request logged on opening, the music and effect switches,
 * the leaderboard, the back key and the play button. The switches are stored in PlayerPrefs as 0
 * for on and 1 for off, and the scene reads them when it loads as well as when they are tapped.
 * Each test begins with Load, so stored values and game statics start cleared. The leaderboard
 * test first seeds the scores bucket through the Kii SDK.
 */
using KiiCorp.Cloud.Storage;
using UnityEngine;
using Xunit;

public class HomeTests : Play
{
	[Fact]
	public void OpeningRequestsTheBannerAndAppliesTheStoredSwitches ()
	{
		Assert.Contains ("Banner YOUR_BANNER_AD_UNIT_ID at Bottom", Log (() => Load ("home")));
		Assert.True (Find<AudioSource> ("Music").isPlaying);
		Assert.Equal ("music_on", Find<UISprite> ("musicBtn").spriteName);
		Assert.Equal ("effect_on", Find<UIButton> ("effectBtn").normalSprite);

		// Setting both switches to 1 and re-entering without clearing shows they are read at load:
		// the music stops and both icons turn off.
		PlayerPrefs.SetInt ("music", 1);
		PlayerPrefs.SetInt ("effect", 1);
		Enter ("home");
		Assert.False (Find<AudioSource> ("Music").isPlaying);
		Assert.Equal ("music_off", Find<UIButton> ("musicBtn").normalSprite);
		Assert.Equal ("effect_off", Find<UISprite> ("effectBtn").spriteName);
	}

	[Fact]
	public void MusicSwitchFlipsTheStoredSwitchTheIconAndTheMusic ()
	{
		Load ("home");
		Player.Tap ("musicBtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.Equal ("music_off", Find<UISprite> ("musicBtn").spriteName);
		Assert.False (Find<AudioSource> ("Music").isPlaying);
		Player.Tap ("musicBtn");
		Assert.Equal (0, PlayerPrefs.GetInt ("music"));
		Assert.Equal ("music_on", Find<UIButton> ("musicBtn").normalSprite);
		Assert.True (Find<AudioSource> ("Music").isPlaying);
	}

	[Fact]
	public void ButtonSoundsPlayOnlyWhileTheEffectSwitchIsOn ()
	{
		Load ("home");
		Player.Tap ("effectBtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("effect"));
		Assert.Equal ("effect_off", Find<UISprite> ("effectBtn").spriteName);
		Player.Tap ("rankBtn");
		// With effects off, tapping rank plays no button sound.
		Assert.False (Find<AudioSource> ("Effect").isPlaying);
		Player.Tap ("effectBtn");
		Assert.Equal (0, PlayerPrefs.GetInt ("effect"));
		Assert.Equal ("effect_on", Find<UIButton> ("effectBtn").normalSprite);
		// With effects back on, the close tap plays it.
		Player.Tap ("closeBtn");
		Assert.True (Find<AudioSource> ("Effect").isPlaying);
	}

	[Fact]
	public void LeaderboardListsTheBestScoresFirstAndCloses ()
	{
		// Scores are saved out of order so the check shows sorting, and the save callbacks are
		// ignored.
		foreach (int score in new int[] { 3001, 3003, 3002 }) {
			KiiObject entry = Kii.Bucket ("scores").NewKiiObject ();
			entry["score"] = score;
			entry["username"] = "seed" + score;
			entry.Save ((obj, e) => { });
		}
		Load ("home");
		Player.Tap ("rankBtn");
		// The rank button stays off while the scores load.
		Assert.False (Find<UIButton> ("rankBtn").enabled);
		Player.Wait (2);
		Assert.Equal (new[] { "1 seed3003 3003", "2 seed3002 3002", "3 seed3001 3001" }, Rows ().GetRange (0, 3));
		Assert.Null (GameObject.Find ("waiting"));

		Player.Tap ("closeBtn");
		// The panel is still there 20 frames after closing and gone by 30, when the rank button is
		// back on.
		Player.Wait (20);
		Assert.NotNull (GameObject.Find ("rankPanel(Clone)"));
		Player.Wait (10);
		Assert.Null (GameObject.Find ("rankPanel(Clone)"));
		Assert.True (Find<UIButton> ("rankBtn").enabled);
	}

	[Fact]
	public void BackKeyShowsTheAdAndAsksBeforeQuitting ()
	{
		Load ("home");
		// The first back press shows the interstitial ad, and the second opens the exit dialog and
		// turns the other buttons off.
		Assert.Contains ("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", Log (Player.Back));
		Player.Back ();
		Assert.NotNull (GameObject.Find ("exit(Clone)"));
		Assert.Null (GameObject.Find ("playBtn"));
		Assert.False (Find<UIButton> ("rankBtn").enabled);
		Assert.False (Find<UIButton> ("musicBtn").enabled);
		Assert.False (Find<UIButton> ("effectBtn").enabled);

		Player.Tap ("noBtn");
		Assert.NotNull (GameObject.Find ("playBtn"));
		Assert.True (Find<UIButton> ("rankBtn").enabled);
		Assert.True (Find<UIButton> ("musicBtn").enabled);
		Assert.True (Find<UIButton> ("effectBtn").enabled);
		// The dialog is gone 30 frames after No.
		Player.Wait (30);
		Assert.Null (GameObject.Find ("exit(Clone)"));

		bool quit = false;
		// Quitting is observed through Application.quitting.
		Application.quitting += () => quit = true;
		Player.Back ();
		Player.Tap ("yesBtn");
		Assert.True (quit);
	}

	[Fact]
	public void PlayButtonLoadsTheGame ()
	{
		Load ("home");
		Player.Tap ("playBtn");
		Player.Wait (1);
		Assert.NotNull (Find<GameManager> ("Main Camera"));
	}
}
