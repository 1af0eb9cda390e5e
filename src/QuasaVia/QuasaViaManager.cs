/*
 * Unity side class to enable access to event sent by Android Plugin
 * Any method you want to consume the event would have to subscribe to one of the events(adLoaded / adDisplayed)
 * Only methods that conforms to the parameter of the delegate would be able to subscribe to the event.
 * Only in this class you would see all the methods passing a delegate, rest all the other classes would be passing a string
 */
using System;
using UnityEngine;

namespace QuasaVia
{
	/// <summary>
	/// There is no duplicate check here, so every copy placed in scenes persists across loads.
	/// </summary>
	public class QuasaViaManager:MonoBehaviour
	{
	
		public static event Action<AdNetwork> adLoaded;
		public static event Action<AdNetwork> adDisplayed;
		void Awake ()
		{
			// Plugin messages reach AdLoaded and AdDisplayed only under this exact object name.
			gameObject.name = "QuasaViaManager";
			DontDestroyOnLoad (gameObject);
			QuasaViaBinding.QuasaViaBindingInstance ();
		}
	
		/*
		 * Name : AdLoaded
		 * Access Modifiers : private
		 * Description : Raises adLoaded when an Ad has loaded
		 * Parameter : string
		 * Return : void
		 */
		private void AdLoaded (string adMessage)
		{
			// The message must be an integer as text. int.Parse throws otherwise, and any number
			// casts, even one outside AdNetwork; for example "2" becomes (AdNetwork)2.
			if (adLoaded != null) {
					adLoaded ((AdNetwork)(int.Parse (adMessage)));
			}
		}
	
		/*
		 * Name : AdDisplayed
		 * Access Modifiers : private
		 * Description : Raises adDisplayed when an Ad has been displayed
		 * Parameter : string
		 * Return : void
		 */
		private void AdDisplayed (string adMessage)
		{
			// If nobody is subscribed, the notice is dropped and never replayed.
			if (adDisplayed != null) {
					adDisplayed ((AdNetwork)(int.Parse (adMessage)));
			}
		}
	}
}
