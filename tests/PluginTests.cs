/*
 * Exercises the three plugin wrappers through the host. The Demo scene's Appprix manager starts
 * with its keys and forwards score posts, the tournament screen, and pause and resume to the Java
 * side. QuasaVia ad calls are checked as Java calls, and its manager's messages are checked as C#
 * events. The CalraTra wrapper is checked for its Java calls and for the answers it caches, which
 * host "java" commands set before the wrapper reads them.
 */
using System;
using CalraTra.Platform;
using QuasaVia;
using UnityEngine;
using Xunit;

// The plugin wrappers, CalraTra.Platform, Appprix and QuasaVia, as the game and their demo join them.
public class PluginTests
{
	[Fact]
	public void AppprixInitsPostsPausesAndShowsTournaments()
	{
		string shown = Play.Fresh("Demo");
		Assert.Contains("com.appprix.unity.AppprixUnityPlugin.instance.init(YOUR_APPPRIX_APP_KEY, YOUR_APPPRIX_SECRET_KEY)", shown);
		// The demo's Post Score button posts 3242.
		Assert.Contains("instance.postScore(YOUR_APPPRIX_SECRET_KEY, 3242)", Play.Do("gui Post Score"));
		Assert.Contains("instance.showTournamentScreen()", Play.Do("gui Show Tournament Screen"));
		shown = Play.Do("pause", "resume");
		Assert.Contains("instance.onPause(YOUR_APPPRIX_SECRET_KEY)\n[java] com.appprix.unity.AppprixUnityPlugin.instance.onResume(YOUR_APPPRIX_SECRET_KEY)", shown);

		// Clearing the singleton lets a new manager register. Without keys it logs the missing-key
		// message, and the instance's object ends up named AppprixManager rather than x.
		AppprixManager.instance = null;
		Assert.Contains("Missing app key or app secret key", Play.Capture(() => new GameObject("x").AddComponent<AppprixManager>()));
		Assert.Equal("AppprixManager", AppprixManager.instance.name);
	}

	[Fact]
	public void TournamentInfoEnablesOnlyOnExactlyTrueWithOrWithoutASubscriber()
	{
		Play.Fresh("Demo");
		// Only the lowercase text "true" enables the tournament button; "True" counts as not
		// enabled.
		Assert.Contains("App is Tournament Enabled", Play.Do("send AppprixManager OnTournamentInfoFetched true"));
		Assert.True(AppprixManager.shouldShowTournamentButton);
		Assert.Contains("App is not Tournament Enabled", Play.Do("send AppprixManager OnTournamentInfoFetched True"));
		Assert.False(AppprixManager.shouldShowTournamentButton);

		// Once Main Menu loads there is no listener, so the flag still updates but the message
		// says nobody listens.
		Play.Do("send AppprixManager OnTournamentInfoFetched true", "load \"Main Menu\"");
		Assert.Contains("No Listener For Tournament Info", Play.Do("send AppprixManager OnTournamentInfoFetched false"));
		Assert.False(AppprixManager.shouldShowTournamentButton);
	}

	[Fact]
	public void GetScoreStringAddsAndThrowsOnEmptyText()
	{
		// The int is added to the parsed score text, so "3242" plus 10 gives "3252". Empty text
		// fails int parsing.
		Assert.Equal("3252", AppprixManager.GetScoreString("3242", 10));
		Assert.Throws<FormatException>(() => AppprixManager.GetScoreString("", 1));
	}

	[Fact]
	public void QuasaViaSendsAdCallsAsIntegersAndRaisesItsEvents()
	{
		Play.Fresh();
		// Ad network and position go to Java as integers, so the defaults appear as 0. Showing and
		// hiding the banner differ only in the last flag.
		string shown = Play.Do("call QuasaVia.QuasaViaBinding.CacheAd", "call QuasaVia.QuasaViaBinding.ShowAdmobBannerAd", "call QuasaVia.QuasaViaBinding.HideAdmobBannerAd",
			"call QuasaVia.QuasaViaBinding.Pause true", "call QuasaVia.QuasaViaBinding.Pause false", "call QuasaVia.QuasaViaBinding.Destroy");
		Assert.Contains("AdNetworkUnityPlugin.instance.cacheAd(0)", shown);
		Assert.Contains("instance.showAdmobBannerAd(0, 0, true)", shown);
		Assert.Contains("instance.showAdmobBannerAd(0, 0, false)", shown);
		Assert.Contains("instance.onPause()\n[java] com.quasavia.AdNetworkUnityPlugin.instance.onResume()", shown);
		Assert.Contains("instance.destroy()", shown);

		// Manager messages carry the network as a number string. 0 maps to AdRandom, 2 is cast
		// straight to the enum, and non-numeric text shows a FormatException in the output.
		AdNetwork? loaded = null, displayed = null;
		QuasaViaManager.adLoaded += a => loaded = a;
		QuasaViaManager.adDisplayed += a => displayed = a;
		Play.Do("send QuasaViaManager AdLoaded 0", "send QuasaViaManager AdDisplayed 2");
		Assert.Equal(AdNetwork.AdRandom, loaded);
		Assert.Equal((AdNetwork)2, displayed);
		Assert.Contains("FormatException", Play.Do("send QuasaViaManager AdLoaded x"));
	}

	[Fact]
	public void ThemeWrapperCallsTheJavaSideAndCachesItsAnswers()
	{
		Play.Fresh();
		// Init creates the Java object with the current activity and passes the game id and the
		// comma-split list. A progress answer of 99.9 is read as 99.
		string shown = Play.Do("java com.calratra.android.CalraTra.getProgress 99.9", "java com.calratra.android.CalraTra.activeTheme -1",
			"call CalraTra.Platform.NativeWrapper.init game1 a,b");
		Assert.Contains("[java] new com.calratra.android.CalraTra(com.unity3d.player.UnityPlayer.currentActivity)", shown);
		Assert.Contains("CalraTra.gg_init(CalraTraRootObject, game1, [a, b])", shown);
		Assert.Equal(99, NativeWrapper.Progress);
		Assert.Equal(-1, NativeWrapper.ActiveTheme);
		// Once progress reaches 100 it is cached and getProgress is not called again. A theme of
		// -1 is read again later, but the theme stays 2 after it has been read.
		Play.Do("java com.calratra.android.CalraTra.getProgress 100", "java com.calratra.android.CalraTra.activeTheme 2");
		Assert.Equal(100, NativeWrapper.Progress);
		Assert.Equal(2, NativeWrapper.ActiveTheme);
		Play.Do("java com.calratra.android.CalraTra.getProgress 5", "java com.calratra.android.CalraTra.activeTheme 3");
		Assert.DoesNotContain("getProgress", Play.Capture(() => Assert.Equal(100, NativeWrapper.Progress)));
		Assert.Equal(2, NativeWrapper.ActiveTheme);

		// Only an isForceUpdate answer of 1 counts as forced; 2 gives false.
		Play.Do("java com.calratra.android.CalraTra.isForceUpdate 2");
		Assert.False(NativeWrapper.isForced);
		Play.Do("java com.calratra.android.CalraTra.isForceUpdate 1");
		Assert.True(NativeWrapper.isForced);
		// Dispose drops the Java object, so CancelDownload afterwards throws
		// NullReferenceException.
		shown = Play.Do("call NativeWrapper.Download", "call NativeWrapper.CancelDownload", "call NativeWrapper.Dispose");
		Assert.Contains("CalraTra.download()\n[java] com.calratra.android.CalraTra.cancelDownload()", shown);
		Assert.Throws<NullReferenceException>(() => NativeWrapper.CancelDownload());
	}
}
