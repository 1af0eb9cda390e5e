/*
 * Demo screen that listens for the tournament event while enabled and draws two buttons, one
 * opening the tournament screen and one posting a fixed score.
 */
using UnityEngine;

public class DemoScene : MonoBehaviour {


	void OnEnable () {
		AppprixManager.onTournamentInfoFetched += OnTournamentInfoFetched;
	}
	
	void OnDisable () {
		AppprixManager.onTournamentInfoFetched -= OnTournamentInfoFetched;
	}

	void OnTournamentInfoFetched(bool showTournamentButton){

	}

	void OnGUI () {
		
		// Buttons span 80% of the width and are centred: at width 1000, x is 100.
		int buttonWidth = (int)(Screen.width * 0.8f);
		if (GUI.Button (new Rect (Screen.width / 2 - buttonWidth / 2, Screen.height / 5, buttonWidth, Screen.height / 8), "Show Tournament Screen")) {
			Appprix.ShowTournamentScreen();
		}
		if (GUI.Button (new Rect (Screen.width / 2 - buttonWidth / 2, Screen.height / 5 * 2, buttonWidth, Screen.height / 8), "Post Score")) {
			Appprix.PostScore("3242",AppprixManager.instance.appSecretKey);
		}
	}
}
