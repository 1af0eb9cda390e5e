/*
 * Checks the rules beneath the game flows: country order across saving, the selection list and
 * Game Play; summary counting of fifties and hundreds; over, strike-rate and best-score maths; the
 * hold after a fifty; the ball-speed cap; the time-out that ends a round; line wrapping; and
 * in-app defaults.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the game's jobs rest on.
public class RulesTests
{
	[Fact]
	public void CountryIndexOrdersAgreeAndTheRivalIsNeverThePlayer()
	{
		Play.Fresh();
		// Each country's best is its index plus one. Saving and reloading into a new array checks
		// that the stat order matches the host's country list and the selection items.
		for (int i = 0; i < Game.totalCountryIngame; i++)
			Game.countryStats[i] = new Vector3(i + 1, 0, 0);
		Game.SaveGameSettings();
		Game.countryStats = new Vector3[Game.totalCountryIngame];
		Game.LoadGameSettings();
		for (int i = 0; i < Game.totalCountryIngame; i++)
		{
			string country = Host.Scenes.Countries[i];
			Assert.Equal(i + 1, Game.countryStats[i].x);
			CountryItem item = CountrySelectionScreen.instance.carItems[i];
			Assert.Equal(country.Replace(" ", "").ToLower(), item.country.ToString().ToLower());
			Game.selectedCountry = item.country;
			Game.SelectedCountryIndex = i;
			// Repeated loads check on each load that the right flag is a different country from
			// the player's.
			for (int round = 0; round < 10; round++)
			{
				string shown = Play.Do("load \"Game Play\"", "show");
				Assert.StartsWith(country + " Batsman", GamePlayGUI.instance.playerName.text);
				Assert.Contains("Left Flag texture: " + country + " Flag", shown);
				Assert.DoesNotContain("Right Flag texture: " + country + " Flag", shown);
				Assert.Equal(item.country + " Idle", PlayerAnimationEventScript.instance.selectedPlayerTexture[0].name);
			}
		}
	}

	[Fact]
	public void SummaryCountsAFiftyOrAHundredAndKeepsTheBest()
	{
		Play.Innings();
		// Each forced game over summarises the current score. 120 counts a hundred and sets the
		// best, 50 counts a fifty and 49 counts neither, giving (120, 1, 1).
		foreach (string runs in new[] { "120", "50", "49" })
		{
			GameManager.instance.currentScore = runs;
			Object.Instantiate(GamePrefabs.instance.gameOverPrefeb, Vector3.zero, Quaternion.identity);
			Play.Do("wait 0.1");
		}
		Assert.Equal(new Vector3(120, 1, 1), Game.countryStats[0]);
	}

	[Fact]
	public void OversStrikeRateAndNewBestFollowTheBalls()
	{
		Play.Innings();
		GamePlayGUI gui = GamePlayGUI.instance;
		GameManager.instance.currentScore = "37";
		gui.UpdateGui();
		// The strike rate stays blank before any ball.
		Assert.Equal("", gui.playerStrikeRate.text);
		// 14 balls make over 2.2, and 37 × 100 / 14 = 264.28 shows as 264. The best becomes 37.
		for (int i = 0; i < 14; i++)
			gui.UpdateBall();
		gui.UpdateGui();
		Assert.Equal("Over 2.2", gui.noOfOverPlayed.text);
		Assert.Equal("S/R 264", gui.playerStrikeRate.text);
		Assert.Equal("37", Game.BestScore);

		Assert.True(gui.showBestScoreEffect);
		// The first new best already set the effect flag; a later new best returns true without
		// setting it again.
		gui.showBestScoreEffect = false;
		GameManager.instance.currentScore = "38";
		Assert.True(gui.UpdatePlayerBestScore());
		Assert.False(gui.showBestScoreEffect);
		Assert.Equal("38", Game.BestScore);
	}

	[Fact]
	public void AFiftyPausesTheBowlingUntilTheBatWaveEnds()
	{
		Play.Innings();
		Play.Do("wait 4.24");
		// Scoring from 49 passes fifty, which plays BatWave and confetti and holds the next ball
		// until 5 to 6.5 s after the tap. noOfFifity reads 2 here.
		GameManager.instance.currentScore = "49";
		Play.Do(Play.Tap, "wait 1.5");
		Assert.True(GamePlayGUI.instance.PlayerFbx.animation.IsPlaying("BatWave"));
		Assert.True(GameEffect.instance.confettyPfx.emit);
		Assert.Equal(2, GameManager.instance.noOfFifity);
		Play.Do("wait 3.5");
		Assert.Equal("1", GameManager.instance.ballPlayed);
		Assert.False(GameEffect.instance.confettyPfx.emit);
		Play.Do("wait 1.5");
		Assert.Equal("2", GameManager.instance.ballPlayed);
	}

	[Fact]
	public void BallSpeedRisesToItsCap()
	{
		Play.Innings();
		// Five speed increases take maxBallX to 10.2. Set to 11, it stays at 11 through 40 s of
		// play, despite the timed rise that EngineTests shows.
		string shown = Play.Do(Enumerable.Repeat("call GameManager.instance.IncreaseBallSpeed", 5).Concat(new[] { "call GameManager.instance.maxBallX" }).ToArray());
		Assert.Equal("10.2", shown.Trim());
		Play.Do("call GameManager.instance.maxBallX 11", "wait 40");
		Assert.Equal(11, GameManager.instance.maxBallX);
	}

	[Fact]
	public void TimeGaugeRunsOutAndEndsTheRound()
	{
		Play.Innings();
		// Starting the timer with 0.3 s left lets the gauge empty within the 1.5 s wait, which
		// sets the state to GameOver.
		Play.Do("wait 1", "call GameManager.instance.StartGame", "call TimeManager.instance.StartUpdatingTime", "call TimeManager.instance.currentTime 0.3", "wait 1.5");
		Assert.Equal(Game.GameState.GameOver, Game.gameState);
	}

	[Fact]
	public void FormattedStringBreaksLongLines()
	{
		// Words join while the line fits the width. "the quick" is exactly 9 characters, so
		// "brown" wraps; at width 7 "bbb cc" fits but "aaaa bbb" does not.
		Assert.Equal("the quick\nbrown fox", Game.GetFormattedString("the quick brown fox", 9));
		Assert.Equal("aaaa\nbbb cc", Game.GetFormattedString("aaaa bbb cc", 7));
	}

	[Fact]
	public void UnsavedInAppKeysKeepTheirDefaults()
	{
		Play.Fresh();
		// A key missing from prefs leaves the field's current value in place. Once "Flu Door" is
		// saved as 0, loading reads that value.
		IAPList.isFluDoorUnlocked = 1;
		IAPList.LoadIAPs();
		Assert.Equal(1, IAPList.isFluDoorUnlocked);
		PlayerPrefs.SetInt("Flu Door", 0);
		IAPList.LoadIAPs();
		Assert.Equal(0, IAPList.isFluDoorUnlocked);
	}
}
