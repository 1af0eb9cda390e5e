/*
 * Slides the settings panel to the origin over one second when asked, moves it straight to x -20
 * on back, and passes restore requests to InAppController.
 */
using UnityEngine;

public class SettingScreenScript : MonoBehaviour
{
	public static SettingScreenScript instance;
	
	public GameObject[] restoreStuffs;
	
	// Use this for initialization
	void Awake() 
	{
		instance = this;
	}
	
	void Start () 
	{
		
	}
	
	internal void BringItForward()
	{
		iTween.MoveTo(gameObject,new Vector3(0,0,0),1);
	}
	
	void BackButtonClicked()
	{
		transform.position = new Vector3(-20,0,transform.position.z);
	}
	
	void RestoreAllPurchasesClicked()
	{
		InAppController.instance.InitiateRestoreProduct();
	}
	
}
