/*
 * Keeps a single persistent manager that initialises the plugin from inspector-set keys and
 * forwards application pause and resume to it. It also turns a string tournament reply into a
 * static flag plus a bool event.
 */
using UnityEngine;

public class AppprixManager : MonoBehaviour
{
	public static AppprixManager instance = null;
	
	public static bool shouldShowTournamentButton;
	
	public string appKey = string.Empty;
	
	public string appSecretKey = string.Empty;
	
	public static event System.Action<bool> onTournamentInfoFetched;
	
	void Awake () {
		
		// A later copy destroys its own GameObject and returns, so only the first instance
		// survives and calls Init.
		if( instance != null ) {
			Destroy( gameObject );
			return;
		} else {
			instance = this;
		}

		DontDestroyOnLoad( gameObject );
		gameObject.name = "AppprixManager" ;

		if (appKey != string.Empty && appSecretKey != string.Empty) {
			Appprix.Init (appKey,appSecretKey);
		}else{
			Debug.Log("Missing app key or app secret key");
		}
		
	}

	
	void OnTournamentInfoFetched (string showTournamentButton)
	{
		if (onTournamentInfoFetched != null) {
			
			// Only the exact text "true" enables the button; "True" or any other value counts as
			// false.
			if(showTournamentButton=="true"){
				shouldShowTournamentButton = true;
				Debug.Log("App is Tournament Enabled");				
				onTournamentInfoFetched( true );
			}else{
				Debug.Log("App is not Tournament Enabled");
				shouldShowTournamentButton = false;				
				onTournamentInfoFetched( false );
			}
		} else {
			// With no subscriber the flag is still set, by the same rule.
			shouldShowTournamentButton = showTournamentButton=="true";
			Debug.Log("No Listener For Tournament Info");
		}

	}
	
	void OnApplicationPause(bool paused)	{	
		Appprix.Pause(paused,appSecretKey);	
	}

	public static string GetScoreString(string currentScoreString, int increment)
	{
		
		// "10" with an increment of 5 gives "15"; non-integer text makes int.Parse throw.
		int currentScore = int.Parse(currentScoreString);
		
		currentScore += increment;
		return currentScore.ToString();
	}

}
