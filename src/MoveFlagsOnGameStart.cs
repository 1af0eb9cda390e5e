/*
 * On wake, puts the player's country flag on the left object and a random rival's flag on the
 * right, both taken from countryFlags by index.
 */
using UnityEngine;

public class MoveFlagsOnGameStart : MonoBehaviour {

	public Texture2D[] countryFlags;
	public GameObject leftFlagCountry;
	public GameObject rightFlagCountry;

	int index;

	void Awake(){
		leftFlagCountry.renderer.material.mainTexture=countryFlags[Game.SelectedCountryIndex];
		SetRivalCountryFlag();
	}


	void SetRivalCountryFlag(){
		// Each case draws from 0 to 8 but skips the player's own index, since int Random.Range
		// excludes its upper bound. For 3, a value above 0.4 draws 0 to 2 and otherwise 4 to 8, so
		// the threshold weights which side is picked. An index outside 0 to 8 leaves index at 0.
		switch(Game.SelectedCountryIndex){
			case 0:
				index=Random.Range(1,9);
				break;
			case 1:
				if(Random.value>0.5f){
					index=Random.Range(0,1);
				}else{
					index=Random.Range(2,9);
				}
				break;
			case 2:
				if(Random.value>0.3f){
					index=Random.Range(0,2);
				}else{
					index=Random.Range(3,9);
				}
				break;
			case 3:
				if(Random.value>0.4f){
					index=Random.Range(0,3);
				}else{
					index=Random.Range(4,9);
				}
				break;
			case 4:
				if(Random.value>0.4f){
					index=Random.Range(0,4);
				}else{
					index=Random.Range(5,9);
				}
				break;
			case 5:
				if(Random.value>0.8f){
					index=Random.Range(0,5);
				}else{
					index=Random.Range(6,9);
				}
				break;
			case 6:
				if(Random.value>0.8f){
					index=Random.Range(0,6);
				}else{
					index=Random.Range(7,9);
				}
				break;
			case 7:
				if(Random.value>0.8f){
					index=Random.Range(0,7);
				}else{
					index=8;
				}
				break;
			case 8:
				index=Random.Range(0,8);
				break;
		}

		rightFlagCountry.renderer.material.mainTexture=countryFlags[index];
	}
}
