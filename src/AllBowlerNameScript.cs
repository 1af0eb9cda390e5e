/*
 * Holds per-country bowler name lists set in the inspector and exposes them through the static
 * instance; it does no selection of its own.
 */
using UnityEngine;

public class AllBowlerNameScript : MonoBehaviour {

	public static AllBowlerNameScript instance;
	
	public string[] india;
	public string[] pakistan;
	public string[] australia;
	public string[] newzealand;
	public string[] england;
	public string[] southAfrica;
	public string[] banladesh;
	public string[] westIndies;
	public string[] srilanka;

	void Awake () {
		instance=this;

	}
}
