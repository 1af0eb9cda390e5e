/*
 * Unity side class with methods which are to be called by the Unity application.
 * All the methods should call the method with corresponding name on Android side class instance.
 */
using UnityEngine;

namespace QuasaVia
{
	/// <summary>
	/// QuasaViaBindingInstance must be called before any other method here on Android. Until then
	/// _plugin is null and every call throws.
	/// </summary>
	public class QuasaViaBinding
	{
		/*
		 * Name : plugin instance
		 * Access Modifiers : private
		 * Description : Initialising
		 */
		private static AndroidJavaObject _plugin;
		
		/*
		 * Name : QuasaViaBindingInstance
		 * Access Modifiers : public
		 * Description : Initialising
		 */
		public static void QuasaViaBindingInstance ()
		{
			Debug.Log ("com.quasavia.QuasaViaUnityPlugin inside constructor");
			if (Application.platform != RuntimePlatform.Android)
				return;			
			Debug.Log ("com.quasavia.QuasaViaUnityPlugin inside constructor");
			using (var pluginClass = new AndroidJavaClass ("com.quasavia.AdNetworkUnityPlugin")) {
					if (pluginClass == null) {
							Debug.Log ("com.quasavia.QuasaViaUnityPlugin not found");
					} else {
							Debug.Log ("com.quasavia.QuasaViaUnityPlugin found");
							_plugin = pluginClass.CallStatic<AndroidJavaObject> ("instance");
							Debug.Log ("com.quasavia.QuasaViaUnityPlugin instance found");
					}
			}
		}
	
		/*
		 * Name : CacheAd
		 * Access Modifiers : public
		 * Description : Cache Ad
		 */
		public static void CacheAd ()
		{
			// The parameterless overloads fall back to AdNetwork.AdRandom.
			CacheAd (AdNetwork.AdRandom);
		}
	
		/*
		 * Name : CacheAd
		 * Access Modifiers : public
		 * Description : Cache Ad
		 * Parameter : AdNetwork
		 */
		public static void CacheAd (AdNetwork ad)
		{
			if (Application.platform == RuntimePlatform.Android) {
				Debug.Log ("CacheAd called from Unity");
				// The enum is sent as its integer value, so the Java side must use the same
				// numbering. Reordering AdNetwork members changes what is sent.
				_plugin.Call ("cacheAd", (int)ad);
			}
		} 
	
		/*
		 * Name : ShowAd
		 * Access Modifiers : public
		 * Description : Show Ad
		 */
		public static void ShowAd ()
		{
			ShowAd (AdNetwork.AdRandom);
		}
	
		/*
		 * Name : ShowAd
		 * Access Modifiers : public
		 * Description : Show Ad
		 * Parameter : AdNetwork
		 */
		public static void ShowAd (AdNetwork ad)
		{
			Debug.Log ("Show Ad called from Editor");
			if (Application.platform == RuntimePlatform.Android) {
				Debug.Log ("ShowAd called from Unity");
				_plugin.Call ("showAd", (int)ad);
			}
		}
	
		/*
		 * Name : ShowAdmobBannerAd
		 * Access Modifiers : public
		 * Description : Show admob banner Ad
		 * Parameter : BannerPosition
		 */
		public static void ShowAdmobBannerAd (BannerPosition pos)
		{
			Debug.Log ("ShowAdmobBannerAd called from Unity");
			// Every public banner overload passes show = true to the private three-argument
			// version.
			ShowAdmobBannerAd (pos, BannerAdType.Banner, true);
		}
	
		/*
		 * Name : ShowAdmobBannerAd
		 * Access Modifiers : public
		 * Description : Show admob banner Ad
		 * Parameter : void
		 */
		public static void ShowAdmobBannerAd ()
		{
			// With no position given, BannerPosition.None is sent.
			ShowAdmobBannerAd (BannerPosition.None, BannerAdType.Banner, true);
		}
	
		/*
		 * Name : ShowAdmobBannerAd
		 * Access Modifiers : public
		 * Description : Show admob banner Ad
		 * Parameter : BannerPosition, BannerAdType
		 */
		public static void ShowAdmobBannerAd (BannerPosition pos, BannerAdType bannerType)
		{
			ShowAdmobBannerAd (pos, bannerType, true);
		}
	
		/*
		 * Name : ShowAdmobBannerAd
		 * Access Modifiers : private
		 * Description : Show admob banner Ad
		 * Parameter : BannerPosition, BannerAdType, bool
		 */
		private static void ShowAdmobBannerAd (BannerPosition pos, BannerAdType bannerType, bool show)
		{
			if (Application.platform == RuntimePlatform.Android) {
				// Position and type also cross as integers, so both enums must keep their
				// numbering in step with the Java side.
				_plugin.Call ("showAdmobBannerAd", (int)pos, (int)bannerType, show);
			}
		}
	
		/*
		 * Name : HideAdmobBannerAd
		 * Access Modifiers : public
		 * Description : Hide admob banner Ad
		 * Parameter : void
		 */
		public static void HideAdmobBannerAd ()
		{
			// Hiding uses the same Java call with show = false. The position and type sent here
			// are fillers.
			ShowAdmobBannerAd (BannerPosition.None, BannerAdType.Banner, false);
		}
	
		/*
		 * Name : Pause
		 * Access Modifiers : public
		 * Description : To pause function in android
		 * Parameter : bool
		 */
		public static void Pause (bool paused)
		{
			if (Application.platform == RuntimePlatform.Android) {
					if (paused) {
							// Unlike Appprix.Pause, no secret key is passed.
							_plugin.Call ("onPause");
					} else {
							_plugin.Call ("onResume");
					}
			}
		}
	
		/*
		 * Name : Destroy
		 * Access Modifiers : public
		 * Description : To Destroy function in android
		 */
		public static void Destroy ()
		{
			if (Application.platform == RuntimePlatform.Android) {
				// The Java method is "destroy", not "onDestroy" as in Appprix.
				_plugin.Call ("destroy");
			}
		}
	}
}
