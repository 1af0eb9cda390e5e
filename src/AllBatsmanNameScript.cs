/*
 * Picks the batsman-name list for the country in Game.SelectedCountryIndex when the object wakes,
 * then has GamePlayGUI draw one random name from it, so GamePlayGUI.instance must already be set
 * before this Awake runs.
 */
using UnityEngine;

public class AllBatsmanNameScript : MonoBehaviour {

	public static AllBatsmanNameScript instance;

	public string[] india;
	public string[] pakistan;
	public string[] australia;
	public string[] newzealand;
	public string[] england;
	public string[] southAfrica;
	public string[] banladesh;
	public string[] westIndies;
	public string[] srilanka;

	internal string[] selectedPlayerNames;


	void Awake () {
		instance=this;
		SetPlayerName();
	}

	void SetPlayerName(){
		// Index order differs from field order: 4 is southAfrica, 5 england, 6 srilanka, 7
		// westIndies and 8 banladesh; any other index leaves selectedPlayerNames as it was.
		switch(Game.SelectedCountryIndex){
			case 0:
				selectedPlayerNames=india;
				break;
			case 1:
				selectedPlayerNames=pakistan;
				break;
			case 2:
				selectedPlayerNames=australia;
				break;
			case 3:
				selectedPlayerNames=newzealand;
				break;
			case 4:
				selectedPlayerNames=southAfrica;
				break;
			case 5:
				selectedPlayerNames=england;
				break;
			case 6:
				selectedPlayerNames=srilanka;
				break;
			case 7:
				selectedPlayerNames=westIndies;
				break;
			case 8:
				selectedPlayerNames=banladesh;
				break;
		}
		GamePlayGUI.instance.setPlayerName();
	}
}
