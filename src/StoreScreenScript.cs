/*
 * Runs the store screen. It fills a scroll list from one of two prefab sets chosen by the static
 * currentIAPCategory, switches sets when a category button is pressed, and lets entries re-check
 * their state through RefreshStore. A product name placed in currentlyRequestedIAP before the
 * screen opens goes to InAppController one second after Start. scrollListItemsArray tracks the
 * current entries, so EmptyScrollList must run before a populate call replaces it.
 */
using UnityEngine;

public class StoreScreenScript : MonoBehaviour 
{
	/// <summary>
	/// Static, so the chosen tab survives scene loads and PopulateStore restores it on Start.
	/// </summary>
	public static IAPCategory currentIAPCategory;
	
	public enum IAPCategory
	{
		Stunts,
		Themes
	}
	
	
	
	internal static StoreScreenScript instance;
	
	public UIScrollList itemScrollList;
	
	private AudioSource buttonAudio;
	
	public GameObject[] FSThemePrefabs;
	public GameObject[] FSOtherPrefabs;
	
	internal GameObject[] scrollListItemsArray;
	
	public Transform themeButton;
	public Transform stuntButton;
	/// <summary>
	/// The string "none" marks that no purchase is pending.
	/// </summary>
	public static string currentlyRequestedIAP = "none";
	
	void Awake()
	{
		instance = this;
	}
	
	private void Start()
	{
		buttonAudio = GameObject.Find("Button Tap Sound").GetComponent<AudioSource>();
		PopulateStore();
		Invoke("CheckForRequestedIAP", 1f);
	}
	
	
	void CheckForRequestedIAP()
	{
		if(currentlyRequestedIAP != "none")
		{
			InAppController.instance.PurchaseProduct(currentlyRequestedIAP);
		}
		// Cleared in every case, so each stored request is sent at most once.
		currentlyRequestedIAP = "none";
	}
	
	internal void PopulateStore()
	{
		if(currentIAPCategory == IAPCategory.Themes)
		{
			// The selected tab button is raised to y 2 and the other sits at 1.8, and the same
			// pattern holds in the else branch.
			themeButton.localPosition = new Vector3(themeButton.localPosition.x , 2 , themeButton.localPosition.z);
			stuntButton.localPosition = new Vector3(stuntButton.localPosition.x , 1.8f , stuntButton.localPosition.z);
			
			iTween.PunchScale(themeButton.gameObject,new Vector3(.2f,.2f,.2f),1);
			
			PopulateFigureSkatingThemesIAPs();
		}
		else
		{
			themeButton.localPosition = new Vector3(themeButton.localPosition.x , 1.8f , themeButton.localPosition.z);
			stuntButton.localPosition = new Vector3(stuntButton.localPosition.x , 2 , stuntButton.localPosition.z);
			
			iTween.PunchScale(stuntButton.gameObject,new Vector3(.2f,.2f,.2f),1);
			
			PopulateFigureSkatingOthersIAPs();
		}
	}
	
	internal void ThemeButtonClicked()
	{
		// Pressing the active tab returns early, so the list is not rebuilt and the punch does not
		// replay.
		if(currentIAPCategory == IAPCategory.Themes)
		{
			return;
		}
		
		currentIAPCategory = IAPCategory.Themes;
		
		EmptyScrollList();
		
		PopulateStore();
	}
	
	internal void StuntsButtonClicked()
	{
		if(currentIAPCategory == IAPCategory.Stunts)
		{
			return;
		}
		
		currentIAPCategory = IAPCategory.Stunts;
		
		EmptyScrollList();
		
		PopulateStore();
	}
	
	
	void PopulateFigureSkatingThemesIAPs()
	{
		scrollListItemsArray = new GameObject[FSThemePrefabs.Length];
		
		for(int i=0;i<FSThemePrefabs.Length;i++)
		{
			UIListItem item = (UIListItem)itemScrollList.CreateItem(FSThemePrefabs[i],"Level1");
			// Each entry gets the tap sound, and its GameObject is kept for EmptyScrollList and
			// RefreshStore.
			item.soundOnClick = buttonAudio;
			
			scrollListItemsArray[i] = item.gameObject;
		}
	}
	
	void PopulateFigureSkatingOthersIAPs()
	{
		scrollListItemsArray = new GameObject[FSOtherPrefabs.Length];
		
		for(int i=0;i<FSOtherPrefabs.Length;i++)
		{
			UIListItem item = (UIListItem)itemScrollList.CreateItem(FSOtherPrefabs[i],"Level1");
			item.soundOnClick = buttonAudio;
			scrollListItemsArray[i] = item.gameObject;
		}
	}
	
	void EmptyScrollList()
	{
		// Every pass removes index 0, so n passes clear the n tracked entries from the front. Each
		// tracked object is also destroyed.
		for(int i=0;i<scrollListItemsArray.Length;i++)
		{
			itemScrollList.RemoveItem(0,true);
			Destroy(scrollListItemsArray[i]);
		}
	}
	
	
	internal void RefreshStore()
	{
		// The array stays null until the first populate call.
		if(scrollListItemsArray == null)
			return;
		
		for(int i=0;i<scrollListItemsArray.Length;i++)
		{
			// A destroyed GameObject tests false, so entries removed by EmptyScrollList are
			// skipped.
			if(scrollListItemsArray[i])
			{
				scrollListItemsArray[i].transform.FindChild("StoreItemScript").GetComponent<StoreItemScript>().Refresh();
			}
		}
	}
	
	void BackButtonClicked()
	{
		// Emptying waits 0.2 seconds, so the camera starts moving before the entries disappear.
		Invoke("EmptyScrollList",.2f);
		
		MainMenuCameraMovement.instance.MoveCameraTo("Main Screen");
	}
}
