/*
 * Holds game-wide static state: the game state, per-player unlock flags, per-country stats, the
 * best score and the selected player. LoadGameSettings fills these from PlayerPrefs and
 * PlayerPrefsX along with the IAP list, SaveGameSettings writes the same keys back, and Reset
 * wipes all prefs before saving defaults. It also offers fixed platform answers, a network check
 * and a word-wrap helper.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	public enum GameState
	{
		None,
		Start,
		Playing,
		Pause,
		GameOver,
		Finish
	}
	public static GameState gameState = GameState.None;
		
	public static int[] playerUnlockedStatus;

	public enum SelectCountry
	{
		Australia,BanglaDesh,England,India,
		NewZealand,Pakistan,SouthAfrica,SriLanka,WestIndies
	}
	public static bool isReadyForAppStore = false;
	public static int totalCountryIngame = 9;
	public static  SelectCountry selectedCountry = SelectCountry.India;
	/// <summary>
	/// Indexed by the string keys used in LoadGameSettings and SaveGameSettings (0 is India Stat, 8
	/// is BAD Stat), not by the SelectCountry order. Both methods must keep the same mapping.
	/// </summary>
	public static Vector3[] countryStats = new Vector3[totalCountryIngame];
	
	public static bool isStarting = true;
	public static int SelectedCountryIndex = 0;
	public static int totalNoOfBirds = 8;
	public static int currentPlayerIndex = 0;
	public static bool resetCamPos = false;
	
	public static int highScore = 0;
	public static int spinCount = 0;
	public static string BestScore = "0";
	
	public static void Reset()
	{
		// DeleteAll clears every PlayerPrefs key, including keys other scripts store, such as the
		// audio flags.
		PlayerPrefs.DeleteAll();

		playerUnlockedStatus = new int[totalNoOfBirds];
		// Slot 0 is always unlocked, and LoadGameSettings forces the same after reading.
		playerUnlockedStatus[0] = 1;
		currentPlayerIndex = 0;
		highScore = 0;
		BestScore = "0";
		spinCount = 0;
		countryStats = new Vector3[totalCountryIngame];
		IAPList.Reset();
		SaveGameSettings();
	}
	internal static void LoadGameSettings()
	{
		IAPList.LoadIAPs();
		Screen.fullScreen = true;

		
		playerUnlockedStatus = PlayerPrefsX.GetIntArray("Player Unlocked Status", 0, totalNoOfBirds);
		playerUnlockedStatus[0] = 1;
		BestScore = PlayerPrefs.GetString("Best Score", BestScore);
		currentPlayerIndex = PlayerPrefs.GetInt("Current Player Index", currentPlayerIndex);
	
		
		countryStats[0] = PlayerPrefsX.GetVector3 ("India Stat");
		countryStats[1] = PlayerPrefsX.GetVector3 ("pakiStan Stat");
		countryStats[2] = PlayerPrefsX.GetVector3 ("Aus Stat");
		countryStats[3] = PlayerPrefsX.GetVector3 ("NewZeaLand Stat");
		countryStats[4] = PlayerPrefsX.GetVector3 ("SA Stat");
		countryStats[5] = PlayerPrefsX.GetVector3 ("Eng Stat");
		countryStats[6] = PlayerPrefsX.GetVector3 ("Sri Stat");
		countryStats[7] = PlayerPrefsX.GetVector3 ("WesIn Stat");
		countryStats[8] = PlayerPrefsX.GetVector3 ("BAD Stat");
		
	}
	
	internal static void SaveGameSettings()
	{
		IAPList.SaveIAPs();
		PlayerPrefs.SetString("Best Score", BestScore);
		PlayerPrefsX.SetIntArray("Player Unlocked Status", playerUnlockedStatus);
		PlayerPrefs.SetInt("Current Player Index", currentPlayerIndex);
		
		PlayerPrefsX.SetVector3 ("India Stat",countryStats[0]);
		PlayerPrefsX.SetVector3 ("pakiStan Stat",countryStats[1]);
		PlayerPrefsX.SetVector3 ("Aus Stat",countryStats[2]);
		PlayerPrefsX.SetVector3 ("NewZeaLand Stat",countryStats[3]);
		PlayerPrefsX.SetVector3 ("SA Stat",countryStats[4]);
		PlayerPrefsX.SetVector3 ("Eng Stat",countryStats[5]);
		PlayerPrefsX.SetVector3 ("Sri Stat",countryStats[6]);
		PlayerPrefsX.SetVector3 ("WesIn Stat",countryStats[7]);
		PlayerPrefsX.SetVector3 ("BAD Stat",countryStats[8]);
		
		
	}
	
	internal static bool IsAllBirdsUnlocked()
	{
		// An empty array returns true.
		for(int i = 0 ; i <playerUnlockedStatus.Length ; i++)
		{
			if(playerUnlockedStatus[i] == 0)
				return false;
		}
		return true;
	}
	
	/*
	
	 0-Australia
	 1-Bangladeh
	 2-England
	 3-India
	 4-New Zealand
	 5-Pakistan
	 6-South Africa
	 7-Sri Lanka
	 8-West Indies
	*/
	
	/*
	0 - Not Reachable at all
	1 - Reachable via carrier data only
	2 - Reachable via WiFi or cable*/
	internal static bool isAndroid()
	{
		return true;
	}
	internal static bool isIOS()
	{
		return false;
	}
	internal static bool IsNetworkAvailable()
	{
		// Only NotReachable gives false; every other reachability value returns true.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		else if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
		        Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		return true;	
	}
	
	internal static string GetFormattedString(string missionText, int maxLetterInOneLine)
	{
		
		
		string formattedString = string.Empty;
		
		int lineLength=0;
		string[] ss = missionText.Split(' ');
		for (int i= 0; i < ss.Length; i++) {
			// Adds the word's length plus one for the separating space, except for the first word.
			lineLength+=ss[i].Length+(i!=0 ? 1 : 0);
			// Worked example with "the quick brown fox" and a limit of 9: "the quick" reaches 9
			// and stays on the line. "brown" would bring it to 15, so a line break is inserted and
			// the count restarts at 5. " fox" then brings it to 9, giving "the quick\nbrown fox".
			// A word longer than the limit is never split, and if it is the first word the result
			// starts with a line break.
			if (lineLength>maxLetterInOneLine){
				formattedString+="\n";
				lineLength=ss[i].Length;
			}	else if (i!=0) {
				formattedString+=" ";
			}
			formattedString+=ss[i];
		}
		return formattedString;
	}
}
