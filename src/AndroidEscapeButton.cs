using UnityEngine;

/// <summary>
/// Pressing Escape returns to "Main Menu" when a GamePlayGUI instance exists, and quits the app
/// otherwise.
/// </summary>
public class AndroidEscapeButton : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape))
		{
			// Time scale is reset first, so a paused game does not carry its frozen time into the
			// loaded scene.
			Time.timeScale = 1;
			if(GamePlayGUI.instance)
				Application.LoadLevel("Main Menu");
			else
				Application.Quit();
		}
	}
}
