/*
 * Blinks its text object five times, 0.2 s off and 0.2 s on (about 2 s), then clears GamePlayGUI's
 * best-score flag and destroys its own object.
 */
using UnityEngine;
using System.Collections;

public class HighScoreEffect : MonoBehaviour {

	public GameObject texBlinkig;

	void Start () {
		StartCoroutine(ShowScoreeffect());
	}
	

	IEnumerator ShowScoreeffect()
	{
		for(int i=0; i<5; i++)
		{
			texBlinkig.SetActive(false);
			yield return new WaitForSeconds(0.2f);
			texBlinkig.SetActive(true);
			yield return new WaitForSeconds(0.2f);
		}
		GamePlayGUI.instance.showBestScoreEffect=false;
		Destroy(gameObject);
	}
}
