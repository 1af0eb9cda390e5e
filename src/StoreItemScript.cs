/*
 * Sits on a child of a store list entry, and Awake finds the parent's button, collider and Buy
 * sprite. Start and Refresh run the same check, which would zero the collider and switch the Buy
 * icon to frame 1.
 */
using UnityEngine;

public class StoreItemScript : MonoBehaviour
{
	
	private UIListButton myButton;
	private PackedSprite buyIcon;
	
	public InAppType inAppType;
	
	private BoxCollider boxColl;
	
	void Awake()
	{
		myButton = transform.parent.GetComponent<UIListButton>();
		
		boxColl = transform.parent.GetComponent<BoxCollider>();
		
		// The parent needs a child named Buy that carries a PackedSprite.
		buyIcon = transform.parent.FindChild("Buy").GetComponent<PackedSprite>();
	}
	
	void Start()
	{
		FigureSkatingIAPSetting();
	}
	
	void FigureSkatingIAPSetting()
	{
		bool unlocked = false;
		
		if(unlocked)
		{
			print(inAppType);
			
			boxColl.size = Vector3.zero;
			buyIcon.PlayAnim(1);
		}
	}
	
	
	
	void ItemClicked()
	{
		// Punches the parent so the whole entry pulses.
		iTween.PunchScale(transform.parent.gameObject,new Vector3(.1f,.1f,.1f),1);
	}
	
	internal void Refresh()
	{
		FigureSkatingIAPSetting();
	}
	
}
