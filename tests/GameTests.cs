/*
 * Drives whole game flows through the host's scenes. Each test starts with Play.Fresh or
 * Play.Innings, which restore the scripts' static fields to their launch values and delete
 * PlayerPrefs.txt unless prefs are kept. It then sends host commands and asserts on the printed
 * output, on live objects and on saved state. Commands run in order, so the waits between sends
 * decide which timed game events have already happened. Tests run one at a time because they share
 * these statics and the prefs file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's jobs, through the host's scenes.
public class GameTests
{
	[Fact]
	public void MenuStartLoadsSavedSettingsAndShowsTheBest()
	{
		Play.Fresh();
		// Saving, quitting and then starting fresh with keepPrefs acts as a relaunch: the menu
		// must read the best score and the music flag back from the stored prefs.
		Game.BestScore = "37";
		Game.SaveGameSettings();
		// Written straight to prefs after the save, so Music Off on relaunch shows that the flag
		// is read from the stored key.
		PlayerPrefs.SetInt("Music Status", 0);
		Play.Do("quit");
		Play.Fresh(keepPrefs: true);
		// The short wait lets the menu's start-up code run before the screen text is printed.
		string shown = Play.Do("wait 0.1", "show");
		Assert.Contains("Best Score: Best: 37", shown);
		Assert.Contains("Music Text: Music Off", shown);
		Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void ChoosingACountryLoadsGamePlayWithItsNameFlagAndTextures()
	{
		Play.Fresh();
		// Stats hold best, hundreds and fifties in that order, so (64, 2, 5) shows in the country
		// list as Best 64, 100s 2 and 50s 5.
		Game.countryStats[3] = new Vector3(64, 2, 5);
		Game.SaveGameSettings();
		string shown = Play.Do("load \"Main Menu\"", "send \"Main Screen\" _PlayButtonClicked", "wait 1", "show");
		// The play button moves the GUI camera to x 20, where the country list is, and nine
		// country items are spawned.
		Assert.Contains("GUI Camera: (20.0, 0.0, 10.0)", shown);
		Assert.Equal(9, EngineHost.Live().Count(g => g.name == "Country Item(Clone)"));
		Assert.Contains("Best: 64\n50s: 5\n100s: 2", shown);

		// Item #4 is the country at index 3, as its previous best of 64 confirms. The name, left
		// flag, idle texture and previous best all come from that country, while the right flag
		// must show a different one.
		shown = Play.Do("send \"Country Item(Clone)#4\" ItemClicked", "wait 1", "show");
		Assert.Equal(1, Application.loadedLevel);
		// Assert.Matches takes a regex, so [123] matches a single digit 1, 2 or 3 after the name.
		Assert.Matches("Player Name: New Zealand Batsman [123]", shown);
		Assert.Contains("Left Flag texture: New Zealand Flag", shown);
		Assert.DoesNotContain("Right Flag texture: New Zealand Flag", shown);
		Assert.Equal("NewZealand Idle", PlayerAnimationEventScript.instance.selectedPlayerTexture[0].name);
		Assert.Equal("64", GameManager.instance.previousBest);
	}

	[Fact]
	public void ATapInTheHitWindowScoresRuns()
	{
		Play.Innings();
		// The first ball is bowled 3.75 s into Game Play, so a tap at 4.24 s lands about half a
		// second after it, inside the hit window. The 3.2 s wait lets the runs settle.
		string shown = Play.Do("wait 4.24", Play.Tap, "wait 3.2", "show");
		int runs = int.Parse(GameManager.instance.currentScore);
		Assert.Contains("[sound] batHitSound", shown);
		// After one ball the over reads 0.1 and the strike rate is runs times 100, so a four shows
		// S/R 400.
		Assert.Contains(runs, new[] { 1, 2, 3, 4, 6 });
		Assert.Contains("Score: Runs  " + runs, shown);
		Assert.Contains("Overs: Over 0.1", shown);
		Assert.Contains("Strike Rate: S/R " + runs * 100, shown);
	}

	[Fact]
	public void ABallLeftAloneIsOutAndTheSummarySavesTheCountrysStats()
	{
		Play.Innings();
		// The first ball is hit, and the second is left alone and bowls the batsman, which plays
		// the miss and out sounds.
		string shown = Play.Do("wait 4.24", Play.Tap, "wait 4.6");
		Assert.Contains("[sound] ballMissSound\n[sound] outSound", shown);
		Assert.False(GameObject.Find("Stumps").collider.enabled);
		Assert.True(GameEffect.instance.stumps[1].animation.IsPlaying("StumpsAnimationSec"));
		// The game-over popup is not up right after the out; the next one-second wait lets the
		// summary appear.
		Assert.Null(GameOverPopupScript.instance);

		shown = Play.Do("wait 1", "show", "quit");
		string runs = GameManager.instance.currentScore;
		Assert.Contains("postScore(YOUR_APPPRIX_SECRET_KEY, " + runs + ")", shown);
		Assert.Contains("showAd(0)", shown);
		// Two balls were faced, so the strike rate is runs times 100 over 2: 3 runs gives S/R 150.
		Assert.Contains("Runs: " + runs + "\n4s: " + GameManager.instance.fours + "\n6s: " + GameManager.instance.sixs + "\nBalls: 2\nS/R: " + int.Parse(runs) * 50, shown);
		// The singular Run is used only when the score text is exactly "1".
		Assert.Contains("Best Score: Best : " + runs + (runs == "1" ? "  Run " : "  Runs "), shown);
		// Stats are saved per country as best, hundreds, fifties; a fresh start plays as India.
		Assert.Contains("India Stat\t" + runs + ",0,0", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, GamePlayGUI.instance.platButton.controlState);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartAndMainMenuGoOn()
	{
		Play.Innings();
		// Pausing at 4 s sets timeScale to 0, so the two-second wait adds no ball. One second
		// after resume the count reaches 1.
		Play.Do("wait 4", "send \"Game Play GUI\" GamePauseButtonClicked", "wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("0", GameManager.instance.ballPlayed);
		Play.Do("send \"Pause Screen(Clone)\" ResumeButtonClicked", "wait 1");
		Assert.Equal("1", GameManager.instance.ballPlayed);
		Assert.Null(GameObject.Find("Pause Screen(Clone)"));

		GameManager before = GameManager.instance;
		// Restart sets time back to 1 and builds a new GameManager with a ball count of 0 and no
		// tap-to-play prompt.
		Play.Do("send \"Game Play GUI\" GamePauseButtonClicked", "send \"Pause Screen(Clone)\" RestartButtonClicked", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.NotSame(before, GameManager.instance);
		Assert.Equal("0", GameManager.instance.ballPlayed);
		Assert.False(GamePlayGUI.instance.tapToPlayGo.activeSelf);

		// Main Menu from pause returns to level 0 with the GUI camera at the same place as after
		// the play button.
		Play.Do("send \"Game Play GUI\" GamePauseButtonClicked", "send \"Pause Screen(Clone)\" MainMenuButtonClicked", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("GUI Camera: (20.0, 0.0, 10.0)", Play.Do("show"));

		// Shop from pause sets time back to 1, loads level 2 and brings the fader panel in from
		// the back.
		Play.Do("load \"Game Play\"", "wait 2", "send \"Game Play GUI\" GamePauseButtonClicked", "send \"Pause Screen(Clone)\" ShopButtonClicked", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(UIPanelManager.SHOW_MODE.BringInBack, FaderScript.instance.faderPanel.shownMode);
	}

	[Fact]
	public void SoundAndMusicTogglesMuteAndAreSaved()
	{
		Play.Fresh();
		// Each toggle flips its label and the mute of its audio source and saves its status key,
		// with 0 meaning off. The sound button's state number becomes 1.
		string shown = Play.Do("send \"Settings Screen\" SoundONOFFButtonClicked", "send \"Settings Screen\" MusicONOFFButtonClicked", "show");
		Assert.Contains("Sound Text: Sound Off\nMusic Text: Music Off", shown);
		Assert.True(GameObject.Find("Button Tap Sound").GetComponent<AudioSource>().mute);
		Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().mute);
		Assert.Equal(1, AudioSettings.instance.soundButton.StateNum);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound Status", 1));

		// Music toggles back on by itself while sound stays muted.
		shown = Play.Do("send \"Settings Screen\" MusicONOFFButtonClicked", "show");
		Assert.Contains("Music Text: Music On", shown);
		Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().mute);
		Assert.True(GameObject.Find("Button Tap Sound").GetComponent<AudioSource>().mute);

		// The pause screen's buttons take the saved states: sound off is state 1 and music on is
		// state 0.
		Play.Do("load \"Game Play\"", "wait 1", "send \"Game Play GUI\" GamePauseButtonClicked", "wait 0.1");
		PauseScreenScript pause = GameObject.Find("Pause Screen(Clone)").GetComponent<PauseScreenScript>();
		Assert.Equal(1, pause.soundButton.StateNum);
		Assert.Equal(0, pause.musicButton.StateNum);
	}

	[Fact]
	public void ProgressOutlivesARestartUntilReset()
	{
		Play.Fresh();
		// Stats, unlock flags and the best must survive a save, quit and relaunch. The reset
		// button must then zero all three in the prefs that the next relaunch loads.
		Game.countryStats[8] = new Vector3(75, 0, 1);
		Game.playerUnlockedStatus[3] = 1;
		Game.BestScore = "75";
		Game.SaveGameSettings();
		Play.Do("quit");
		Play.Fresh(keepPrefs: true);
		Assert.Equal(new Vector3(75, 0, 1), Game.countryStats[8]);
		Assert.Equal(1, Game.playerUnlockedStatus[3]);

		Play.Do("send \"Main Screen\" ResetButtonClicked", "wait 0.1", "quit");
		Play.Fresh(keepPrefs: true);
		Assert.Equal("0", Game.BestScore);
		Assert.Equal(0, Game.playerUnlockedStatus[3]);
		Assert.Equal(Vector3.zero, Game.countryStats[8]);
	}

	[Fact]
	public void StoreTabsSwitchTheItems()
	{
		// The store opens on stunt items. The theme tab replaces them with theme clones and
		// destroys the old items, which Unity's bool conversion then reports as false.
		Play.Fresh("Store");
		GameObject[] stunts = StoreScreenScript.instance.scrollListItemsArray;
		Assert.Equal(new[] { "Stunt Item 1(Clone)", "Stunt Item 2(Clone)" }, stunts.Select(g => g.name));
		Play.Do("send \"Store Screen\" ThemeButtonClicked", "wait 0.1");
		Assert.Equal(new[] { "Theme Item 1(Clone)", "Theme Item 2(Clone)" }, StoreScreenScript.instance.scrollListItemsArray.Select(g => g.name));
		Assert.False(stunts[0]);
		Assert.Equal(2, StoreScreenScript.instance.themeButton.localPosition.y);

		GameObject[] themes = StoreScreenScript.instance.scrollListItemsArray;
		// Clicking the tab that is already selected keeps the same array instance, so the list is
		// not rebuilt.
		Play.Do("send \"Store Screen\" ThemeButtonClicked", "wait 0.1");
		Assert.Same(themes, StoreScreenScript.instance.scrollListItemsArray);
		// Back returns the GUI camera to x 0.
		Assert.Contains("GUI Camera: (0.0, 0.0, 10.0)", Play.Do("send \"Store Screen\" BackButtonClicked", "wait 0.5", "show"));
	}

	[Fact]
	public void TestPurchaseUnlocksEveryPlayerAfterThreeSecondsOneAtATime()
	{
		Play.Fresh();
		// A test purchase completes after three seconds, and a second request made while it is
		// pending does not appear. The unlock lands between 2.9 s and 3.1 s.
		string shown = Play.Do("call InAppController.instance.PurchaseProduct com.obtazo.as.allbirds", "call InAppController.instance.PurchaseProduct com.obtazo.as.coinpack1", "wait 2.9");
		Assert.Contains("[activity view] Test Purchase", shown);
		Assert.DoesNotContain("coinpack1", shown);
		Assert.False(Game.IsAllBirdsUnlocked());
		shown = Play.Do("wait 0.2");
		Assert.True(Game.IsAllBirdsUnlocked());
		Assert.Contains("Dummy Purchase : com.obtazo.as.allbirds Successful", shown);
		// A completed purchase also records the IAP flag in prefs.
		Assert.Equal(1, PlayerPrefs.GetInt("Has Done IAP", 0));
	}

	[Fact]
	public void GoogleBillingAnswersUnpaidAndRestoreFinishesEmpty()
	{
		Play.Fresh();
		// With isReadyForAppStore set, purchases go through the billing path. It answers this
		// product as unpaid with a failure alert and leaves it locked, and restore finishes with a
		// success alert.
		Game.isReadyForAppStore = true;
		Play.Do("load \"Main Menu\"");
		string shown = Play.Do("call InAppController.instance.PurchaseProduct com.obtazo.as.allbirds", "wait 3.5");
		Assert.Contains("[alert] Failed !! | com.obtazo.as.allbirds was not paid for | Close", shown);
		Assert.False(Game.IsAllBirdsUnlocked());
		Assert.Contains("[alert] Restore Successful", Play.Do("send \"Settings Screen\" RestoreAllPurchasesClicked"));
	}

	[Fact]
	public void ShareSendsTheBestAndTheStoreLink()
	{
		Play.Fresh();
		// Share sends an Android intent holding the best score and the store link. A best of 0
		// reads Run and 12 reads Runs.
		string shown = Play.Do("send \"Main Screen\" ShareButtonClicked");
		Assert.Contains("putExtra(null, I Scored 0 Run in Super Cricket !!)", shown);
		Assert.Contains("putExtra(null, https://play.google.com/store/apps/details?id=com.galremex.cricket)", shown);
		Assert.Contains("currentActivity.startActivity(android.content.Intent)", shown);
		Game.BestScore = "12";
		Assert.Contains("I Scored 12 Runs in Super Cricket !!", Play.Do("send \"Main Screen\" ShareButtonClicked"));
	}

	[Fact]
	public void LeaderboardShowsTheSignedInPlayersBest()
	{
		Play.Fresh();
		// Before any submit the leaderboard shows no score; after submitting 42 it shows 42.
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: player no score", Play.Do("send \"Main Screen\" LeaderboardButtonClicked"));
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: player 42", Play.Do("call GooglePlayScript.SubmitScore 42", "send \"Main Screen\" LeaderboardButtonClicked"));
	}

	[Fact]
	public void RateOpensTheStoreLink()
	{
		Play.Fresh();
		Assert.Contains("[open] https://play.google.com/store/apps/details?id=com.galremex.cricket", Play.Do("send \"Main Screen\" RateButtonClicked"));
	}

	[Fact]
	public void BackKeyLeavesTheGameThenQuitsTheMenu()
	{
		Play.Innings();
		// Escape while paused in an innings goes to the menu and sets time back to 1. Escape on
		// the menu quits, and the prefs file exists after the quit.
		Play.Do("send \"Game Play GUI\" GamePauseButtonClicked", "key Escape");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Play.Do("wait 0.1", "key Escape");
		Assert.True(EngineHost.quit);
		Assert.True(File.Exists("PlayerPrefs.txt"));
	}
}
