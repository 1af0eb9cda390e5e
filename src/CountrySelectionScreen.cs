/*
 * Builds one CountryItem per country by instantiating the prefab into the scroll list and keeping
 * each component in carItems. Awake publishes the instance that CountryItem later calls to load
 * the play scene.
 */
using UnityEngine;

public class CountrySelectionScreen : MonoBehaviour {

	public static CountrySelectionScreen instance;
	public GameObject carItemPrefab;
	
	public CountryItem[] carItems;
	public UIScrollList scrollList;
	
	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		// Sized from the same count the loop uses, so AddItem fills every slot by index.
		carItems = new CountryItem[Game.totalCountryIngame];
		PopulateScrollList();
	}
	
	void PopulateScrollList()
	{
		for(int i=0;i<Game.totalCountryIngame;i++)
		{
			AddItem(i);
		}
	}
	
	void AddItem(int index)
	{
		GameObject newCTItem = (GameObject)Instantiate(carItemPrefab,Vector3.zero,Quaternion.identity);
		scrollList.AddItem(newCTItem);
		carItems[index] = newCTItem.GetComponent<CountryItem>();
		newCTItem.GetComponent<CountryItem>().ApplySettings(index);
	}
	
	
	void BackButtonClicked()
	{
		MainMenuCameraMovement.instance.MoveCameraTo("Main Screen");
	}
	
	internal void PlayButtonClicked()
	{
		Application.LoadLevel("Game Play");
	}
	
}
