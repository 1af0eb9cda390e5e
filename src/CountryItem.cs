/*
 * Fills one entry of the country selection list from Game.countryStats and, when tapped, stores
 * the chosen country in Game and has the selection screen load the play scene. ApplySettings must
 * run before any click, because it sets the index and country that ItemClicked copies into Game.
 */
using UnityEngine;

public class CountryItem : MonoBehaviour {

	public int myItemIndex;

	public PackedSprite image;
	public TextMesh bestScore,fifty,hundred;
	public Game.SelectCountry country;
	
	void Start()
	{
		
	}
	
	void OnEnable()
	{
		image.PlayAnim(myItemIndex);
	}
	
	/// <summary>
	/// Reads x as best score, y into the hundred text and z into the fifty text. An index above 8
	/// leaves country at its previous value.
	/// </summary>
	internal void ApplySettings(int index)
	{
		myItemIndex = index;
		
		
		bestScore.text = Game.countryStats[myItemIndex].x.ToString();
		hundred.text = Game.countryStats[myItemIndex].y.ToString();
		fifty.text = Game.countryStats[myItemIndex].z.ToString();
		image.PlayAnim(index);
		
		if(myItemIndex == 0)
			country = Game.SelectCountry.India;
		
		if(myItemIndex == 1)
			country = Game.SelectCountry.Pakistan;
		
		if(myItemIndex == 2)
			country = Game.SelectCountry.Australia;
		
		if(myItemIndex == 3)
			country = Game.SelectCountry.NewZealand;
			
		if(myItemIndex == 4)
			country = Game.SelectCountry.SouthAfrica;
			
		if(myItemIndex == 5)
			country = Game.SelectCountry.England;
			
		
		if(myItemIndex == 6)
			country = Game.SelectCountry.SriLanka;
			
		
		if(myItemIndex == 7)
			country = Game.SelectCountry.WestIndies;
			
		
		if(myItemIndex == 8)
			country = Game.SelectCountry.BanglaDesh;
			
		
	}
	
	internal void ItemClicked()
	{
		iTween.PunchScale(gameObject,new Vector3(.2f,.2f,.2f),1);
		Game.selectedCountry = country;
		Game.SelectedCountryIndex = myItemIndex;
		
		EtceteraBinding.showActivityView();
		
		// Calling by name with a 0.2 second delay lets the punch animation start before the level
		// loads.
		CountrySelectionScreen.instance.Invoke("PlayButtonClicked",.2f);
	}
}
